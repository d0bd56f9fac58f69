// Stand-in for the platform's label that scrolls its text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ScrollingLabel : Label
	{
	}
}
