// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNodes: the child nodes of a node, or the root nodes of a tree list.
using System.Collections;
using System;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNodes : IEnumerable
	{
		private readonly List<TreeListNode> _nodes = new List<TreeListNode>();

		public TreeListNodes(TreeList treeList, TreeListNode parentNode)
		{
			TreeList = treeList;
			ParentNode = parentNode;
		}

		public TreeList TreeList { get; private set; }
		public TreeListNode ParentNode { get; private set; }

		public int Count
		{
			get { return _nodes.Count; }
		}

		public TreeListNode this[int index]
		{
			get { return _nodes[index]; }
		}

		public TreeListNode FirstNode
		{
			get { return _nodes.Count > 0 ? _nodes[0] : null; }
		}

		public TreeListNode LastNode
		{
			get { return _nodes.Count > 0 ? _nodes[_nodes.Count - 1] : null; }
		}

		/// <summary>Adds a node with these cell values (an object[] or a single value).</summary>
		public TreeListNode Add(object nodeData)
		{
			if (TreeList != null)
				return TreeList.AppendNode(nodeData, ParentNode);
			TreeListNode node = new TreeListNode(_nodes.Count, this);
			node.LoadValues(nodeData);
			_nodes.Add(node);
			return node;
		}

		public int IndexOf(TreeListNode node)
		{
			return _nodes.IndexOf(node);
		}

		public bool Contains(TreeListNode node)
		{
			return _nodes.Contains(node);
		}

		public void Remove(TreeListNode node)
		{
			if (TreeList != null)
				TreeList.DeleteNode(node);
			else
				_nodes.Remove(node);
		}

		public void Clear()
		{
			if (TreeList != null && ParentNode == null)
				TreeList.ClearNodesCore();
			else if (TreeList != null)
				TreeList.ClearChildren(this);
			else
				_nodes.Clear();
		}

		internal void AddCore(TreeListNode node)
		{
			_nodes.Add(node);
		}

		internal void RemoveCore(TreeListNode node)
		{
			_nodes.Remove(node);
		}

		internal void ClearCore()
		{
			_nodes.Clear();
		}

		internal void Sort(Comparison<TreeListNode> comparison)
		{
			List<TreeListNode> sorted = new List<TreeListNode>(_nodes);
			// A stable sort: equal nodes keep their order.
			for (int i = 1; i < sorted.Count; i++)
			{
				TreeListNode current = sorted[i];
				int j = i - 1;
				while (j >= 0 && comparison(sorted[j], current) > 0)
				{
					sorted[j + 1] = sorted[j];
					j--;
				}
				sorted[j + 1] = current;
			}
			_nodes.Clear();
			_nodes.AddRange(sorted);
		}

		public IEnumerator GetEnumerator()
		{
			return _nodes.ToArray().GetEnumerator();
		}
	}
}
