// Stand-in for the platform's pie chart item: one slice of a pie chart, its colour and whether it stands out.
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class PieChartItem
	{
		public Color FillColor { get; set; } = Color.Gray;

		/// <summary>Drawn moved out from the centre.</summary>
		public bool Exploded { get; set; }

		public object Tag { get; set; }
	}
}
