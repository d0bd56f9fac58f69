// Stand-in for DevExpress.XtraEditors.Controls.ComboBoxItemCollection: the items of a combo box editor.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
	public class ComboBoxItemCollection : Collection<object>
	{
		/// <summary>Raised when items are added or removed.</summary>
		public event EventHandler Changed;

		public new int Add(object item)
		{
			base.Add(item);
			return Count - 1;
		}

		public void AddRange(object[] items)
		{
			foreach (object item in items)
				Items.Add(item);
			OnChanged();
		}

		protected override void InsertItem(int index, object item)
		{
			base.InsertItem(index, item);
			OnChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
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
