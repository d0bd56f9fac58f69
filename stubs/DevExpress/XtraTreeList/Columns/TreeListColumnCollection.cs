// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumnCollection: the columns of a tree list, by position, name or field name.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
		private readonly TreeList _treeList;

		internal TreeListColumnCollection(TreeList treeList)
		{
			_treeList = treeList;
		}

		/// <summary>The column with this field name (or else this name), or null.</summary>
		public TreeListColumn this[string fieldName]
		{
			get
			{
				foreach (TreeListColumn column in this)
				{
					if (column.FieldName == fieldName)
						return column;
				}
				foreach (TreeListColumn column in this)
				{
					if (column.Name == fieldName)
						return column;
				}
				return null;
			}
		}

		internal int VisibleCount
		{
			get
			{
				int count = 0;
				foreach (TreeListColumn column in this)
				{
					if (column.Visible)
						count++;
				}
				return count;
			}
		}

		public void AddRange(TreeListColumn[] columns)
		{
			foreach (TreeListColumn column in columns)
			{
				if (column != null)
					Add(column);
			}
		}

		/// <summary>Adds a new visible column.</summary>
		public TreeListColumn Add()
		{
			TreeListColumn column = new TreeListColumn();
			Add(column);
			return column;
		}

		/// <summary>The shown columns, in their visible order.</summary>
		internal List<TreeListColumn> GetVisibleColumns()
		{
			List<TreeListColumn> visible = new List<TreeListColumn>();
			foreach (TreeListColumn column in this)
			{
				if (column.Visible)
					visible.Add(column);
			}
			visible.Sort(delegate(TreeListColumn a, TreeListColumn b)
			{
				int result = a.VisibleIndex.CompareTo(b.VisibleIndex);
				return result != 0 ? result : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex);
			});
			return visible;
		}

		protected override void InsertItem(int index, TreeListColumn item)
		{
			// This stub shows a column whose VisibleIndex was never set after the visible ones,
			// while in DevExpress a newly added column stays hidden until its VisibleIndex or
			// Visible is set.
			if (item.VisibleIndexUnset)
				item.VisibleIndex = VisibleCount;
			base.InsertItem(index, item);
			Reindex();
		}

		protected override void RemoveItem(int index)
		{
			this[index].TreeList = null;
			base.RemoveItem(index);
			Reindex();
		}

		protected override void ClearItems()
		{
			foreach (TreeListColumn column in this)
				column.TreeList = null;
			base.ClearItems();
			Reindex();
		}

		private void Reindex()
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].AbsoluteIndex = i;
				this[i].TreeList = _treeList;
			}
			_treeList.OnColumnsChanged();
		}
	}
}
