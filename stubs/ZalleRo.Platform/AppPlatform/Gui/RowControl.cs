// Stand-in for the platform's table row: a panel that lines its columns up from left to right, sized by pixels, percent or the remaining space.
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class RowControl : Panel
	{
		public enum HeightMeasurement
		{
			Proportional = 0,
			Percent = 1,
			Pixel = 2,
			Fixed = 2,
		}

		private readonly LayoutCollection<ColumnControl> _columns;
		private HeightMeasurement _heightType = HeightMeasurement.Proportional;
		private int _heightPixel;
		private int _heightPercent;
		private int _space;

		public RowControl()
		{
			_columns = new LayoutCollection<ColumnControl>(this);
		}

		public LayoutCollection<ColumnControl> Columns
		{
			get { return _columns; }
		}

		public HeightMeasurement HeightType
		{
			get { return _heightType; }
			set { _heightType = value; RelayoutTable(); }
		}

		/// <summary>HeightType as a number: 0 proportional, 1 percent, 2 pixel.</summary>
		public long HeightTypeInt
		{
			get { return (long)_heightType; }
			set { HeightType = (HeightMeasurement)value; }
		}

		public int HeightPixel
		{
			get { return _heightPixel; }
			set { _heightPixel = value; RelayoutTable(); }
		}

		public int HeightPercent
		{
			get { return _heightPercent; }
			set { _heightPercent = value; RelayoutTable(); }
		}

		/// <summary>Space around and between the columns, in pixels.</summary>
		public int Space
		{
			get { return _space; }
			set { _space = value; PerformLayout(); }
		}

		private void RelayoutTable()
		{
			if (Parent != null) Parent.PerformLayout();
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged(e);
			RelayoutTable();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			List<ColumnControl> visible = new List<ColumnControl>();
			foreach (ColumnControl column in _columns)
			{
				if (column.Visible || !Visible) visible.Add(column);
			}
			if (visible.Count == 0) return;
			System.Drawing.Rectangle area = DisplayRectangle;
			int length = area.Width - _space * (visible.Count + 1);
			int[] kinds = new int[visible.Count], values = new int[visible.Count], minimums = new int[visible.Count];
			for (int i = 0; i < visible.Count; i++)
			{
				ColumnControl.WidthMeasurement type = visible[i].WidthType;
				kinds[i] = type == ColumnControl.WidthMeasurement.PixelForced ? 2 : type == ColumnControl.WidthMeasurement.Proportional ? 0 : 1;
				values[i] = kinds[i] == 2 ? visible[i].WidthPixel : visible[i].WidthPercent;
				minimums[i] = type == ColumnControl.WidthMeasurement.PixelPreferred ? System.Math.Max(visible[i].MinimumSize.Width, visible[i].WidthPixel) : visible[i].MinimumSize.Width;
			}
			int[] sizes = LayoutCollection<ColumnControl>.Split(length, kinds, values, minimums);
			int x = area.Left + _space;
			for (int i = 0; i < visible.Count; i++)
			{
				visible[i].SetBounds(x, area.Top + _space, sizes[i], area.Height - 2 * _space);
				x += sizes[i] + _space;
			}
		}
	}
}
