// Stand-in for the platform's graph control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class GraphControl : System.Windows.Forms.UserControl
	{
	}
}
