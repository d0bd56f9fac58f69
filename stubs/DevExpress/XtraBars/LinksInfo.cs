// Stand-in for DevExpress.XtraBars.LinksInfo: the entries of a bar, sub menu or popup menu, in order.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
	public class LinksInfo : Collection<LinkPersistInfo>
	{
		/// <summary>Raised when the entries change, so that the owner rebuilds its menu.</summary>
		public event EventHandler Changed;

		public void AddRange(LinkPersistInfo[] links)
		{
			foreach (LinkPersistInfo link in links)
			{
				if (link != null)
					Items.Add(link);
			}
			OnChanged();
		}

		protected override void InsertItem(int index, LinkPersistInfo item)
		{
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			OnChanged();
		}

		protected override void SetItem(int index, LinkPersistInfo item)
		{
			base.SetItem(index, item);
			OnChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
