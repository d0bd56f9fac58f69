// Stand-in for the platform's crosshair graph: a graph with a cursor (X, Y) that a click places and the mouse wheel moves;
// its context menu marks "no response" / "always response" or deletes the point at the cursor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class CrosshairControl : GraphControl
	{
		public delegate void CrossHairMovedHandler(object sender, MouseEventArgs e);

		private readonly ContextMenuStrip _menu = new ContextMenuStrip();
		private readonly ToolStripMenuItem _noResponseItem;
		private readonly ToolStripMenuItem _alwaysResponseItem;
		private readonly ToolStripMenuItem _deleteItem;
		private readonly ToolTip _gridToolTip = new ToolTip();
		private double _x;
		private double _y;

		public event CrossHairMovedHandler CrossHairMoved;
		public event EventHandler NoResponse;
		public event EventHandler AlwaysResponse;
		/// <summary>Asks whether "no response" may be chosen; Cancel disables it.</summary>
		public event CancelEventHandler IsNoResponseLimitReached;
		/// <summary>Asks whether "always response" may be chosen; Cancel disables it.</summary>
		public event CancelEventHandler IsAlwaysResponseLimitReached;
		/// <summary>Asks whether there is a point to delete; Cancel disables deleting.</summary>
		public event CancelEventHandler IsDataPointAvailable;
		/// <summary>Raised when the context menu's delete is chosen, before the control deletes the point; Cancel keeps it.</summary>
		public event CancelEventHandler BeforeDeletePoint;

		public CrosshairControl()
		{
			_noResponseItem = new ToolStripMenuItem("CrosshairControl.NoResponse", null, delegate { if (NoResponse != null) NoResponse(this, EventArgs.Empty); });
			_alwaysResponseItem = new ToolStripMenuItem("CrosshairControl.AlwaysResponse", null, delegate { if (AlwaysResponse != null) AlwaysResponse(this, EventArgs.Empty); });
			_deleteItem = new ToolStripMenuItem("CrosshairControl.DeleteDataPoint", null, delegate
			{
				CancelEventArgs before = new CancelEventArgs();
				if (BeforeDeletePoint != null) BeforeDeletePoint(this, before);
				if (!before.Cancel) DeleteDataPoint();
			});
			_menu.Items.AddRange(new ToolStripItem[] { _noResponseItem, _alwaysResponseItem, _deleteItem });
		}

		public double X
		{
			get { return _x; }
			set { _x = value; Invalidate(); }
		}

		public double Y
		{
			get { return _y; }
			set { _y = Limit(value); Invalidate(); }
		}

		/// <summary>Change of Y per wheel notch.</summary>
		public double MouseWheelStep { get; set; } = 5;

		/// <summary>Line whose value at X is the lowest Y; none for no limit.</summary>
		public GraphLine MinLimiter { get; set; }

		/// <summary>Line whose value at X is the highest Y; none for no limit.</summary>
		public GraphLine MaxLimiter { get; set; }

		public Color HairColor { get; set; } = Color.Red;

		public float HairWidth { get; set; } = 1f;

		public Color CrossColor { get; set; } = Color.Green;

		public float CrossWidth { get; set; } = 1f;

		public Color BandsColor { get; set; } = Color.LightCyan;

		public bool HairVisible { get; set; } = true;

		public bool CrossVisible { get; set; } = true;

		public bool LabelVisible { get; set; } = true;

		/// <summary>Shows X and Y in a tool tip while the mouse is on the plot.</summary>
		public bool ToolTipOnGrid { get; set; }

		public void MoveCrosshairUp(double step)
		{
			MoveBy(YAxis.IsInverted ? -step : step);
		}

		public void MoveCrosshairDown(double step)
		{
			MoveBy(YAxis.IsInverted ? step : -step);
		}

		private void MoveBy(double delta)
		{
			Y = _y + delta;
		}

		/// <summary>Sets the point of the selected line at the cursor, drawn with the symbol.</summary>
		public void SetDataPoint(GraphLine.DataPointSymbols symbol)
		{
			if (SelectedGraphLine == null) return;
			SetPoint(new DataPoint(_x, _y, symbol));
		}

		/// <summary>Takes away the point of the selected line at the cursor's X.</summary>
		public void DeleteDataPoint()
		{
			GraphLine line = SelectedGraphLine;
			if (line == null) return;
			int index = line.DataPoints.IndexOfValueX(_x);
			if (index < 0) return;
			line.DataPoints.RemoveAt(index);
			Invalidate();
			OnDataPointChanged(new DataPointChangedEventArgs(line, -1));
		}

		private double Limit(double y)
		{
			double min = Math.Min(YAxis.RangeStart, YAxis.RangeEnd), max = Math.Max(YAxis.RangeStart, YAxis.RangeEnd);
			int index;
			if (MinLimiter != null && (index = MinLimiter.DataPoints.IndexOfValueX(_x)) >= 0) min = Math.Max(min, MinLimiter.DataPoints[index].Y);
			if (MaxLimiter != null && (index = MaxLimiter.DataPoints.IndexOfValueX(_x)) >= 0) max = Math.Min(max, MaxLimiter.DataPoints[index].Y);
			return Math.Max(min, Math.Min(max, y));
		}

		protected override void OnPlotMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				_noResponseItem.Enabled = !Asks(IsNoResponseLimitReached);
				_alwaysResponseItem.Enabled = !Asks(IsAlwaysResponseLimitReached);
				_deleteItem.Enabled = !Asks(IsDataPointAvailable);
				_menu.Show(this, e.Location);
				return;
			}
			DataPoint at = SnapToGrid(FromScreen(e.Location));
			_x = at.X;
			_y = Limit(at.Y);
			Invalidate();
			if (CrossHairMoved != null) CrossHairMoved(this, e);
		}

		private bool Asks(CancelEventHandler handler)
		{
			CancelEventArgs args = new CancelEventArgs();
			if (handler != null) handler(this, args);
			return args.Cancel;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			MoveBy(Math.Sign(e.Delta) * MouseWheelStep * (YAxis.IsInverted ? -1 : 1));
			if (CrossHairMoved != null) CrossHairMoved(this, e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!ToolTipOnGrid || !PlotRectangle.Contains(e.Location)) return;
			DataPoint at = SnapToGrid(FromScreen(e.Location));
			string text = at.X.ToString("0") + "; " + at.Y.ToString("0.#");
			if (_gridToolTip.GetToolTip(this) != text) _gridToolTip.SetToolTip(this, text);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle plot = PlotRectangle;
			PointF p = ToScreen(_x, _y);
			Graphics g = e.Graphics;
			if (HairVisible)
			{
				using (Brush band = new SolidBrush(Color.FromArgb(80, BandsColor))) g.FillRectangle(band, p.X - 4, plot.Top, 8, plot.Height);
				using (Pen hair = new Pen(HairColor, HairWidth))
				{
					g.DrawLine(hair, p.X, plot.Top, p.X, plot.Bottom);
					g.DrawLine(hair, plot.Left, p.Y, plot.Right, p.Y);
				}
			}
			if (CrossVisible)
			{
				using (Pen cross = new Pen(CrossColor, CrossWidth))
				{
					g.DrawLine(cross, p.X - 6, p.Y, p.X + 6, p.Y);
					g.DrawLine(cross, p.X, p.Y - 6, p.X, p.Y + 6);
				}
			}
			if (LabelVisible)
			{
				TextRenderer.DrawText(g, _x.ToString("0") + " / " + _y.ToString("0.#"), Font, new Point((int)p.X + 4, (int)p.Y - Font.Height - 2), HairColor);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_menu.Dispose();
				_gridToolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
