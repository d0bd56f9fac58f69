// Stand-in for the platform's date picker.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class DateTimePicker : System.Windows.Forms.DateTimePicker
	{
	}
}
