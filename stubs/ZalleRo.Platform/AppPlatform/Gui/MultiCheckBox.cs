// Stand-in for the platform's check box with several lines of text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class MultiCheckBox : CheckBox
	{
	}
}
