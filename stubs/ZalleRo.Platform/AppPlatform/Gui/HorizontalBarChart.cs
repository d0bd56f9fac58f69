// Stand-in for the platform's horizontal bar chart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class HorizontalBarChart : System.Windows.Forms.Control
	{
	}
}
