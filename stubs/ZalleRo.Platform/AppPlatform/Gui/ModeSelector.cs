// Stand-in for the platform's selector of a mode.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ModeSelector : System.Windows.Forms.UserControl
	{
	}
}
