// Stand-in for the platform's curve display: a graph that shows, for one ear, the curves chosen for its display type.
// The host's curve engine is not here, so UpdateCurves lays out one legend line per visible curve without values.
using System;
using System.Collections;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class CurveDisplayControl : GraphControl
	{
		/// <summary>The 11 audiometric frequencies.</summary>
		public static readonly double[] FrequencyArray11 = { 125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000 };

		/// <summary>91 frequencies from 100 Hz to 10 kHz, equally spaced on a logarithmic scale.</summary>
		public static readonly double[] FrequencyArray91 = LogFrequencies(91);

		private readonly GraphButton _graphButtonDelete = new GraphButton();
		private DisplayType _displayType = DisplayType.Responses;
		private ArrayList _visibleCurveList = new ArrayList();
		private bool _showGraphs = true;

		public CurveDisplayControl()
		{
			_graphButtonDelete.Text = "\u2716";
			_graphButtonDelete.Visible = false;
			_graphButtonDelete.Click += delegate { GraphLines.Clear(); };
			Controls.Add(_graphButtonDelete);
		}

		public DisplayType DisplayType
		{
			get { return _displayType; }
			set { _displayType = value; }
		}

		public DisplayCurveInputType DisplayCurveInputType { get; set; } = DisplayCurveInputType.FreeField45Azimuth0Elevation;

		public SignalReference OutputSignalReference { get; set; } = SignalReference.Ear;

		/// <summary>Frequency of the input/output curves.</summary>
		public double IOFrequency { get; set; } = 1000;

		/// <summary>The tool bar that drives this display.</summary>
		public Control ToolBar { get; set; }

		public GraphButton GraphButtonDelete
		{
			get { return _graphButtonDelete; }
		}

		public bool ShowGraphs
		{
			get { return _showGraphs; }
			set { _showGraphs = value; UpdateCurves(); }
		}

		/// <summary>The curves shown for the display type when nothing else is chosen.</summary>
		public ArrayList DefaultCurveList
		{
			get
			{
				ArrayList list = new ArrayList();
				switch (_displayType)
				{
					case DisplayType.OutputDB:
					case DisplayType.OutputDBSPL:
					case DisplayType.OutputPressure:
					case DisplayType.OutputStimulus:
					case DisplayType.EarSimulator:
						list.Add(DisplayCurveType.AC2);
						list.Add(DisplayCurveType.UCL);
						break;
					case DisplayType.Feedback:
						list.Add(DisplayCurveType.FeedbackThresholdCurve);
						break;
					case DisplayType.SoundfieldCurve:
						list.Add(DisplayCurveType.AC2);
						break;
				}
				return list;
			}
		}

		/// <summary>The curves that can be added to the display type.</summary>
		public ArrayList OptionalCurveList
		{
			get
			{
				ArrayList list = new ArrayList();
				switch (_displayType)
				{
					case DisplayType.Responses:
					case DisplayType.OutputDB:
					case DisplayType.OutputDBSPL:
					case DisplayType.OutputPressure:
					case DisplayType.SoundfieldCurve:
						list.Add(DisplayCurveType.UnaidedIndex50Percentile);
						list.Add(DisplayCurveType.UnaidedIndex90Percentile);
						list.Add(DisplayCurveType.AidedIndex50Percentile);
						list.Add(DisplayCurveType.AidedIndex90Percentile);
						list.Add(DisplayCurveType.DataLoggingSoundScape);
						break;
					case DisplayType.Feedback:
						list.Add(DisplayCurveType.DetectedToneCurve);
						break;
				}
				return list;
			}
		}

		public ArrayList VisibleCurveList
		{
			get { return _visibleCurveList; }
			set { _visibleCurveList = value ?? new ArrayList(); }
		}

		/// <summary>The legend text of a curve (its string key); longText adds the display type.</summary>
		public string GetTextLegend(DisplayCurveType curveType, bool longText)
		{
			string text = "DisplayCurveType." + curveType;
			return longText ? text + " (" + "DisplayType." + _displayType + ")" : text;
		}

		/// <summary>Lays out one line per visible curve for the current settings.</summary>
		public void UpdateCurves()
		{
			GraphLines.Clear();
			if (!_showGraphs) return;
			foreach (object curve in _visibleCurveList)
			{
				if (!(curve is DisplayCurveType)) continue;
				GraphLine line = new GraphLine();
				line.TextLegend = GetTextLegend((DisplayCurveType)curve, false);
				line.ColorPen = SideColor.Get(EarSideInt);
				line.IsSelectable = false;
				line.Tag = curve;
				GraphLines.Add(line);
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			_graphButtonDelete.Location = new System.Drawing.Point(Width - 2 * _graphButtonDelete.Width - 4, 2);
		}

		private static double[] LogFrequencies(int count)
		{
			double[] result = new double[count];
			for (int i = 0; i < count; i++) result[i] = Math.Round(100 * Math.Pow(100, (double)i / (count - 1)));
			return result;
		}
	}
}
