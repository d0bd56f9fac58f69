// Stand-in for the platform's audiogram: a graph of hearing levels over frequency with one line per measurement
// (air conduction, bone conduction, uncomfortable level, threshold), drawn in the colour of its ear.
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class AudiogramControl : GraphControl
	{
		public enum GraphTypes
		{
			AC,
			AC2,
			BC,
			UCL,
			HTL,
		}

		public enum BoneConductorSymbolModes
		{
			/// <summary>Left ear '>' , right ear '&lt;' (the side the ear is seen from).</summary>
			Traditional,
			Left,
			Right,
		}

		private static readonly GraphTypes[] Types = { GraphTypes.AC, GraphTypes.AC2, GraphTypes.BC, GraphTypes.UCL, GraphTypes.HTL };
		private readonly GraphLine[] _lines = new GraphLine[Types.Length];
		private BoneConductorSymbolModes _boneConductorSymbolMode = BoneConductorSymbolModes.Traditional;

		public AudiogramControl()
		{
			XAxis = new Axis(this, 100, 10000, false, 10, 1, 10, 10, "125, 250, 500, 1000, 2000, 4000, 8000",
				"125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			YAxis = new Axis(this, 0, 130, true, 10, 5, 20, 0, "", "", "");
			for (int i = 0; i < Types.Length; i++)
			{
				GraphLine line = new GraphLine();
				line.Tag = Types[i];
				_lines[i] = line;
				GraphLines.Add(line);
			}
			_lines[(int)GraphTypes.UCL].DataPointSymbol = GraphLine.DataPointSymbols.UCL;
			_lines[(int)GraphTypes.HTL].IsSelectable = false;
			ApplySide();
		}

		/// <summary>The hearing level axis: 0 dB at the top, as audiograms are drawn.</summary>
		public new Axis YAxis
		{
			get { return base.YAxis; }
			set
			{
				base.YAxis = value;
				if (value != null) value.IsInverted = true;
			}
		}

		public BoneConductorSymbolModes BoneConductorSymbolMode
		{
			get { return _boneConductorSymbolMode; }
			set { _boneConductorSymbolMode = value; ApplySide(); }
		}

		public GraphLine GetGraphLine(GraphTypes graphType)
		{
			return _lines[(int)graphType];
		}

		/// <summary>The type of one of this audiogram's lines; AC for a line that is not one of them.</summary>
		public GraphTypes GetGraphType(GraphLine graphLine)
		{
			int index = System.Array.IndexOf(_lines, graphLine);
			return index >= 0 ? Types[index] : GraphTypes.AC;
		}

		/// <summary>The bone conduction symbol of the left or the right ear in the current mode.</summary>
		public GraphLine.DataPointSymbols GetBoneConductorSymbol(bool left)
		{
			switch (_boneConductorSymbolMode)
			{
				case BoneConductorSymbolModes.Left:
					return GraphLine.DataPointSymbols.Right;
				case BoneConductorSymbolModes.Right:
					return GraphLine.DataPointSymbols.Left;
				default:
					return left ? GraphLine.DataPointSymbols.Left : GraphLine.DataPointSymbols.Right;
			}
		}

		public void SetLegendText(string ac, string bc, string ucl)
		{
			_lines[(int)GraphTypes.AC2].TextLegend = ac;
			_lines[(int)GraphTypes.BC].TextLegend = bc;
			_lines[(int)GraphTypes.UCL].TextLegend = ucl;
			Invalidate();
		}

		protected override void OnEarSideChanged()
		{
			ApplySide();
		}

		private void ApplySide()
		{
			bool left = EarSide == EarSides.Left;
			Color color = SideColor.Get(EarSideInt);
			foreach (GraphLine line in _lines)
			{
				line.ColorPen = color;
				line.ColorFill = Color.FromArgb(60, color);
			}
			_lines[(int)GraphTypes.AC].DataPointSymbol = left ? GraphLine.DataPointSymbols.Cross : GraphLine.DataPointSymbols.Circle;
			_lines[(int)GraphTypes.AC2].DataPointSymbol = left ? GraphLine.DataPointSymbols.Cross : GraphLine.DataPointSymbols.Circle;
			_lines[(int)GraphTypes.BC].DataPointSymbol = GetBoneConductorSymbol(left);
			_lines[(int)GraphTypes.BC].PenWidth = 1;
			_lines[(int)GraphTypes.HTL].DataPointSymbol = left ? GraphLine.DataPointSymbols.ThresholdLeft : GraphLine.DataPointSymbols.ThresholdRight;
			Invalidate();
		}
	}
}
