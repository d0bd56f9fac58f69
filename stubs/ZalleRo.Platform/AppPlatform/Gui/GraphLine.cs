// Stand-in for the platform's graph line: the data points of a graph and how they are drawn (line, filled area, bars) with their symbols.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalleRo.AppPlatform.Gui
{
	public class GraphLine
	{
		public enum DrawModeType
		{
			Line,
			FillArea,
			FillAreaGrayscale,
			HorizontalAt0,
			HorizontalFromBounds,
			BothHorizontalAndVerticalFrom,
		}

		public enum DataPointSymbols
		{
			Default,
			None,
			Circle,
			circleEmpty,
			circleBold,
			Cross,
			X,
			Square,
			SquareMasked,
			SquareMaskedLeft,
			SquareMaskedRight,
			Triangle,
			Diamond,
			crossbox,
			Left,
			Right,
			ThresholdLeft,
			ThresholdRight,
			NoResponse,
			NoResponseLeft,
			NoResponseRight,
			CircleNoResponseLeft,
			TriangleNoResponseRight,
			AlwaysResponse,
			AlwaysResponseLeft,
			AlwaysResponseRight,
			UCL,
			Ucl = UCL,
			UpArrow,
			uparrow = UpArrow,
			dwnarrow,
			dwnarrowBold,
			lftarrow,
			lftarrowBold,
			rghtarrow,
		}

		private DataPointArray _dataPoints = new DataPointArray();

		public DataPointArray DataPoints
		{
			get { return _dataPoints; }
			set { _dataPoints = value ?? new DataPointArray(); }
		}

		public DrawModeType DrawMode { get; set; } = DrawModeType.Line;

		public DataPointSymbols DataPointSymbol { get; set; } = DataPointSymbols.Circle;

		public Size DataPointSize { get; set; } = new Size(8, 8);

		public Color DataPointFillColor { get; set; } = Color.Transparent;

		public Color ColorPen { get; set; } = Color.Black;

		public int PenWidth { get; set; } = 1;

		public Color ColorFill { get; set; } = Color.LightGray;

		/// <summary>Second fill colour: the area is filled with a gradient from ColorFill to it.</summary>
		public Color ColorFill2 { get; set; } = Color.Empty;

		public Color ColorHatch { get; set; } = Color.Empty;

		public HatchStyle FillHatchStyle { get; set; } = HatchStyle.BackwardDiagonal;

		/// <summary>For FillArea: the line that bounds the area on the other side; none fills down to the x axis.</summary>
		public GraphLine AreaBoundsLine { get; set; }

		public bool IsSelectable { get; set; } = true;

		public string TextLegend { get; set; } = "";

		public string TextToolTip { get; set; } = "";

		public bool ShowLegendTextInToolTip { get; set; } = true;

		/// <summary>The text the line's tool tip shows: TextToolTip, or else the legend.</summary>
		public string ToolTipText
		{
			get { return string.IsNullOrEmpty(TextToolTip) ? TextLegend : TextToolTip; }
		}

		public object Tag { get; set; }

		public void ClearTextLegend()
		{
			TextLegend = "";
		}
	}
}
