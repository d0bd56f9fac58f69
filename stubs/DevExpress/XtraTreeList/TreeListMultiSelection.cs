// Stand-in for DevExpress.XtraTreeList.TreeListMultiSelection: the selected nodes of a tree list.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeListMultiSelection : IEnumerable
	{
		private readonly TreeList _treeList;
		private readonly List<TreeListNode> _nodes = new List<TreeListNode>();

		internal TreeListMultiSelection(TreeList treeList)
		{
			_treeList = treeList;
		}

		public int Count
		{
			get { return _nodes.Count; }
		}

		public TreeListNode this[int index]
		{
			get { return _nodes[index]; }
		}

		public bool Contains(TreeListNode node)
		{
			return _nodes.Contains(node);
		}

		public void Add(TreeListNode node)
		{
			if (node == null || _nodes.Contains(node))
				return;
			_nodes.Add(node);
			_treeList.OnSelectionChanged();
		}

		public void Remove(TreeListNode node)
		{
			if (_nodes.Remove(node))
				_treeList.OnSelectionChanged();
		}

		public void Clear()
		{
			if (_nodes.Count == 0)
				return;
			_nodes.Clear();
			_treeList.OnSelectionChanged();
		}

		/// <summary>Makes the node the only selected one.</summary>
		internal void Set(TreeListNode node)
		{
			if (_nodes.Count == 1 && _nodes[0] == node)
				return;
			_nodes.Clear();
			if (node != null)
				_nodes.Add(node);
			_treeList.OnSelectionChanged();
		}

		/// <summary>Drops nodes that are no longer in the tree.</summary>
		internal void Purge()
		{
			if (_nodes.RemoveAll(delegate(TreeListNode node) { return node.TreeList != _treeList || !_treeList.IsInTree(node); }) > 0)
				_treeList.OnSelectionChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return _nodes.ToArray().GetEnumerator();
		}
	}
}
