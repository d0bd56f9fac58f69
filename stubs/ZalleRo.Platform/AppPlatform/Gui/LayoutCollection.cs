// Stand-in for the platform's list of child controls (the rows of a table, the columns of a row, the boxes of a multi check box): adding or removing one also adds it to or removes it from the owner's controls.
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class LayoutCollection<T> : Collection<T> where T : Control
	{
		private readonly Control _owner;

		internal LayoutCollection(Control owner)
		{
			_owner = owner;
		}

		public void AddRange(T[] items)
		{
			foreach (T item in items) Add(item);
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			if (!_owner.Controls.Contains(item)) _owner.Controls.Add(item);
			_owner.PerformLayout();
		}

		protected override void SetItem(int index, T item)
		{
			T old = this[index];
			base.SetItem(index, item);
			_owner.Controls.Remove(old);
			if (!_owner.Controls.Contains(item)) _owner.Controls.Add(item);
			_owner.PerformLayout();
		}

		protected override void RemoveItem(int index)
		{
			T item = this[index];
			base.RemoveItem(index);
			_owner.Controls.Remove(item);
			_owner.PerformLayout();
		}

		protected override void ClearItems()
		{
			foreach (T item in this) _owner.Controls.Remove(item);
			base.ClearItems();
			_owner.PerformLayout();
		}

		/// <summary>Splits length among the items: fixed pixels first, then percentages of what the pixels leave, the rest shared by the proportional ones.</summary>
		internal static int[] Split(int length, int[] kinds, int[] values, int[] minimums)
		{
			int n = kinds.Length;
			int[] sizes = new int[n];
			int used = 0, proportional = 0;
			for (int i = 0; i < n; i++)
			{
				if (kinds[i] != 2) continue;
				sizes[i] = System.Math.Max(values[i], minimums[i]);
				used += sizes[i];
			}
			int free = System.Math.Max(0, length - used);
			for (int i = 0; i < n; i++)
			{
				if (kinds[i] == 2) continue;
				if (kinds[i] != 1) { proportional++; continue; }
				sizes[i] = System.Math.Max(free * values[i] / 100, minimums[i]);
				used += sizes[i];
			}
			if (proportional > 0)
			{
				int rest = System.Math.Max(0, length - used);
				int each = rest / proportional, left = rest - each * proportional;
				for (int i = 0; i < n; i++)
				{
					if (kinds[i] != 0 && kinds[i] != 3) continue;
					if (kinds[i] == 0)
					{
						sizes[i] = each + (left-- > 0 ? 1 : 0);
						if (sizes[i] < minimums[i]) sizes[i] = minimums[i];
					}
				}
			}
			return sizes;
		}
	}
}
