// Stand-in for the platform's feature selector label: the label that stands for a feature page in the selector's list, with a separation line and a tool tip.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class FeatureSelectorLabel : Label
	{
		private readonly ToolTip _toolTip = new ToolTip();
		private string _toolTipText = "";
		private bool _isSelectable = true;
		private bool _selected;
		private SeparationLinePosition _separationLine = SeparationLinePosition.None;
		private Color _separationLineColor = Color.DarkGray;

		public FeatureSelectorLabel()
		{
			Padding = new Padding(6, 2, 2, 2);
			TextAlign = ContentAlignment.MiddleLeft;
			Cursor = Cursors.Hand;
		}

		/// <summary>False for a heading that can't be selected, and while the label is disabled (its page unavailable).</summary>
		public bool IsSelectable
		{
			get { return _isSelectable && Enabled; }
			set
			{
				_isSelectable = value;
				Cursor = value ? Cursors.Hand : Cursors.Default;
			}
		}

		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; Invalidate(); }
		}

		public SeparationLinePosition SeparationLine
		{
			get { return _separationLine; }
			set { _separationLine = value; Invalidate(); }
		}

		public Color SeparationLineColor
		{
			get { return _separationLineColor; }
			set { _separationLineColor = value; Invalidate(); }
		}

		public string ToolTipText
		{
			get { return _toolTipText; }
			set
			{
				_toolTipText = value ?? "";
				_toolTip.SetToolTip(this, _toolTipText);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_selected)
			{
				using (Brush b = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight))) e.Graphics.FillRectangle(b, ClientRectangle);
			}
			base.OnPaint(e);
			using (Pen pen = new Pen(_separationLineColor))
			{
				bool top = _separationLine == SeparationLinePosition.Top || _separationLine == SeparationLinePosition.TopLine || _separationLine == SeparationLinePosition.TopAndBottomLine;
				bool bottom = _separationLine == SeparationLinePosition.Bottom || _separationLine == SeparationLinePosition.BottomLine || _separationLine == SeparationLinePosition.TopAndBottomLine;
				if (top) e.Graphics.DrawLine(pen, 0, 0, Width, 0);
				if (bottom) e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
