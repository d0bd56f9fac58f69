// Stand-in for the platform's table column: a panel in a row, sized by pixels, percent or the remaining space, whose Space pads its content;
// a single control in it fills it inside that padding; several keep their designer places.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ColumnControl : Panel
	{
		public enum WidthMeasurement
		{
			Proportional = 0,
			Percent = 1,
			PixelForced = 2,
			PixelPreferred = 3,
		}

		private WidthMeasurement _widthType = WidthMeasurement.Proportional;
		private int _widthPixel;
		private int _widthPercent;

		public WidthMeasurement WidthType
		{
			get { return _widthType; }
			set { _widthType = value; RelayoutRow(); }
		}

		/// <summary>WidthType as a number: 0 proportional, 1 percent, 2 pixel.</summary>
		public long WidthTypInt
		{
			get { return (long)_widthType; }
			set { WidthType = (WidthMeasurement)value; }
		}

		public int WidthPixel
		{
			get { return _widthPixel; }
			set { _widthPixel = value; RelayoutRow(); }
		}

		public int WidthPercent
		{
			get { return _widthPercent; }
			set { _widthPercent = value; RelayoutRow(); }
		}

		/// <summary>Space between the column's edge and its content, in pixels.</summary>
		public int Space
		{
			get { return Padding.Left; }
			set { Padding = new Padding(value); }
		}

		private void RelayoutRow()
		{
			if (Parent != null) Parent.PerformLayout();
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged(e);
			RelayoutRow();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (Controls.Count == 1)
			{
				System.Drawing.Rectangle area = DisplayRectangle;
				Controls[0].SetBounds(area.Left + Padding.Left, area.Top + Padding.Top,
					area.Width - Padding.Horizontal, area.Height - Padding.Vertical);
			}
		}
	}
}
