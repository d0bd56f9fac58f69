// Stand-in for the platform's graph control: holds graph lines on an x and a y axis and draws them with grid, labels and legend.
// A click in the plot sets a point of the selected line (snapped to the grid), a right click takes one away; the
// legend selects a line. It raises DataPointChanged, SetDataPointSymbol and SelectedGraphLineChanged.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class GraphControl : System.Windows.Forms.UserControl
	{
		#region Nested types

		public enum LegendAnchors
		{
			TopLeft,
			TopRight,
			BottomLeft,
			BottomRight,
		}

		public enum EarSides
		{
			None = -1,
			Left = 0,
			Right = 1,
		}

		public class DataPointChangedEventArgs : EventArgs
		{
			public DataPointChangedEventArgs(GraphLine graphLine, int dataPointIndex)
			{
				GraphLine = graphLine;
				DataPointIndex = dataPointIndex;
			}

			public GraphLine GraphLine { get; private set; }

			/// <summary>The index of the point set, or -1 when a point was taken away.</summary>
			public int DataPointIndex { get; private set; }
		}

		public delegate void DataPointChangedHandler(object sender, DataPointChangedEventArgs e);

		/// <summary>Asks for the symbol of a point about to be set.</summary>
		public delegate void SetDataPointSymbolHandler(object sender, ref DataPoint dp);

		public class GraphButtonClickedEventArgs : EventArgs
		{
			public GraphButtonClickedEventArgs(GraphButton button)
			{
				Button = button;
			}

			public GraphButton Button { get; private set; }
		}

		public delegate void GraphButtonClickedHandler(object sender, GraphButtonClickedEventArgs e);

		public class DrawEventArgs : EventArgs
		{
			public DrawEventArgs(Graphics graphics, Rectangle plotRectangle)
			{
				Graphics = graphics;
				PlotRectangle = plotRectangle;
			}

			public Graphics Graphics { get; private set; }

			public Rectangle PlotRectangle { get; private set; }
		}

		public delegate void DrawAxisHandler(object sender, DrawEventArgs e);

		public class GraphLineCollection : Collection<GraphLine>
		{
			private readonly GraphControl _owner;

			internal GraphLineCollection(GraphControl owner)
			{
				_owner = owner;
			}

			/// <summary>Adds a line and gives its index.</summary>
			public new int Add(GraphLine line)
			{
				base.Add(line);
				return Count - 1;
			}

			public void AddRange(GraphLine[] lines)
			{
				foreach (GraphLine line in lines) Add(line);
			}

			protected override void InsertItem(int index, GraphLine item)
			{
				base.InsertItem(index, item);
				_owner.Invalidate();
			}

			protected override void SetItem(int index, GraphLine item)
			{
				base.SetItem(index, item);
				_owner.Invalidate();
			}

			protected override void RemoveItem(int index)
			{
				GraphLine line = this[index];
				base.RemoveItem(index);
				if (_owner.SelectedGraphLine == line) _owner.SelectedGraphLine = null;
				_owner.Invalidate();
			}

			protected override void ClearItems()
			{
				base.ClearItems();
				_owner.SelectedGraphLine = null;
				_owner.Invalidate();
			}
		}

		#endregion

		private readonly GraphLineCollection _graphLines;
		private readonly ToolTip _toolTip = new ToolTip();
		private readonly GraphButton _copyButton = new GraphButton();
		private Axis _xAxis;
		private Axis _yAxis;
		private GraphLine _selectedGraphLine;
		private EarSides _earSide = EarSides.None;
		private string _lastToolTip = "";

		public event DataPointChangedHandler DataPointChanged;
		public event SetDataPointSymbolHandler SetDataPointSymbol;
		public event EventHandler SelectedGraphLineChanged;
		public event EventHandler CopySelectedGrapLine;
		public event GraphButtonClickedHandler GraphButtonClicked;
		public event DrawAxisHandler DrawAxis;

		public GraphControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			_graphLines = new GraphLineCollection(this);
			_xAxis = new Axis(this, 0, 10, false, 1, 1, 1, 0, "", "", "");
			_yAxis = new Axis(this, 0, 10, false, 1, 1, 1, 0, "", "", "");
			_copyButton.Text = "\u21C4";
			_copyButton.Visible = false;
			_copyButton.Click += new EventHandler(OnCopyButtonClick);
			Controls.Add(_copyButton);
		}

		#region Properties

		public GraphLineCollection GraphLines
		{
			get { return _graphLines; }
		}

		public Axis XAxis
		{
			get { return _xAxis; }
			set { _xAxis = value; Invalidate(); }
		}

		public Axis YAxis
		{
			get { return _yAxis; }
			set { _yAxis = value; Invalidate(); }
		}

		/// <summary>The line that clicks set points on; raises SelectedGraphLineChanged.</summary>
		public GraphLine SelectedGraphLine
		{
			get { return _selectedGraphLine; }
			set
			{
				if (value == _selectedGraphLine) return;
				_selectedGraphLine = value;
				Invalidate();
				OnSelectedGraphLineChanged(EventArgs.Empty);
			}
		}

		public EarSides EarSide
		{
			get { return _earSide; }
			set { _earSide = value; OnEarSideChanged(); Invalidate(); }
		}

		/// <summary>EarSide as a number: 0 left, 1 right, -1 none.</summary>
		public int EarSideInt
		{
			get { return (int)_earSide; }
			set { EarSide = value == 0 ? EarSides.Left : value == 1 ? EarSides.Right : EarSides.None; }
		}

		public int BorderLeft { get; set; } = 40;

		public int BorderTop { get; set; } = 20;

		public int BorderRight { get; set; } = 10;

		public int BorderBottom { get; set; } = 25;

		public Color ColorBg { get; set; } = Color.White;

		public Color ColorBorder { get; set; } = Color.DarkGray;

		public Color ColorAxis { get; set; } = Color.DimGray;

		public Color ColorGrid { get; set; } = Color.Gainsboro;

		public Color ColorGridLabel { get; set; } = Color.Silver;

		public Size EdgeSize { get; set; } = new Size(8, 8);

		public RoundEdgeStyles RoundEdges { get; set; } = RoundEdgeStyles.None;

		public Font FontCaption { get; set; } = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);

		public string TextCaption { get; set; } = "";

		/// <summary>Format of the tool tip over a point: {0} x, {1} y, {2} the line's legend.</summary>
		public string ToolTipFormat { get; set; } = "{0}; {1}";

		public bool KeepAspectRatio { get; set; }

		public LegendAnchors LegendAnchor { get; set; } = LegendAnchors.TopRight;

		public bool LegendSelectEnabled { get; set; } = true;

		public bool LegendFloating { get; set; }

		public bool LegendMultiLine { get; set; }

		/// <summary>Key to hold down to select a line by clicking next to it.</summary>
		public Keys MouseSelectControlKey { get; set; } = Keys.Control;

		public bool MouseSelectEnabled { get; set; } = true;

		/// <summary>No point can be set or taken away with the mouse.</summary>
		public bool ReadOnly { get; set; }

		/// <summary>Shows the graph's copy button.</summary>
		public bool ButtonsVisible
		{
			get { return _copyButton.Visible; }
			set { _copyButton.Visible = value; }
		}

		#endregion

		#region Coordinates

		protected Rectangle PlotRectangle
		{
			get
			{
				int top = BorderTop + (string.IsNullOrEmpty(TextCaption) ? 0 : FontCaption.Height);
				Rectangle r = new Rectangle(BorderLeft, top, Math.Max(1, Width - BorderLeft - BorderRight), Math.Max(1, Height - top - BorderBottom));
				if (KeepAspectRatio)
				{
					int side = Math.Min(r.Width, r.Height);
					r = new Rectangle(r.X + (r.Width - side) / 2, r.Y + (r.Height - side) / 2, side, side);
				}
				return r;
			}
		}

		protected PointF ToScreen(double x, double y)
		{
			Rectangle r = PlotRectangle;
			return new PointF((float)(r.Left + _xAxis.ToRelative(x) * r.Width), (float)(r.Bottom - _yAxis.ToRelative(y) * r.Height));
		}

		protected DataPoint FromScreen(Point p)
		{
			Rectangle r = PlotRectangle;
			return new DataPoint(_xAxis.FromRelative((double)(p.X - r.Left) / r.Width), _yAxis.FromRelative((double)(r.Bottom - p.Y) / r.Height));
		}

		/// <summary>The screen x coordinate of the x value.</summary>
		public int GetXCoord(double x)
		{
			return (int)Math.Round(ToScreen(x, _yAxis.RangeStart).X);
		}

		/// <summary>The screen points of the line's data points.</summary>
		public Point[] GetCoords(GraphLine graphLine)
		{
			Point[] points = new Point[graphLine.DataPoints.Count];
			for (int i = 0; i < points.Length; i++)
			{
				PointF p = ToScreen(graphLine.DataPoints[i].X, graphLine.DataPoints[i].Y);
				points[i] = Point.Round(p);
			}
			return points;
		}

		/// <summary>The point moved onto the snap grid of both axes.</summary>
		public DataPoint SnapToGrid(DataPoint dp)
		{
			return new DataPoint(_xAxis.Snap(dp.X), _yAxis.Snap(dp.Y), dp.Symbol);
		}

		#endregion

		#region Data points

		/// <summary>Replaces the points of graphLine with copies of points.</summary>
		public void SetDataPoints(GraphLine graphLine, DataPointArray points)
		{
			DataPointArray copy = new DataPointArray();
			copy.AddRange(points);
			graphLine.DataPoints = copy;
			Invalidate();
		}

		public void SetSymbol(GraphLine graphLine, int index, GraphLine.DataPointSymbols symbol)
		{
			DataPoint dp = graphLine.DataPoints[index];
			dp.Symbol = symbol;
			graphLine.DataPoints[index] = dp;
			Invalidate();
		}

		/// <summary>Sets the point at x of the selected line (replacing one there), with dp's symbol unless SetDataPointSymbol changes it, and raises DataPointChanged.</summary>
		protected virtual void SetPoint(DataPoint dp)
		{
			GraphLine line = _selectedGraphLine;
			dp = SnapToGrid(dp);
			if (SetDataPointSymbol != null) SetDataPointSymbol(this, ref dp);
			DataPointArray points = line.DataPoints;
			int index = points.FindIndex(p => SameX(p.X, dp.X));
			if (index >= 0)
			{
				points[index] = dp;
			}
			else
			{
				index = points.FindIndex(p => p.X > dp.X);
				if (index < 0) index = points.Count;
				points.Insert(index, dp);
			}
			Invalidate();
			OnDataPointChanged(new DataPointChangedEventArgs(line, index));
		}

		private void RemovePointAt(Point location)
		{
			GraphLine line = _selectedGraphLine;
			Point[] coords = GetCoords(line);
			for (int i = 0; i < coords.Length; i++)
			{
				if (Math.Abs(coords[i].X - location.X) <= 5 && Math.Abs(coords[i].Y - location.Y) <= 5)
				{
					line.DataPoints.RemoveAt(i);
					Invalidate();
					OnDataPointChanged(new DataPointChangedEventArgs(line, -1));
					return;
				}
			}
		}

		private static bool SameX(double a, double b)
		{
			return Math.Abs(a - b) <= 1e-6 * Math.Max(1, Math.Abs(a));
		}

		#endregion

		#region Events

		protected virtual void OnDataPointChanged(DataPointChangedEventArgs e)
		{
			if (DataPointChanged != null) DataPointChanged(this, e);
		}

		protected virtual void OnSelectedGraphLineChanged(EventArgs e)
		{
			if (SelectedGraphLineChanged != null) SelectedGraphLineChanged(this, e);
		}

		protected virtual void OnEarSideChanged()
		{
		}

		/// <summary>A graph button placed on the graph raises GraphButtonClicked, naming itself, when clicked.</summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			GraphButton button = e.Control as GraphButton;
			if (button != null && button != _copyButton)
				button.Click += delegate { if (GraphButtonClicked != null) GraphButtonClicked(this, new GraphButtonClickedEventArgs(button)); };
		}

		private void OnCopyButtonClick(object sender, EventArgs e)
		{
			if (GraphButtonClicked != null) GraphButtonClicked(this, new GraphButtonClickedEventArgs(_copyButton));
			if (_selectedGraphLine != null && CopySelectedGrapLine != null) CopySelectedGrapLine(this, EventArgs.Empty);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			GraphLine legendLine = LegendHit(e.Location);
			if (legendLine != null)
			{
				if (LegendSelectEnabled && legendLine.IsSelectable) SelectedGraphLine = legendLine;
				return;
			}
			if (!PlotRectangle.Contains(e.Location)) return;
			if (MouseSelectEnabled && MouseSelectControlKey != Keys.None && (ModifierKeys & MouseSelectControlKey) == MouseSelectControlKey)
			{
				GraphLine nearest = NearestLine(e.Location);
				if (nearest != null) SelectedGraphLine = nearest;
				return;
			}
			OnPlotMouseDown(e);
		}

		/// <summary>A press in the plot: the left button sets a point of the selected line, the right one takes one away.</summary>
		protected virtual void OnPlotMouseDown(MouseEventArgs e)
		{
			if (ReadOnly || _selectedGraphLine == null || !_selectedGraphLine.IsSelectable) return;
			if (e.Button == MouseButtons.Left) SetPoint(FromScreen(e.Location));
			else if (e.Button == MouseButtons.Right) RemovePointAt(e.Location);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			string text = "";
			foreach (GraphLine line in _graphLines)
			{
				Point[] coords = GetCoords(line);
				for (int i = 0; i < coords.Length; i++)
				{
					if (Math.Abs(coords[i].X - e.X) <= 4 && Math.Abs(coords[i].Y - e.Y) <= 4)
					{
						DataPoint dp = line.DataPoints[i];
						try
						{
							text = string.Format(ToolTipFormat ?? "{0}; {1}", dp.X, dp.Y, line.TextLegend);
						}
						catch (FormatException)
						{
							text = dp.X + "; " + dp.Y;
						}
						if (line.ShowLegendTextInToolTip && !string.IsNullOrEmpty(line.TextLegend)) text = line.TextLegend + ": " + text;
						if (!string.IsNullOrEmpty(line.TextToolTip)) text = line.TextToolTip + "\n" + text;
					}
				}
			}
			if (text != _lastToolTip)
			{
				_lastToolTip = text;
				_toolTip.SetToolTip(this, text);
			}
		}

		private GraphLine NearestLine(Point location)
		{
			GraphLine best = null;
			double bestDistance = 12;
			foreach (GraphLine line in _graphLines)
			{
				if (!line.IsSelectable) continue;
				foreach (Point p in GetCoords(line))
				{
					double d = Math.Sqrt((p.X - location.X) * (p.X - location.X) + (p.Y - location.Y) * (p.Y - location.Y));
					if (d < bestDistance)
					{
						bestDistance = d;
						best = line;
					}
				}
			}
			return best;
		}

		#endregion

		#region Drawing

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			_copyButton.Location = new Point(Width - _copyButton.Width - 2, 2);
			// the graph buttons placed by the graph's user sit side by side in the top left corner
			int left = 2;
			foreach (Control control in Controls)
			{
				if (control is GraphButton && control != _copyButton)
				{
					control.Location = new Point(left, 2);
					left += control.Width + 2;
				}
			}
		}

		protected virtual Pen GetXGridLinePen(double val, bool hasLabel)
		{
			return new Pen(hasLabel ? ColorGridLabel : ColorGrid);
		}

		protected virtual Pen GetYGridLinePen(double val, bool hasLabel)
		{
			return new Pen(hasLabel ? ColorGridLabel : ColorGrid);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Color parentBack = Parent != null ? Parent.BackColor : SystemColors.Control;
			using (Brush b = new SolidBrush(parentBack)) g.FillRectangle(b, ClientRectangle);
			PaintShapes.PaintFrame(g, ClientRectangle, ColorBg, ColorBorder, 1, EdgeSize, RoundEdges);
			if (!string.IsNullOrEmpty(TextCaption))
			{
				TextRenderer.DrawText(g, TextCaption, FontCaption, new Rectangle(BorderLeft, BorderTop / 2, Width - BorderLeft - BorderRight, FontCaption.Height + 2), ForeColor, TextFormatFlags.HorizontalCenter);
			}
			Rectangle plot = PlotRectangle;
			DrawGrid(g, plot);
			if (DrawAxis != null) DrawAxis(this, new DrawEventArgs(g, plot));
			g.SetClip(plot);
			foreach (GraphLine line in _graphLines) DrawArea(g, line);
			foreach (GraphLine line in _graphLines) DrawLine(g, line);
			g.ResetClip();
			foreach (GraphLine line in _graphLines) DrawDataPointSymbols(g, line, GetCoords(line));
			DrawLegend(g);
		}

		private void DrawGrid(Graphics g, Rectangle plot)
		{
			System.Collections.Generic.List<double> xLabels = new System.Collections.Generic.List<double>(_xAxis.Labels());
			System.Collections.Generic.List<double> yLabels = new System.Collections.Generic.List<double>(_yAxis.Labels());
			foreach (double x in _xAxis.GridLines())
			{
				float sx = ToScreen(x, _yAxis.RangeStart).X;
				using (Pen pen = GetXGridLinePen(x, xLabels.Contains(x))) g.DrawLine(pen, sx, plot.Top, sx, plot.Bottom);
			}
			foreach (double y in _yAxis.GridLines())
			{
				float sy = ToScreen(_xAxis.RangeStart, y).Y;
				using (Pen pen = GetYGridLinePen(y, yLabels.Contains(y))) g.DrawLine(pen, plot.Left, sy, plot.Right, sy);
			}
			using (Pen axis = new Pen(ColorAxis)) g.DrawRectangle(axis, plot);
			Color labelColor = ColorAxis.A == 0 ? ForeColor : ColorAxis;
			foreach (double x in xLabels)
			{
				float sx = ToScreen(x, _yAxis.RangeStart).X;
				string text = x >= 1000 && _xAxis.IsLogarithmic ? (x / 1000).ToString("0.#") + "k" : x.ToString("0.##");
				Size size = TextRenderer.MeasureText(text, Font);
				TextRenderer.DrawText(g, text, Font, new Point((int)sx - size.Width / 2, plot.Bottom + 2), labelColor);
			}
			foreach (double y in yLabels)
			{
				float sy = ToScreen(_xAxis.RangeStart, y).Y;
				string text = y.ToString("0.##");
				Size size = TextRenderer.MeasureText(text, Font);
				TextRenderer.DrawText(g, text, Font, new Point(plot.Left - size.Width - 2, (int)sy - size.Height / 2), labelColor);
			}
		}

		private void DrawArea(Graphics g, GraphLine line)
		{
			if (line.DrawMode != GraphLine.DrawModeType.FillArea && line.DrawMode != GraphLine.DrawModeType.FillAreaGrayscale) return;
			if (line.DataPoints.Count < 2) return;
			Point[] upper = GetCoords(line);
			Point[] lower;
			if (line.AreaBoundsLine != null && line.AreaBoundsLine.DataPoints.Count > 0)
			{
				lower = GetCoords(line.AreaBoundsLine);
				Array.Reverse(lower);
			}
			else
			{
				int bottom = PlotRectangle.Bottom;
				lower = new[] { new Point(upper[upper.Length - 1].X, bottom), new Point(upper[0].X, bottom) };
			}
			Point[] polygon = new Point[upper.Length + lower.Length];
			upper.CopyTo(polygon, 0);
			lower.CopyTo(polygon, upper.Length);
			Color fill = line.DrawMode == GraphLine.DrawModeType.FillAreaGrayscale ? ColorCalculator.ToGrayscale(line.ColorFill, 0, ColorCalculator.Mode.RGB) : line.ColorFill;
			Brush brush;
			if (!line.ColorHatch.IsEmpty) brush = new HatchBrush(line.FillHatchStyle, line.ColorHatch, fill);
			else if (!line.ColorFill2.IsEmpty) brush = new LinearGradientBrush(PlotRectangle, fill, line.ColorFill2, LinearGradientMode.Vertical);
			else brush = new SolidBrush(Color.FromArgb(Math.Min((int)fill.A, 128), fill));
			using (brush) g.FillPolygon(brush, polygon);
		}

		private void DrawLine(Graphics g, GraphLine line)
		{
			Point[] points = GetCoords(line);
			if (points.Length == 0) return;
			float width = line == _selectedGraphLine ? line.PenWidth + 1 : line.PenWidth;
			using (Pen pen = new Pen(line.ColorPen, Math.Max(1f, width)))
			using (Brush fill = new SolidBrush(line.ColorFill))
			{
				SmoothingMode old = g.SmoothingMode;
				g.SmoothingMode = SmoothingMode.AntiAlias;
				switch (line.DrawMode)
				{
					case GraphLine.DrawModeType.HorizontalAt0:
					case GraphLine.DrawModeType.HorizontalFromBounds:
					case GraphLine.DrawModeType.BothHorizontalAndVerticalFrom:
						float baseY = line.DrawMode == GraphLine.DrawModeType.HorizontalAt0 ? ToScreen(_xAxis.RangeStart, 0).Y : PlotRectangle.Bottom;
						int barWidth = Math.Max(2, line.DataPointSize.Width);
						foreach (Point p in points)
						{
							RectangleF bar = RectangleF.FromLTRB(p.X - barWidth / 2f, Math.Min(p.Y, baseY), p.X + barWidth / 2f, Math.Max(p.Y, baseY));
							g.FillRectangle(fill, bar);
							if (line.DrawMode == GraphLine.DrawModeType.BothHorizontalAndVerticalFrom) g.DrawRectangle(pen, bar.X, bar.Y, bar.Width, bar.Height);
						}
						break;
					default:
						if (points.Length > 1) g.DrawLines(pen, points);
						break;
				}
				g.SmoothingMode = old;
			}
		}

		/// <summary>Draws the symbols of the line's points at the given screen points.</summary>
		public static void DrawDataPointSymbols(Graphics g, GraphLine gl, Point[] points)
		{
			SmoothingMode old = g.SmoothingMode;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			for (int i = 0; i < points.Length; i++)
			{
				GraphLine.DataPointSymbols symbol = i < gl.DataPoints.Count ? gl.DataPoints[i].Symbol : GraphLine.DataPointSymbols.Default;
				if (symbol == GraphLine.DataPointSymbols.Default) symbol = gl.DataPointSymbol;
				DrawSymbol(g, symbol, points[i], gl.DataPointSize, gl.ColorPen, gl.DataPointFillColor);
			}
			g.SmoothingMode = old;
		}

		private static void DrawSymbol(Graphics g, GraphLine.DataPointSymbols symbol, Point p, Size size, Color color, Color fillColor)
		{
			float w = size.Width / 2f, h = size.Height / 2f;
			RectangleF r = new RectangleF(p.X - w, p.Y - h, size.Width, size.Height);
			string name = symbol.ToString().ToLowerInvariant();
			bool bold = name.Contains("bold");
			using (Pen pen = new Pen(color, bold ? 2f : 1.2f))
			using (Brush fill = new SolidBrush(fillColor))
			{
				switch (symbol)
				{
					case GraphLine.DataPointSymbols.None:
						return;
					case GraphLine.DataPointSymbols.Circle:
					case GraphLine.DataPointSymbols.circleEmpty:
					case GraphLine.DataPointSymbols.circleBold:
					case GraphLine.DataPointSymbols.CircleNoResponseLeft:
					case GraphLine.DataPointSymbols.ThresholdRight:
						if (fillColor.A > 0 && symbol == GraphLine.DataPointSymbols.Circle) g.FillEllipse(fill, r);
						g.DrawEllipse(pen, r);
						break;
					case GraphLine.DataPointSymbols.Cross:
					case GraphLine.DataPointSymbols.X:
					case GraphLine.DataPointSymbols.ThresholdLeft:
						g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
						g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
						break;
					case GraphLine.DataPointSymbols.crossbox:
						g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
						g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
						g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
						break;
					case GraphLine.DataPointSymbols.Square:
					case GraphLine.DataPointSymbols.SquareMasked:
					case GraphLine.DataPointSymbols.SquareMaskedLeft:
					case GraphLine.DataPointSymbols.SquareMaskedRight:
						if (fillColor.A > 0) g.FillRectangle(fill, r);
						g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
						break;
					case GraphLine.DataPointSymbols.Triangle:
					case GraphLine.DataPointSymbols.TriangleNoResponseRight:
					case GraphLine.DataPointSymbols.UpArrow:
						PointF[] triangle = { new PointF(p.X, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
						if (fillColor.A > 0) g.FillPolygon(fill, triangle);
						g.DrawPolygon(pen, triangle);
						break;
					case GraphLine.DataPointSymbols.Diamond:
						PointF[] diamond = { new PointF(p.X, r.Top), new PointF(r.Right, p.Y), new PointF(p.X, r.Bottom), new PointF(r.Left, p.Y) };
						if (fillColor.A > 0) g.FillPolygon(fill, diamond);
						g.DrawPolygon(pen, diamond);
						break;
					case GraphLine.DataPointSymbols.Left:
					case GraphLine.DataPointSymbols.rghtarrow:
						g.DrawLines(pen, new[] { new PointF(r.Left, r.Top), new PointF(r.Right, p.Y), new PointF(r.Left, r.Bottom) });
						break;
					case GraphLine.DataPointSymbols.Right:
					case GraphLine.DataPointSymbols.lftarrow:
					case GraphLine.DataPointSymbols.lftarrowBold:
						g.DrawLines(pen, new[] { new PointF(r.Right, r.Top), new PointF(r.Left, p.Y), new PointF(r.Right, r.Bottom) });
						break;
					case GraphLine.DataPointSymbols.dwnarrow:
					case GraphLine.DataPointSymbols.dwnarrowBold:
					case GraphLine.DataPointSymbols.NoResponse:
					case GraphLine.DataPointSymbols.NoResponseLeft:
					case GraphLine.DataPointSymbols.NoResponseRight:
						g.DrawLine(pen, p.X, r.Top, p.X, r.Bottom);
						g.DrawLines(pen, new[] { new PointF(r.Left, p.Y + h / 2), new PointF(p.X, r.Bottom), new PointF(r.Right, p.Y + h / 2) });
						break;
					case GraphLine.DataPointSymbols.AlwaysResponse:
					case GraphLine.DataPointSymbols.AlwaysResponseLeft:
					case GraphLine.DataPointSymbols.AlwaysResponseRight:
						g.DrawLine(pen, p.X, r.Top, p.X, r.Bottom);
						g.DrawLines(pen, new[] { new PointF(r.Left, p.Y - h / 2), new PointF(p.X, r.Top), new PointF(r.Right, p.Y - h / 2) });
						break;
					case GraphLine.DataPointSymbols.UCL:
						g.DrawLines(pen, new[] { new PointF(r.Left, r.Bottom), new PointF(p.X, r.Top), new PointF(r.Right, r.Bottom) });
						break;
					default:
						g.FillEllipse(Brushes.Black, p.X - 2, p.Y - 2, 4, 4);
						break;
				}
			}
		}

		private Rectangle[] LegendRectangles()
		{
			Rectangle[] rects = new Rectangle[_graphLines.Count];
			Rectangle plot = PlotRectangle;
			int lineHeight = Font.Height + 2;
			int width = 0, count = 0;
			foreach (GraphLine line in _graphLines)
			{
				if (!string.IsNullOrEmpty(line.TextLegend)) { width = Math.Max(width, TextRenderer.MeasureText(line.TextLegend, Font).Width + 20); count++; }
			}
			bool right = LegendAnchor == LegendAnchors.TopRight || LegendAnchor == LegendAnchors.BottomRight;
			bool bottom = LegendAnchor == LegendAnchors.BottomLeft || LegendAnchor == LegendAnchors.BottomRight;
			int x = right ? plot.Right - width - 4 : plot.Left + 4;
			int y = bottom ? plot.Bottom - count * lineHeight - 4 : plot.Top + 4;
			for (int i = 0; i < _graphLines.Count; i++)
			{
				if (string.IsNullOrEmpty(_graphLines[i].TextLegend)) continue;
				rects[i] = new Rectangle(x, y, width, lineHeight);
				y += lineHeight;
			}
			return rects;
		}

		private GraphLine LegendHit(Point location)
		{
			Rectangle[] rects = LegendRectangles();
			for (int i = 0; i < rects.Length; i++)
			{
				if (rects[i].Contains(location)) return _graphLines[i];
			}
			return null;
		}

		private void DrawLegend(Graphics g)
		{
			Rectangle[] rects = LegendRectangles();
			for (int i = 0; i < rects.Length; i++)
			{
				if (rects[i].IsEmpty) continue;
				GraphLine line = _graphLines[i];
				Rectangle r = rects[i];
				if (line == _selectedGraphLine)
				{
					using (Brush b = new SolidBrush(Color.FromArgb(50, line.ColorPen))) g.FillRectangle(b, r);
				}
				using (Pen pen = new Pen(line.ColorPen, Math.Max(1, line.PenWidth))) g.DrawLine(pen, r.X + 2, r.Y + r.Height / 2, r.X + 14, r.Y + r.Height / 2);
				TextRenderer.DrawText(g, line.TextLegend, Font, new Point(r.X + 18, r.Y + 1), line.ColorPen);
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing) _toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
