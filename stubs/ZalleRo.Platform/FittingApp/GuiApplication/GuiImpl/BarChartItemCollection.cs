// Stand-in for the host application's list of the bars of a bar chart.
using System.Collections.ObjectModel;

namespace ZalleRo.FittingApp.GuiApplication.GuiImpl
{
	public class BarChartItemCollection : Collection<BarChartItem>
	{
		private readonly BarChart _owner;

		internal BarChartItemCollection(BarChart owner)
		{
			_owner = owner;
		}

		public void AddRange(BarChartItem[] items)
		{
			foreach (BarChartItem item in items) Add(item);
		}

		protected override void InsertItem(int index, BarChartItem item)
		{
			base.InsertItem(index, item);
			_owner.Invalidate();
		}

		protected override void SetItem(int index, BarChartItem item)
		{
			base.SetItem(index, item);
			_owner.Invalidate();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			_owner.Invalidate();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			_owner.Invalidate();
		}
	}
}
