// Stand-in for the platform's bar chart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class BarChart : System.Windows.Forms.Control
	{
	}
}
