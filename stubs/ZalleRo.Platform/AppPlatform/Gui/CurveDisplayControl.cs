// Stand-in for the platform's curve display: a graph that shows, for one ear, the curves chosen for its display type.
// The host's curve engine is not here: UpdateCurves draws the program's response and its target, and each visible
// curve, by a simple rule of this stand-in from the program's gains and the fitting's targets (output curves for a
// 65 dB input; thresholds and uncomfortable levels from the fitting's hearing loss; the feedback threshold and the
// detected tones, 20 dB below it, from the threshold of the fitting's feedback manager).
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Gui
{
	public class CurveDisplayControl : GraphControl
	{
		/// <summary>The 11 audiometric frequencies.</summary>
		public static readonly double[] FrequencyArray11 = { 125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000 };

		/// <summary>91 frequencies from 100 Hz to 10 kHz, equally spaced on a logarithmic scale.</summary>
		public static readonly double[] FrequencyArray91 = LogFrequencies(91);

		private readonly GraphButton _graphButtonDelete = new GraphButton();
		private readonly System.Windows.Forms.Label _info = new System.Windows.Forms.Label();
		private DisplayType _displayType = DisplayType.Responses;
		private ArrayList _visibleCurveList = new ArrayList();
		private bool _showGraphs = true;
		private TwoAssociation _frequencyBounds;
		private IProgramNode _program;
		private ITwoAssociationArray[] _soundInput;

		/// <summary>Raised when the user has changed a curve's points; the event carries the curve.</summary>
		public event EventHandler<CurveEventArgs> CurveChanged;

		/// <summary>The program whose curves are shown.</summary>
		public IProgramNode Program
		{
			get { return _program; }
			set { _program = value; UpdateCurves(); }
		}

		/// <summary>Input spectra drawn under the curves; two of them are drawn as the band between them.</summary>
		public ITwoAssociationArray[] SoundInput
		{
			get { return _soundInput; }
			set { _soundInput = value; UpdateCurves(); }
		}

		/// <summary>The curve displays on the screen, which FittingUtils.UpdateCurveDisplay updates.</summary>
		internal static readonly System.Collections.Generic.List<CurveDisplayControl> Shown = new System.Collections.Generic.List<CurveDisplayControl>();

		public CurveDisplayControl()
		{
			HandleCreated += delegate { Shown.Add(this); };
			HandleDestroyed += delegate { Shown.Remove(this); };
			_graphButtonDelete.Text = "\u2716";
			_graphButtonDelete.Visible = false;
			_graphButtonDelete.Click += delegate { GraphLines.Clear(); };
			Controls.Add(_graphButtonDelete);
			_info.AutoSize = true;
			_info.Visible = false;
			_info.BackColor = System.Drawing.SystemColors.Info;
			_info.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			_info.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			Controls.Add(_info);
		}

		/// <summary>Shows an information text over the graph.</summary>
		public void ShowInfo(string text)
		{
			_info.Image = null;
			_info.Text = text;
			_info.Visible = true;
			PerformLayout();
		}

		/// <summary>Changes the information text and shows the icon before it.</summary>
		public void UpdateInfo(string text, System.Drawing.Icon icon)
		{
			_info.Image = icon != null ? icon.ToBitmap() : null;
			_info.Text = icon != null ? "     " + text : text;
			_info.Visible = true;
			PerformLayout();
		}

		public void HideInfo()
		{
			_info.Visible = false;
		}

		/// <summary>Builds the lines of the visible curves again.</summary>
		public void InitializeCurves()
		{
			UpdateCurves();
		}

		/// <summary>Reads the response curves again after a change of the fitting.</summary>
		public void UpdateResponse()
		{
			UpdateCurves();
		}

		/// <summary>Reads the one curve again when it is shown.</summary>
		public void Update(DisplayCurveType curveType)
		{
			if (_visibleCurveList.Contains(curveType)) UpdateCurves();
		}

		/// <summary>Reads the curves again after a change of the frequency compression.</summary>
		public void UpdateFrequencyCompression()
		{
			UpdateCurves();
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

		/// <summary>The frequency range the modifier works on (Key lower, Value upper bound), shaded on the graph; none for no range.</summary>
		public TwoAssociation FrequencyBounds
		{
			get { return _frequencyBounds; }
			set { _frequencyBounds = value; Invalidate(); }
		}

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

		/// <summary>The program shown: the one set, else the active program of the ear's current fitting.</summary>
		private ProgramNode ShownProgram
		{
			get
			{
				if (_program != null || EarSideInt < 0) return _program as ProgramNode;
				ICurrentPatient patient = FittingUtils.PatientNode.GetCurrentPatient();
				IFittingNode fitting = patient == null ? null : patient.GetCurrentFitting(EarSideInt == 0 ? ZalleRo.AppFramework.Side.Left : ZalleRo.AppFramework.Side.Right);
				return fitting == null ? null : fitting.GetProgramNode(fitting.ActiveProgramId) as ProgramNode;
			}
		}

		/// <summary>Only the target gain display shows gains; the responses are output levels (dB SPL), on the scale of the sound input drawn under them.</summary>
		private bool IsGainDisplay
		{
			get { return _displayType == DisplayType.TargetGain; }
		}

		/// <summary>A curve's level at a frequency: gains on gain displays, else output levels for a 65 dB input.</summary>
		private double Level(ProgramNode program, object curve, double f)
		{
			double loss = program.Fitting.HearingLossAt(f), target = program.Fitting.TargetGainAt(f);
			double input = IsGainDisplay ? 0 : 65;
			if (curve == null) return IsGainDisplay ? program.GainAt(f) : Math.Min(input + program.GainAt(f), program.MpoAt(f));
			if ("Target".Equals(curve)) return input + target;
			switch ((DisplayCurveType)curve)
			{
				case DisplayCurveType.AC2: return loss;
				case DisplayCurveType.BC: return Math.Max(0, loss - 10);
				case DisplayCurveType.UCL: return program.Fitting.MpoAt(f);
				case DisplayCurveType.UnaidedIndex50Percentile: return 65 - loss;
				case DisplayCurveType.UnaidedIndex90Percentile: return 77 - loss;
				case DisplayCurveType.AidedIndex50Percentile: return 65 - loss + program.GainAt(f);
				case DisplayCurveType.AidedIndex90Percentile: return 77 - loss + program.GainAt(f);
				case DisplayCurveType.FeedbackThresholdCurve: return FeedbackThresholdAt(program, f);
				case DisplayCurveType.DetectedToneCurve: return FeedbackThresholdAt(program, f) - 20;
				default: return 55;
			}
		}

		/// <summary>The feedback threshold that the feedback manager of the program's fitting measured (or holds) for its side.</summary>
		private static double FeedbackThresholdAt(ProgramNode program, double f)
		{
			return program.Fitting.GetInSituNode().FeedbackManagerNode.FeedbackThreshold.ValueFromKey(f);
		}

		private void AddCurve(ProgramNode program, object curve, string legend, Color color)
		{
			GraphLine line = new GraphLine();
			line.TextLegend = legend;
			line.ColorPen = color;
			line.IsSelectable = false;
			line.Tag = curve;
			if (program != null)
			{
				double[] f = FittingNode.Frequencies;
				double[] v = new double[f.Length];
				for (int i = 0; i < f.Length; i++) v[i] = Math.Round(Level(program, curve, f[i]), 1);
				line.DataPoints = new DataPointArray(f, v);
			}
			GraphLines.Add(line);
		}

		/// <summary>Draws the program's response and target and one line per visible curve for the current settings.</summary>
		public void UpdateCurves()
		{
			GraphLines.Clear();
			if (!_showGraphs) return;
			ProgramNode program = ShownProgram;
			if (program != null && _displayType != DisplayType.Feedback)
			{
				AddCurve(program, null, "Curve.Response", SideColor.Get(EarSideInt));
				AddCurve(program, "Target", "Curve.Target", Color.Gray);
			}
			foreach (object curve in _visibleCurveList)
			{
				if (!(curve is DisplayCurveType)) continue;
				AddCurve(program, curve, GetTextLegend((DisplayCurveType)curve, false), SideColor.Get(EarSideInt));
			}
			if (_soundInput == null) return;
			GraphLine previous = null;
			foreach (ITwoAssociationArray input in _soundInput)
			{
				if (input == null) continue;
				GraphLine line = new GraphLine();
				line.DataPoints = new DataPointArray(input.Key, input.Value);
				line.DataPointSymbol = GraphLine.DataPointSymbols.None;
				line.ColorPen = System.Drawing.Color.Gray;
				line.ColorFill = System.Drawing.Color.FromArgb(60, System.Drawing.Color.Gray);
				line.IsSelectable = false;
				if (previous != null)
				{
					previous.DrawMode = GraphLine.DrawModeType.FillArea;
					previous.AreaBoundsLine = line;
				}
				GraphLines.Add(line);
				previous = line;
			}
		}

		protected override void OnDataPointChanged(DataPointChangedEventArgs e)
		{
			base.OnDataPointChanged(e);
			if (CurveChanged != null)
			{
				CurveChanged(this, new CurveEventArgs(new TwoAssociationArray(e.GraphLine.DataPoints.XValues, e.GraphLine.DataPoints.YValues)));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_frequencyBounds == null) return;
			float left = ToScreen(_frequencyBounds.Key, YAxis.RangeStart).X;
			float right = ToScreen(_frequencyBounds.Value, YAxis.RangeStart).X;
			Rectangle plot = PlotRectangle;
			using (Brush band = new SolidBrush(Color.FromArgb(40, SideColor.Get(EarSideInt))))
			{
				e.Graphics.FillRectangle(band, Math.Min(left, right), plot.Top, Math.Abs(right - left), plot.Height);
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			_graphButtonDelete.Location = new System.Drawing.Point(Width - 2 * _graphButtonDelete.Width - 4, 2);
			_info.Location = new System.Drawing.Point(Math.Max(0, (Width - _info.Width) / 2), Math.Max(0, Height - _info.Height - 4));
		}

		private static double[] LogFrequencies(int count)
		{
			double[] result = new double[count];
			for (int i = 0; i < count; i++) result[i] = Math.Round(100 * Math.Pow(100, (double)i / (count - 1)));
			return result;
		}
	}
}
