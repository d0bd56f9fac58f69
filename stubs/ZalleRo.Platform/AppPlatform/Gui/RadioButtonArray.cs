// Stand-in for the platform's array of radio buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class RadioButtonArray : Panel
	{
	}
}
