// Stand-in for the platform's pie chart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class PieChart : System.Windows.Forms.Control
	{
	}
}
