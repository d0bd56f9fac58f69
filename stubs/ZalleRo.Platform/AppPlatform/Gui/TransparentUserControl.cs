// Stand-in for the platform's user control with a transparent background.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class TransparentUserControl : System.Windows.Forms.UserControl
	{
	}
}
