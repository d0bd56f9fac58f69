// Stand-in for the platform's horizontal bar chart: a main bar and, when expanded, one bar per item below it, each
// showing a left and a right value; a control button expands and collapses it; hovering a bar's text raises MouseLegendHover.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class HorizontalBarChart : System.Windows.Forms.UserControl
	{
		public class HorizontalBarChartEventArgs : EventArgs
		{
			public HorizontalBarChartEventArgs(HorizontalBarItem item)
			{
				HorizontalBarItem = item;
			}

			public HorizontalBarItem HorizontalBarItem { get; private set; }
		}

		public delegate void HorizontalBarChartEventHandler(object sender, HorizontalBarChartEventArgs e);

		public class HorizontalBarItemCollection : Collection<HorizontalBarItem>
		{
			private readonly HorizontalBarChart _owner;

			internal HorizontalBarItemCollection(HorizontalBarChart owner)
			{
				_owner = owner;
			}

			public void AddRange(HorizontalBarItem[] items)
			{
				foreach (HorizontalBarItem item in items) Add(item);
			}

			protected override void InsertItem(int index, HorizontalBarItem item)
			{
				base.InsertItem(index, item);
				_owner.Attach(item);
			}

			protected override void RemoveItem(int index)
			{
				HorizontalBarItem item = this[index];
				base.RemoveItem(index);
				_owner.Controls.Remove(item);
				_owner.PerformLayout();
			}

			protected override void ClearItems()
			{
				foreach (HorizontalBarItem item in this) _owner.Controls.Remove(item);
				base.ClearItems();
				_owner.PerformLayout();
			}
		}

		private readonly HorizontalBarItem _mainBar = new HorizontalBarItem();
		private readonly HorizontalBarItemCollection _bars;
		private readonly Button _controlButton = new Button();
		private bool _expanded;
		private bool _showControlButton;
		private int _barItemHeight = 24;
		private int _mainBarGapHeight = 4;
		private SeparationLinePosition _separationLine = SeparationLinePosition.None;
		private HorizontalBarItem _hovered;

		public event EventHandler ExpandedChanged;
		public event HorizontalBarChartEventHandler MouseLegendHover;
		public event HorizontalBarChartEventHandler MouseLegendLeave;

		public HorizontalBarChart()
		{
			_bars = new HorizontalBarItemCollection(this);
			_controlButton.Visible = false;
			_controlButton.BorderSize = 0;
			_controlButton.Click += delegate { Expanded = !Expanded; };
			Controls.Add(_controlButton);
			Attach(_mainBar);
		}

		public HorizontalBarItem MainBar
		{
			get { return _mainBar; }
		}

		public HorizontalBarItemCollection Bars
		{
			get { return _bars; }
		}

		public Button ControlButton
		{
			get { return _controlButton; }
		}

		public bool ShowControlButton
		{
			get { return _showControlButton; }
			set { _showControlButton = value; _controlButton.Visible = value; PerformLayout(); }
		}

		/// <summary>Shows the item bars under the main bar; raises ExpandedChanged.</summary>
		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				if (value == _expanded) return;
				_expanded = value;
				PerformLayout();
				if (ExpandedChanged != null) ExpandedChanged(this, EventArgs.Empty);
			}
		}

		public int BarItemHeight
		{
			get { return _barItemHeight; }
			set { _barItemHeight = value; PerformLayout(); }
		}

		public int MainBarGapHeight
		{
			get { return _mainBarGapHeight; }
			set { _mainBarGapHeight = value; PerformLayout(); }
		}

		/// <summary>Gap between the left, centre and right panels, in pixels.</summary>
		public int PanelGapWidth
		{
			get { return 4; }
		}

		public SeparationLinePosition SeparationLine
		{
			get { return _separationLine; }
			set { _separationLine = value; Invalidate(); }
		}

		/// <summary>Highlights the text of the bar under the mouse.</summary>
		public bool HighlightEnabled { get; set; } = true;

		public Color LeftPanelBackColor { get; set; } = Color.WhiteSmoke;

		public Color LeftPanelBorderColor { get; set; } = Color.Gray;

		public Color RightPanelBackColor { get; set; } = Color.WhiteSmoke;

		public Color RightPanelBorderColor { get; set; } = Color.Gray;

		public Color CenterPanelBackColor { get; set; } = Color.Silver;

		public Color CenterPanelBorderColor { get; set; } = Color.DimGray;

		private void Attach(HorizontalBarItem item)
		{
			Controls.Add(item);
			item.MouseMove -= new MouseEventHandler(OnItemMouseMove);
			item.MouseMove += new MouseEventHandler(OnItemMouseMove);
			item.MouseLeave -= new EventHandler(OnItemMouseLeave);
			item.MouseLeave += new EventHandler(OnItemMouseLeave);
			PerformLayout();
		}

		private void OnItemMouseMove(object sender, MouseEventArgs e)
		{
			HorizontalBarItem item = (HorizontalBarItem)sender;
			bool inLegend = item.CenterRectangle.Contains(e.Location);
			if (inLegend && _hovered != item)
			{
				EndHover();
				_hovered = item;
				if (HighlightEnabled) item.Highlighted = true;
				if (MouseLegendHover != null) MouseLegendHover(this, new HorizontalBarChartEventArgs(item));
			}
			else if (!inLegend && _hovered == item)
			{
				EndHover();
			}
		}

		private void OnItemMouseLeave(object sender, EventArgs e)
		{
			if (_hovered == sender) EndHover();
		}

		private void EndHover()
		{
			if (_hovered == null) return;
			HorizontalBarItem item = _hovered;
			_hovered = null;
			item.Highlighted = false;
			if (MouseLegendLeave != null) MouseLegendLeave(this, new HorizontalBarChartEventArgs(item));
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int buttonWidth = _showControlButton ? _barItemHeight : 0;
			_controlButton.SetBounds(0, 0, buttonWidth, _barItemHeight);
			_mainBar.SetBounds(buttonWidth, 0, Width - buttonWidth, _barItemHeight);
			int y = _barItemHeight + _mainBarGapHeight;
			foreach (HorizontalBarItem bar in _bars)
			{
				bar.Visible = _expanded;
				if (!_expanded) continue;
				bar.SetBounds(buttonWidth, y, Width - buttonWidth, _barItemHeight);
				y += _barItemHeight + 2;
			}
			int height = _expanded && _bars.Count > 0 ? y : _barItemHeight + 2;
			if (Height != height && Dock == DockStyle.None) Height = height;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_separationLine == SeparationLinePosition.None) return;
			int y = _separationLine == SeparationLinePosition.Top || _separationLine == SeparationLinePosition.TopLine ? 0 : _barItemHeight + _mainBarGapHeight / 2;
			e.Graphics.DrawLine(Pens.DarkGray, 0, y, Width, y);
		}
	}
}
