// Stand-in for the host application's bar chart item: one bar with its value, the text shown for it, a label and colours.
using System.Drawing;

namespace ZalleRo.FittingApp.GuiApplication.GuiImpl
{
	public class BarChartItem
	{
		public BarChartItem()
		{
		}

		public BarChartItem(float value, string valueText, Color color)
		{
			Value = value;
			ValueText = valueText;
			FillColor = color;
			ValueTextColor = color;
		}

		public float Value { get; set; }

		public string ValueText { get; set; } = "";

		public Color ValueTextColor { get; set; } = Color.Black;

		public string Label { get; set; } = "";

		public Color FillColor { get; set; } = Color.SteelBlue;

		public BarBorderStyle BorderStyle { get; set; } = BarBorderStyle.Single;

		/// <summary>Draws only the outline of the bar.</summary>
		public bool DrawFrameOnly { get; set; }

		public object Tag { get; set; }
	}
}
