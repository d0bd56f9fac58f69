// Stand-in for the platform's floating control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class FloatControl : System.Windows.Forms.UserControl
	{
	}
}
