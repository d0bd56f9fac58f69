// Stand-in for DevExpress.XtraEditors.Controls.RadioGroupItemCollection: the choices of a RadioGroup.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
	public class RadioGroupItemCollection : Collection<RadioGroupItem>
	{
		/// <summary>Raised when choices are added or removed.</summary>
		public event EventHandler Changed;

		public void AddRange(RadioGroupItem[] items)
		{
			foreach (RadioGroupItem item in items)
				Items.Add(item);
			OnChanged();
		}

		protected override void InsertItem(int index, RadioGroupItem item)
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
