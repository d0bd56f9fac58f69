// Stand-in for the platform's table layout: a panel that stacks its rows from top to bottom, sized by pixels, percent or the remaining space.
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class TableControl : Panel
	{
		private readonly LayoutCollection<RowControl> _rows;
		private int _space;

		public TableControl()
		{
			_rows = new LayoutCollection<RowControl>(this);
		}

		public LayoutCollection<RowControl> Rows
		{
			get { return _rows; }
		}

		/// <summary>Space around and between the rows, in pixels.</summary>
		public int Space
		{
			get { return _space; }
			set { _space = value; PerformLayout(); }
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged(e);
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			List<RowControl> visible = new List<RowControl>();
			foreach (RowControl row in _rows)
			{
				if (row.Visible || !Visible) visible.Add(row);
			}
			if (visible.Count == 0) return;
			System.Drawing.Rectangle area = DisplayRectangle;
			int length = area.Height - _space * (visible.Count + 1);
			int[] kinds = new int[visible.Count], values = new int[visible.Count], minimums = new int[visible.Count];
			for (int i = 0; i < visible.Count; i++)
			{
				kinds[i] = (int)visible[i].HeightType == 2 ? 2 : (int)visible[i].HeightType;
				values[i] = kinds[i] == 2 ? visible[i].HeightPixel : visible[i].HeightPercent;
				minimums[i] = visible[i].MinimumSize.Height;
			}
			int[] sizes = LayoutCollection<RowControl>.Split(length, kinds, values, minimums);
			int y = area.Top + _space;
			for (int i = 0; i < visible.Count; i++)
			{
				visible[i].SetBounds(area.Left + _space, y, area.Width - 2 * _space, sizes[i]);
				y += sizes[i] + _space;
			}
		}
	}
}
