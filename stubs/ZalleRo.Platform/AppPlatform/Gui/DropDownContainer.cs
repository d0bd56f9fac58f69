// Stand-in for the platform's drop-down container.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class DropDownContainer : System.Windows.Forms.UserControl
	{
	}
}
