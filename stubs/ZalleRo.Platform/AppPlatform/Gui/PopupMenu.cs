// Stand-in for the platform's popup menu.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class PopupMenu : System.Windows.Forms.ContextMenuStrip
	{
	}
}
