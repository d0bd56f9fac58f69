// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNode: a row of a tree list, its cell values, child nodes and state.
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNode
	{
		private readonly TreeListNodes _nodes;
		private readonly List<object> _values = new List<object>();
		private bool _expanded;
		private bool _visible = true;
		private int _stateImageIndex = -1;

		public TreeListNode(int id, TreeListNodes owner)
		{
			Id = id;
			Owner = owner;
			_nodes = new TreeListNodes(owner != null ? owner.TreeList : null, this);
			ImageIndex = -1;
		}

		public int Id { get; private set; }
		public object Tag { get; set; }
		/// <summary>
		/// Only stored. This stub paints state images alone, while DevExpress also draws ImageIndex
		/// and SelectImageIndex images from the tree list's SelectImageList.
		/// </summary>
		public int ImageIndex { get; set; }
		public int SelectImageIndex { get; set; } = -1;

		/// <summary>The collection that holds this node.</summary>
		public TreeListNodes Owner { get; internal set; }

		public TreeListNodes Nodes
		{
			get { return _nodes; }
		}

		public TreeList TreeList
		{
			get { return Owner != null ? Owner.TreeList : null; }
		}

		public TreeListNode ParentNode
		{
			get { return Owner != null ? Owner.ParentNode : null; }
		}

		public int Level
		{
			get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
		}

		/// <summary>
		/// Internal and only counts the child nodes here. In DevExpress, HasChildren is public and
		/// can be set, so a node with no children loaded yet can still show an expand button.
		/// </summary>
		internal bool HasChildren
		{
			get { return _nodes.Count > 0; }
		}

		public TreeListNode FirstNode
		{
			get { return _nodes.FirstNode; }
		}

		public TreeListNode LastNode
		{
			get { return _nodes.LastNode; }
		}

		internal TreeListNode NextNode
		{
			get
			{
				if (Owner == null)
					return null;
				int index = Owner.IndexOf(this);
				return index + 1 < Owner.Count ? Owner[index + 1] : null;
			}
		}

		internal TreeListNode PrevNode
		{
			get
			{
				if (Owner == null)
					return null;
				int index = Owner.IndexOf(this);
				return index > 0 ? Owner[index - 1] : null;
			}
		}

		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				if (_expanded == value)
					return;
				if (TreeList != null)
					TreeList.ChangeExpanded(this, value);
				else
					_expanded = value;
			}
		}

		internal void SetExpanded(bool value)
		{
			_expanded = value;
		}

		/// <summary>False hides the node and its children.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible == value)
					return;
				_visible = value;
				if (TreeList != null)
					TreeList.LayoutChanged();
			}
		}

		public int StateImageIndex
		{
			get { return _stateImageIndex; }
			set
			{
				_stateImageIndex = value;
				if (TreeList != null)
					TreeList.Invalidate();
			}
		}

		public bool Focused
		{
			get { return TreeList != null && TreeList.FocusedNode == this; }
		}

		public bool Selected
		{
			get { return TreeList != null && TreeList.Selection.Contains(this); }
			set
			{
				if (TreeList == null)
					return;
				if (value)
					TreeList.Selection.Add(this);
				else
					TreeList.Selection.Remove(this);
			}
		}

		public object this[object columnId]
		{
			get { return GetValue(columnId); }
			set { SetValue(columnId, value); }
		}

		public object GetValue(object columnId)
		{
			int index = GetIndex(columnId);
			return index >= 0 && index < _values.Count ? _values[index] : null;
		}

		public void SetValue(object columnId, object value)
		{
			int index = GetIndex(columnId);
			if (index < 0)
				return;
			while (_values.Count <= index)
				_values.Add(null);
			bool changed = !Equals(_values[index], value);
			_values[index] = value;
			if (TreeList == null)
				return;
			if (changed)
				TreeList.OnCellValueChanged(this, index, value);
			else
				TreeList.Invalidate();
		}

		/// <summary>The text the node shows in a column.</summary>
		public string GetDisplayText(object columnId)
		{
			TreeListColumn column = TreeList != null ? TreeList.GetColumn(columnId) : null;
			if (column != null)
				return TreeList.GetCellDisplayText(this, column);
			object value = GetValue(columnId);
			return value == null || value is DBNull ? string.Empty : Convert.ToString(value);
		}

		internal void LoadValues(object nodeData)
		{
			_values.Clear();
			object[] data = nodeData as object[];
			if (data != null)
				_values.AddRange(data);
			else if (nodeData != null)
				_values.Add(nodeData);
		}

		private int GetIndex(object columnId)
		{
			if (columnId is int)
				return (int)columnId;
			TreeListColumn column = columnId as TreeListColumn;
			if (column != null)
				return column.AbsoluteIndex;
			if (TreeList != null)
			{
				column = TreeList.GetColumn(columnId);
				return column != null ? column.AbsoluteIndex : -1;
			}
			return -1;
		}

		/// <summary>True when the node is this one's parent, grandparent and so on.</summary>
		internal bool HasAsParent(TreeListNode node)
		{
			for (TreeListNode parent = ParentNode; parent != null; parent = parent.ParentNode)
			{
				if (parent == node)
					return true;
			}
			return false;
		}
	}
}
