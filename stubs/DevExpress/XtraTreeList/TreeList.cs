// Stand-in for DevExpress.XtraTreeList.TreeList: a tree of nodes shown in columns, drawn on a WinForms control, with focus,
// selection, expanding, sorting, filtering, cell editors and the events of these.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
	public class TreeList : Control, ISupportInitialize
	{
		#region Fields

		private const int ButtonSize = 9;
		private const int SplitterWidth = 4;

		private readonly TreeListColumnCollection _columns;
		private readonly TreeListNodes _nodes;
		private readonly TreeListMultiSelection _selection;
		private readonly TreeListOptionsBehavior _optionsBehavior = new TreeListOptionsBehavior();
		private readonly TreeListOptionsView _optionsView = new TreeListOptionsView();
		private readonly TreeListOptionsSelection _optionsSelection = new TreeListOptionsSelection();
		private readonly TreeListAppearanceCollection _appearance = new TreeListAppearanceCollection();
		private readonly StyleFormatConditionCollection _formatConditions = new StyleFormatConditionCollection();
		private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
		private readonly RepositoryItemTextEdit _defaultEdit = new RepositoryItemTextEdit();
		private readonly VScrollBar _vScroll = new VScrollBar();
		private readonly HScrollBar _hScroll = new HScrollBar();
		private readonly List<TreeListNode> _rows = new List<TreeListNode>();
		private bool _rowsDirty = true;
		private bool _scrollBarsDirty = true;
		private TreeListNode _focusedNode;
		private TreeListColumn _focusedColumn;
		private int _topVisibleNodeIndex;
		private int _hOffset;
		private int _nextId;
		private int _lockCount;
		private int _sortLock;
		private bool _sortPending;
		private int _rowHeight = -1;
		private int _indicatorWidth = -1;
		private BorderStyles _borderStyle;
		private BaseEdit _activeEditor;
		private TreeListNode _editNode;
		private TreeListColumn _editColumn;
		private TreeListColumn _resizeColumn;
		private int _resizeStartX;
		private int _resizeStartWidth;

		#endregion

		#region Events

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public event BeforeFocusNodeEventHandler BeforeFocusNode;
		public event BeforeExpandEventHandler BeforeExpand;
		public event BeforeCollapseEventHandler BeforeCollapse;
		public event CellValueChangedEventHandler CellValueChanged;
		public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
		public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
		public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;
		public event FilterNodeEventHandler FilterNode;
		public event CompareNodeValuesEventHandler CompareNodeValues;
		public event GetStateImageEventHandler GetStateImage;
		public event GetPreviewTextEventHandler GetPreviewText;
		public event TreeListMenuEventHandler ShowTreeListMenu;
		public event ColumnChangedEventHandler ColumnWidthChanged;
		public event EventHandler TopVisibleNodeIndexChanged;
		public event EventHandler SelectionChanged;
		public event EventHandler EndSorting;
		public event CancelEventHandler ShowingEditor;
		public event EventHandler ShownEditor;

		#endregion

		public TreeList()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
			_columns = new TreeListColumnCollection(this);
			_nodes = new TreeListNodes(this, null);
			_selection = new TreeListMultiSelection(this);
			BackColor = SystemColors.Window;
			TreeLevelWidth = 18;
			HorzScrollVisibility = ScrollVisibility.Auto;
			VertScrollVisibility = ScrollVisibility.Auto;
			TreeLineStyle = LineStyle.Percent50;
			PreviewLineCount = 1;
			RootValue = 0;
			_vScroll.Dock = DockStyle.Right;
			_vScroll.Visible = false;
			_vScroll.Scroll += delegate { TopVisibleNodeIndex = _vScroll.Value; };
			_hScroll.Dock = DockStyle.Bottom;
			_hScroll.Visible = false;
			_hScroll.Scroll += delegate { _hOffset = _hScroll.Value; CloseEditor(); Invalidate(); };
			Controls.Add(_vScroll);
			Controls.Add(_hScroll);
			Size = new Size(200, 150);
		}

		#region Properties

		public TreeListColumnCollection Columns
		{
			get { return _columns; }
		}

		public TreeListNodes Nodes
		{
			get { return _nodes; }
		}

		public TreeListMultiSelection Selection
		{
			get { return _selection; }
		}

		public TreeListOptionsBehavior OptionsBehavior
		{
			get { return _optionsBehavior; }
		}

		public TreeListOptionsView OptionsView
		{
			get { return _optionsView; }
		}

		public TreeListOptionsSelection OptionsSelection
		{
			get { return _optionsSelection; }
		}

		public TreeListAppearanceCollection Appearance
		{
			get { return _appearance; }
		}

		public StyleFormatConditionCollection FormatConditions
		{
			get { return _formatConditions; }
		}

		public RepositoryItemCollection RepositoryItems
		{
			get { return _repositoryItems; }
		}

		public TreeListNodesIterator NodesIterator
		{
			get { return new TreeListNodesIterator(this); }
		}

		/// <summary>The images of the nodes' state images: an ImageList or an ImageCollection.</summary>
		public object StateImageList { get; set; }

		public LineStyle TreeLineStyle { get; set; }
		public ScrollVisibility HorzScrollVisibility { get; set; }
		public ScrollVisibility VertScrollVisibility { get; set; }
		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public int TreeLevelWidth { get; set; }
		public int ColumnPanelRowHeight { get; set; }
		public string PreviewFieldName { get; set; }
		public int PreviewLineCount { get; set; }
		public string KeyFieldName { get; set; }
		public string ParentFieldName { get; set; }
		public string ImageIndexFieldName { get; set; }
		public string DataMember { get; set; }
		public object RootValue { get; set; }
		public int CustomizationRowCount { get; set; }
		public Rectangle CustomizationFormBounds { get; set; }
		public bool BestFitVisibleOnly { get; set; }
		public int DragExpandDelay { get; set; }

		public BorderStyles BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; Invalidate(); }
		}

		public int RowHeight
		{
			get
			{
				if (_rowHeight > 0)
					return _rowHeight;
				Size imageSize = GetStateImageSize();
				return Math.Max(Font.Height + 4, imageSize.Height + 2);
			}
			set { _rowHeight = value; LayoutChanged(); }
		}

		public int IndicatorWidth
		{
			get { return _indicatorWidth > 0 ? _indicatorWidth : 12; }
			set { _indicatorWidth = value; Invalidate(); }
		}

		public TreeListNode FocusedNode
		{
			get { return _focusedNode; }
			set { SetFocusedNode(value); }
		}

		public TreeListColumn FocusedColumn
		{
			get { return _focusedColumn; }
			set
			{
				if (_focusedColumn == value)
					return;
				CloseEditor();
				_focusedColumn = value;
				Invalidate();
			}
		}

		/// <summary>The index of the first shown row among the visible rows.</summary>
		public int TopVisibleNodeIndex
		{
			get { return _topVisibleNodeIndex; }
			set
			{
				int max = Math.Max(0, VisibleRows.Count - VisibleRowCapacity);
				int index = Math.Max(0, Math.Min(value, max));
				if (index == _topVisibleNodeIndex)
					return;
				CloseEditor();
				_topVisibleNodeIndex = index;
				UpdateScrollBars();
				Invalidate();
				if (TopVisibleNodeIndexChanged != null)
					TopVisibleNodeIndexChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>The number of rows that can be shown (expanded parents, not filtered out).</summary>
		public int VisibleNodesCount
		{
			get { return VisibleRows.Count; }
		}

		public int AllNodesCount
		{
			get { return CountNodes(_nodes); }
		}

		/// <summary>The cell editor shown now, or null.</summary>
		public BaseEdit ActiveEditor
		{
			get { return _activeEditor; }
		}

		/// <summary>The painting information: hit tests of the drawn tree.</summary>
		public TreeListViewInfo ViewInfo
		{
			get { return new TreeListViewInfo(this); }
		}

		#endregion

		#region Nodes

		public TreeListNode AppendNode(object nodeData, int parentNodeId)
		{
			return AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));
		}

		/// <summary>Adds a node under the node with parentNodeId (-1: at the root) with its image, selected image and state image (-1: none).</summary>
		public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex)
		{
			TreeListNode node = AppendNode(nodeData, parentNodeId);
			node.ImageIndex = imageIndex;
			node.SelectImageIndex = selectImageIndex;
			node.StateImageIndex = stateImageIndex;
			return node;
		}

		/// <summary>Adds a node with these cell values (an object[] in column order) under the parent (null: at the root).</summary>
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			TreeListNodes owner = parentNode != null ? parentNode.Nodes : _nodes;
			TreeListNode node = new TreeListNode(_nextId++, owner);
			node.LoadValues(nodeData);
			owner.AddCore(node);
			LayoutChanged();
			SortIfNeeded();
			if (_focusedNode == null && _lockCount == 0 && owner == _nodes)
				SetFocusedNode(node);
			return node;
		}

		public void DeleteNode(TreeListNode node)
		{
			if (node == null || node.Owner == null)
				return;
			if (_activeEditor != null && (_editNode == node || _editNode.HasAsParent(node)))
				CancelEditor();
			bool focusLost = _focusedNode != null && (_focusedNode == node || _focusedNode.HasAsParent(node));
			TreeListNode next = focusLost ? (node.NextNode ?? node.PrevNode ?? node.ParentNode) : null;
			node.Owner.RemoveCore(node);
			LayoutChanged();
			_selection.Purge();
			if (focusLost)
				SetFocusedNodeCore(next, false);
		}

		/// <summary>Removes all nodes.</summary>
		public void ClearNodes()
		{
			_nodes.Clear();
		}

		internal void ClearNodesCore()
		{
			CancelEditor();
			_nodes.ClearCore();
			_nextId = 0;
			_topVisibleNodeIndex = 0;
			LayoutChanged();
			_selection.Clear();
			SetFocusedNodeCore(null, false);
		}

		internal void ClearChildren(TreeListNodes nodes)
		{
			CancelEditor();
			nodes.ClearCore();
			LayoutChanged();
			_selection.Purge();
			if (_focusedNode != null && !IsInTree(_focusedNode))
				SetFocusedNodeCore(nodes.ParentNode, false);
		}

		private TreeListNode FindNodeByID(int id)
		{
			return FindNode(_nodes, delegate(TreeListNode node) { return node.Id == id; });
		}

		/// <summary>The first node in the tree for which the predicate holds.</summary>
		private static TreeListNode FindNode(TreeListNodes nodes, Predicate<TreeListNode> match)
		{
			foreach (TreeListNode node in nodes)
			{
				if (match(node))
					return node;
				TreeListNode found = FindNode(node.Nodes, match);
				if (found != null)
					return found;
			}
			return null;
		}

		internal bool IsInTree(TreeListNode node)
		{
			for (TreeListNode current = node; current != null; current = current.ParentNode)
			{
				if (current.Owner == null || !current.Owner.Contains(current))
					return false;
				if (current.ParentNode == null)
					return current.Owner == _nodes;
			}
			return false;
		}

		public void ExpandAll()
		{
			SetExpandedAll(_nodes, true);
		}

		public void CollapseAll()
		{
			SetExpandedAll(_nodes, false);
		}

		private void SetExpandedAll(TreeListNodes nodes, bool expanded)
		{
			foreach (TreeListNode node in nodes)
			{
				if (node.HasChildren)
					node.Expanded = expanded;
				SetExpandedAll(node.Nodes, expanded);
			}
		}

		internal void ChangeExpanded(TreeListNode node, bool expanded)
		{
			if (expanded)
			{
				BeforeExpandEventArgs e = new BeforeExpandEventArgs(node, true);
				if (BeforeExpand != null)
					BeforeExpand(this, e);
				if (!e.CanExpand)
					return;
			}
			else
			{
				BeforeCollapseEventArgs e = new BeforeCollapseEventArgs(node, true);
				if (BeforeCollapse != null)
					BeforeCollapse(this, e);
				if (!e.CanCollapse)
					return;
			}
			CloseEditor();
			node.SetExpanded(expanded);
			LayoutChanged();
			if (!expanded && _focusedNode != null && _focusedNode.HasAsParent(node))
				SetFocusedNode(node);
		}

		/// <summary>Shows or hides each node as the FilterNode handlers decide.</summary>
		public void FilterNodes()
		{
			if (FilterNode != null)
				FilterNodesCore(_nodes);
			LayoutChanged();
		}

		private void FilterNodesCore(TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				FilterNodeEventArgs e = new FilterNodeEventArgs(node);
				// The args are dropped after the call, so their Handled flag does nothing here and
				// a handler must set the node's Visible itself. DevExpress applies the handler's
				// choice when Handled is set and otherwise filters the node by its own rules.
				FilterNode(this, e);
				FilterNodesCore(node.Nodes);
			}
		}

		private TreeListNode GetNodeByVisibleIndex(int index)
		{
			List<TreeListNode> rows = VisibleRows;
			return index >= 0 && index < rows.Count ? rows[index] : null;
		}

		private int GetVisibleIndexByNode(TreeListNode node)
		{
			return VisibleRows.IndexOf(node);
		}

		/// <summary>Expands the parents of the node and scrolls it into view.</summary>
		private void MakeNodeVisible(TreeListNode node)
		{
			if (node == null)
				return;
			for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
				parent.Expanded = true;
			int index = GetVisibleIndexByNode(node);
			if (index < 0)
				return;
			if (index < _topVisibleNodeIndex)
				TopVisibleNodeIndex = index;
			else if (index >= _topVisibleNodeIndex + VisibleRowCapacity)
				TopVisibleNodeIndex = index - VisibleRowCapacity + 1;
		}

		private static int CountNodes(TreeListNodes nodes)
		{
			int count = nodes.Count;
			foreach (TreeListNode node in nodes)
				count += CountNodes(node.Nodes);
			return count;
		}

		internal TreeListColumn GetColumn(object columnId)
		{
			TreeListColumn column = columnId as TreeListColumn;
			if (column != null)
				return column;
			if (columnId is int)
			{
				int index = (int)columnId;
				return index >= 0 && index < _columns.Count ? _columns[index] : null;
			}
			string name = columnId as string;
			return name != null ? _columns[name] : null;
		}

		#endregion

		#region Focus and selection

		public void SetFocusedNode(TreeListNode node)
		{
			SetFocusedNodeCore(node, true);
		}

		private void SetFocusedNodeCore(TreeListNode node, bool ask)
		{
			if (node == _focusedNode)
				return;
			if (ask && node != null)
			{
				BeforeFocusNodeEventArgs before = new BeforeFocusNodeEventArgs(node, _focusedNode, true);
				if (BeforeFocusNode != null)
					BeforeFocusNode(this, before);
				if (!before.CanFocus)
					return;
			}
			CloseEditor();
			TreeListNode old = _focusedNode;
			_focusedNode = node;
			if (!_optionsSelection.MultiSelect)
				_selection.Set(node);
			if (node != null)
				MakeNodeVisible(node);
			Invalidate();
			if (FocusedNodeChanged != null)
				FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(node, old));
		}

		public void MoveNext()
		{
			MoveBy(1);
		}

		public void MovePrev()
		{
			MoveBy(-1);
		}

		/// <summary>
		/// Private in this stub. In DevExpress, MoveFirst and MoveLast are public methods of
		/// TreeList.
		/// </summary>
		private void MoveFirst()
		{
			SetFocusedNode(GetNodeByVisibleIndex(0));
		}

		private void MoveLast()
		{
			SetFocusedNode(GetNodeByVisibleIndex(VisibleRows.Count - 1));
		}

		private void MoveBy(int delta)
		{
			List<TreeListNode> rows = VisibleRows;
			if (rows.Count == 0)
				return;
			int index = _focusedNode != null ? rows.IndexOf(_focusedNode) : -1;
			index = Math.Max(0, Math.Min(rows.Count - 1, index < 0 ? 0 : index + delta));
			SetFocusedNode(rows[index]);
		}

		internal void OnSelectionChanged()
		{
			Invalidate();
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Sorting

		public void BeginSort()
		{
			_sortLock++;
		}

		public void EndSort()
		{
			if (_sortLock > 0)
				_sortLock--;
			if (_sortLock == 0 && _sortPending)
				DoSort();
		}

		internal void OnColumnSortChanged(TreeListColumn column)
		{
			_sortPending = true;
			if (_sortLock == 0)
				DoSort();
		}

		private void SortIfNeeded()
		{
			if (GetSortColumns().Count > 0)
			{
				_sortPending = true;
				if (_sortLock == 0 && _lockCount == 0)
					DoSort();
			}
		}

		private List<TreeListColumn> GetSortColumns()
		{
			List<TreeListColumn> sortColumns = new List<TreeListColumn>();
			foreach (TreeListColumn column in _columns)
			{
				if (column.SortOrder != SortOrder.None)
					sortColumns.Add(column);
			}
			return sortColumns;
		}

		private void DoSort()
		{
			_sortPending = false;
			List<TreeListColumn> sortColumns = GetSortColumns();
			if (sortColumns.Count > 0)
			{
				SortNodes(_nodes, sortColumns);
				LayoutChanged();
			}
			if (EndSorting != null)
				EndSorting(this, EventArgs.Empty);
		}

		private void SortNodes(TreeListNodes nodes, List<TreeListColumn> sortColumns)
		{
			nodes.Sort(delegate(TreeListNode a, TreeListNode b)
			{
				foreach (TreeListColumn column in sortColumns)
				{
					int result = CompareValues(a, b, column);
					if (result != 0)
						return column.SortOrder == SortOrder.Descending ? -result : result;
				}
				return 0;
			});
			foreach (TreeListNode node in nodes)
				SortNodes(node.Nodes, sortColumns);
		}

		private int CompareValues(TreeListNode a, TreeListNode b, TreeListColumn column)
		{
			object value1 = a.GetValue(column);
			object value2 = b.GetValue(column);
			int result;
			if (value1 == null || value2 == null)
				result = value1 == null ? (value2 == null ? 0 : -1) : 1;
			else if (value1 is IComparable && value1.GetType() == value2.GetType())
				result = ((IComparable)value1).CompareTo(value2);
			else
				result = string.Compare(a.GetDisplayText(column), b.GetDisplayText(column), StringComparison.CurrentCulture);
			if (CompareNodeValues != null)
			{
				CompareNodeValuesEventArgs e = new CompareNodeValuesEventArgs(a, b, value1, value2, column, column.SortOrder);
				e.Result = result;
				CompareNodeValues(this, e);
				result = e.Result;
			}
			return result;
		}

		#endregion

		#region Update and initialisation

		public void BeginUnboundLoad()
		{
			BeginUpdate();
		}

		public void EndUnboundLoad()
		{
			EndUpdate();
		}

		public void BeginUpdate()
		{
			_lockCount++;
		}

		public void EndUpdate()
		{
			if (_lockCount > 0)
				_lockCount--;
			if (_lockCount == 0)
			{
				if (_sortPending && _sortLock == 0)
					DoSort();
				LayoutChanged();
				// As after a load, the first row gets the focus when no row has it.
				if (_focusedNode == null && VisibleRows.Count > 0)
					SetFocusedNodeCore(VisibleRows[0], false);
			}
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}

		/// <summary>Redraws the tree from its nodes.</summary>
		public void RefreshDataSource()
		{
			// Only marks the rows for layout and redraws. DevExpress reloads the nodes from the
			// bound data source, but this stub has no data binding: KeyFieldName, ParentFieldName,
			// ImageIndexFieldName and DataMember are only stored.
			LayoutChanged();
		}

		public void InvalidateCell(TreeListNode node, TreeListColumn column)
		{
			Rectangle bounds = GetCellBounds(node, column);
			if (bounds.IsEmpty)
				Invalidate();
			else
				Invalidate(bounds);
		}

		public void InvalidateNodes()
		{
			Invalidate();
		}

		internal void BestFitColumn(TreeListColumn column)
		{
			int width = TextRenderer.MeasureText(column.Caption, HeaderFont).Width + 12;
			// Always measures only the rows that can be shown now, whatever BestFitVisibleOnly
			// says. DevExpress measures every node unless BestFitVisibleOnly is set.
			foreach (TreeListNode node in VisibleRows)
				width = Math.Max(width, TextRenderer.MeasureText(node.GetDisplayText(column), Font).Width + 8 + (IsFirstColumn(column) ? GetTextIndent(node) : 0));
			column.Width = width;
		}

		internal void LayoutChanged()
		{
			_rowsDirty = true;
			_scrollBarsDirty = true;
			if (_lockCount > 0)
				return;
			Invalidate();
		}

		internal void OnColumnsChanged()
		{
			LayoutChanged();
		}

		internal void OnColumnWidthChanged(TreeListColumn column)
		{
			LayoutChanged();
			if (ColumnWidthChanged != null)
				ColumnWidthChanged(this, new ColumnChangedEventArgs(column));
		}

		internal void OnCellValueChanged(TreeListNode node, int columnIndex, object value)
		{
			Invalidate();
			TreeListColumn column = columnIndex < _columns.Count ? _columns[columnIndex] : null;
			if (CellValueChanged != null && column != null)
				CellValueChanged(this, new CellValueChangedEventArgs(node, column, value));
		}

		#endregion

		#region Layout

		private List<TreeListNode> VisibleRows
		{
			get
			{
				if (_rowsDirty)
				{
					_rows.Clear();
					AddVisibleRows(_nodes);
					_rowsDirty = false;
				}
				return _rows;
			}
		}

		private void AddVisibleRows(TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				if (!node.Visible)
					continue;
				_rows.Add(node);
				if (node.Expanded)
					AddVisibleRows(node.Nodes);
			}
		}

		private Font HeaderFont
		{
			get { return _appearance.HeaderPanel.GetFont(Font); }
		}

		private int HeaderHeight
		{
			get
			{
				if (!_optionsView.ShowColumns)
					return 0;
				return ColumnPanelRowHeight > 0 ? ColumnPanelRowHeight : HeaderFont.Height + 8;
			}
		}

		private int PreviewHeight
		{
			get { return _optionsView.ShowPreview ? Math.Max(1, PreviewLineCount) * _appearance.Preview.GetFont(Font).Height + 2 : 0; }
		}

		private int RowPitch
		{
			get { return RowHeight + PreviewHeight; }
		}

		private int BorderWidth
		{
			get { return _borderStyle == BorderStyles.NoBorder ? 0 : 1; }
		}

		private int IndicatorLeft
		{
			get { return BorderWidth; }
		}

		private int DataLeft
		{
			get { return BorderWidth + (_optionsView.ShowIndicator ? IndicatorWidth : 0); }
		}

		private int DataTop
		{
			get { return BorderWidth + HeaderHeight; }
		}

		private int DataRight
		{
			get { return ClientSize.Width - BorderWidth - (_vScroll.Visible ? _vScroll.Width : 0); }
		}

		private int DataBottom
		{
			get { return ClientSize.Height - BorderWidth - (_hScroll.Visible ? _hScroll.Height : 0); }
		}

		private int VisibleRowCapacity
		{
			get { return Math.Max(1, (DataBottom - DataTop) / Math.Max(1, RowPitch)); }
		}

		/// <summary>The shown columns with their left edge and width, in client coordinates.</summary>
		private List<KeyValuePair<TreeListColumn, Rectangle>> GetColumnLayout()
		{
			List<KeyValuePair<TreeListColumn, Rectangle>> layout = new List<KeyValuePair<TreeListColumn, Rectangle>>();
			List<TreeListColumn> visible = _columns.GetVisibleColumns();
			int available = Math.Max(0, DataRight - DataLeft);
			int total = 0;
			foreach (TreeListColumn column in visible)
				total += column.Width;
			int x = DataLeft - (_optionsView.AutoWidth ? 0 : _hOffset);
			int used = 0;
			for (int i = 0; i < visible.Count; i++)
			{
				int width = visible[i].Width;
				if (_optionsView.AutoWidth && total > 0)
					width = i == visible.Count - 1 ? available - used : visible[i].Width * available / total;
				layout.Add(new KeyValuePair<TreeListColumn, Rectangle>(visible[i], new Rectangle(x, 0, width, 0)));
				x += width;
				used += width;
			}
			return layout;
		}

		private bool IsFirstColumn(TreeListColumn column)
		{
			List<TreeListColumn> visible = _columns.GetVisibleColumns();
			return visible.Count > 0 && visible[0] == column;
		}

		private int GetTextIndent(TreeListNode node)
		{
			int indent = (node.Level + (_optionsView.ShowRoot ? 1 : 0)) * TreeLevelWidth;
			Size imageSize = GetStateImageSize();
			if (GetStateImageIndex(node) >= 0 && imageSize.Width > 0)
				indent += imageSize.Width + 2;
			return indent + 2;
		}

		private Rectangle GetRowBounds(int visibleIndex)
		{
			int top = DataTop + (visibleIndex - _topVisibleNodeIndex) * RowPitch;
			return new Rectangle(DataLeft, top, Math.Max(0, DataRight - DataLeft), RowHeight);
		}

		private Rectangle GetCellBounds(TreeListNode node, TreeListColumn column)
		{
			int index = GetVisibleIndexByNode(node);
			if (index < _topVisibleNodeIndex)
				return Rectangle.Empty;
			Rectangle row = GetRowBounds(index);
			foreach (KeyValuePair<TreeListColumn, Rectangle> entry in GetColumnLayout())
			{
				if (entry.Key == column)
					return new Rectangle(entry.Value.X, row.Y, entry.Value.Width, row.Height);
			}
			return Rectangle.Empty;
		}

		private void UpdateScrollBars()
		{
			if (_lockCount > 0)
				return;
			_scrollBarsDirty = false;
			int rows = VisibleRows.Count;
			int capacity = Math.Max(1, (ClientSize.Height - 2 * BorderWidth - HeaderHeight) / Math.Max(1, RowPitch));
			bool vertical = VertScrollVisibility == ScrollVisibility.Always || (VertScrollVisibility != ScrollVisibility.Never && rows > capacity);
			_vScroll.Visible = vertical;
			int total = 0;
			foreach (TreeListColumn column in _columns.GetVisibleColumns())
				total += column.Width;
			bool horizontal = !_optionsView.AutoWidth && HorzScrollVisibility != ScrollVisibility.Never
				&& (HorzScrollVisibility == ScrollVisibility.Always || total > DataRight - DataLeft);
			_hScroll.Visible = horizontal;
			int maxTop = Math.Max(0, rows - VisibleRowCapacity);
			if (_topVisibleNodeIndex > maxTop)
				_topVisibleNodeIndex = maxTop;
			if (vertical)
			{
				_vScroll.Minimum = 0;
				_vScroll.LargeChange = Math.Max(1, VisibleRowCapacity);
				_vScroll.Maximum = Math.Max(0, rows - 1);
				_vScroll.Value = Math.Min(_topVisibleNodeIndex, Math.Max(0, _vScroll.Maximum));
			}
			if (horizontal)
			{
				_hScroll.Minimum = 0;
				_hScroll.LargeChange = Math.Max(1, DataRight - DataLeft);
				_hScroll.Maximum = Math.Max(0, total);
				_hOffset = Math.Min(_hOffset, Math.Max(0, total - (DataRight - DataLeft)));
				_hScroll.Value = _hOffset;
			}
			else
				_hOffset = 0;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBars();
			PlaceEditor();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			LayoutChanged();
		}

		#endregion

		#region Hit testing

		public TreeListHitInfo CalcHitInfo(Point point)
		{
			if (_vScroll.Visible && _vScroll.Bounds.Contains(point))
				return new TreeListHitInfo(point, HitInfoType.VScrollBar, null, null, _vScroll.Bounds);
			if (_hScroll.Visible && _hScroll.Bounds.Contains(point))
				return new TreeListHitInfo(point, HitInfoType.HScrollBar, null, null, _hScroll.Bounds);
			List<KeyValuePair<TreeListColumn, Rectangle>> layout = GetColumnLayout();
			TreeListColumn column = null;
			Rectangle columnBounds = Rectangle.Empty;
			foreach (KeyValuePair<TreeListColumn, Rectangle> entry in layout)
			{
				if (point.X >= entry.Value.Left && point.X < entry.Value.Right)
				{
					column = entry.Key;
					columnBounds = entry.Value;
				}
			}
			if (point.Y >= BorderWidth && point.Y < DataTop)
			{
				foreach (KeyValuePair<TreeListColumn, Rectangle> entry in layout)
				{
					if (Math.Abs(point.X - entry.Value.Right) <= SplitterWidth / 2 + 1)
						return new TreeListHitInfo(point, HitInfoType.ColumnEdge, null, entry.Key, new Rectangle(entry.Value.Right - SplitterWidth / 2, BorderWidth, SplitterWidth, HeaderHeight));
				}
				return new TreeListHitInfo(point, column != null ? HitInfoType.Column : HitInfoType.None, null, column,
					column != null ? new Rectangle(columnBounds.X, BorderWidth, columnBounds.Width, HeaderHeight) : Rectangle.Empty);
			}
			if (point.Y < DataTop || point.Y >= DataBottom)
				return new TreeListHitInfo(point, HitInfoType.None, null, null, Rectangle.Empty);
			int index = _topVisibleNodeIndex + (point.Y - DataTop) / Math.Max(1, RowPitch);
			TreeListNode node = GetNodeByVisibleIndex(index);
			if (node == null)
				return new TreeListHitInfo(point, HitInfoType.Empty, null, null, Rectangle.Empty);
			Rectangle row = GetRowBounds(index);
			Rectangle cell = new Rectangle(columnBounds.X, row.Y, columnBounds.Width, row.Height);
			if (point.X < DataLeft)
				return new TreeListHitInfo(point, HitInfoType.RowIndicator, node, null, new Rectangle(IndicatorLeft, row.Y, IndicatorWidth, row.Height));
			if (column != null && IsFirstColumn(column))
			{
				int left = layout[0].Value.Left;
				int levelLeft = left + (node.Level + (_optionsView.ShowRoot ? 0 : -1)) * TreeLevelWidth;
				if (node.HasChildren && _optionsView.ShowButtons && point.X >= levelLeft && point.X < levelLeft + TreeLevelWidth)
					return new TreeListHitInfo(point, HitInfoType.Button, node, column, new Rectangle(levelLeft, row.Y, TreeLevelWidth, row.Height));
				int imageLeft = left + (node.Level + (_optionsView.ShowRoot ? 1 : 0)) * TreeLevelWidth;
				if (GetStateImageIndex(node) >= 0 && point.X >= imageLeft && point.X < imageLeft + GetStateImageSize().Width)
					return new TreeListHitInfo(point, HitInfoType.StateImage, node, column, new Rectangle(imageLeft, row.Y, GetStateImageSize().Width, row.Height));
			}
			return new TreeListHitInfo(point, column != null ? HitInfoType.Cell : HitInfoType.Row, node, column, column != null ? cell : row);
		}

		#endregion

		#region Mouse and keyboard

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!Focused && !ContainsFocus)
				Focus();
			TreeListHitInfo hit = CalcHitInfo(e.Location);
			if (e.Button != MouseButtons.Left)
			{
				if (e.Button == MouseButtons.Right && hit.Node != null && hit.Node != _focusedNode)
					SetFocusedNode(hit.Node);
				return;
			}
			if (hit.HitInfoType == HitInfoType.ColumnEdge && hit.Column.OptionsColumn.AllowSize && !hit.Column.OptionsColumn.FixedWidth)
			{
				CloseEditor();
				_resizeColumn = hit.Column;
				_resizeStartX = e.X;
				_resizeStartWidth = GetShownWidth(hit.Column);
				Capture = true;
				return;
			}
			if (hit.Node == null)
			{
				CloseEditor();
				return;
			}
			if (hit.HitInfoType == HitInfoType.Button)
			{
				hit.Node.Expanded = !hit.Node.Expanded;
				return;
			}
			bool wasFocusedCell = hit.Node == _focusedNode && hit.Column != null && hit.Column == _focusedColumn;
			if (_optionsSelection.MultiSelect && (ModifierKeys & Keys.Control) != 0)
			{
				if (_selection.Contains(hit.Node))
					_selection.Remove(hit.Node);
				else
					_selection.Add(hit.Node);
			}
			else if (_optionsSelection.MultiSelect && (ModifierKeys & Keys.Shift) != 0 && _focusedNode != null)
			{
				// A range from the focused row to the clicked one.
				List<TreeListNode> rows = VisibleRows;
				int from = rows.IndexOf(_focusedNode);
				int to = rows.IndexOf(hit.Node);
				_selection.Set(null);
				for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++)
				{
					if (i >= 0)
						_selection.Add(rows[i]);
				}
			}
			else if (_optionsSelection.MultiSelect)
				_selection.Set(hit.Node);
			SetFocusedNode(hit.Node);
			if (_focusedNode != hit.Node)
				return;
			if (hit.Column != null && hit.Column.OptionsColumn.AllowFocus)
				FocusedColumn = hit.Column;
			// A click opens the editor only on a cell that already had the focus, or on any cell
			// when ShowButtonMode is ShowAlways. In DevExpress, ShowButtonMode only decides when
			// editor buttons are drawn in cells, and OptionsBehavior.EditorShowMode decides when a
			// click opens the editor.
			if (wasFocusedCell || ShowButtonMode == ShowButtonModeEnum.ShowAlways)
				ShowEditor();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_resizeColumn != null)
			{
				int width = Math.Max(_resizeColumn.MinWidth, _resizeStartWidth + e.X - _resizeStartX);
				if (_optionsView.AutoWidth)
				{
					// Shown widths are scaled; the stored width changes by the same share.
					int shown = GetShownWidth(_resizeColumn);
					if (shown > 0)
						width = Math.Max(_resizeColumn.MinWidth, _resizeColumn.Width * width / shown);
				}
				_resizeColumn.Width = width;
				return;
			}
			TreeListHitInfo hit = CalcHitInfo(e.Location);
			Cursor = hit.HitInfoType == HitInfoType.ColumnEdge ? Cursors.VSplit : Cursors.Default;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (_resizeColumn != null)
			{
				_resizeColumn = null;
				Capture = false;
				return;
			}
			TreeListHitInfo hit = CalcHitInfo(e.Location);
			if (hit.HitInfoType == HitInfoType.Column && e.Button == MouseButtons.Left && hit.Column.OptionsColumn.AllowSort)
			{
				SortOrder order = hit.Column.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
				BeginSort();
				foreach (TreeListColumn column in _columns)
				{
					if (column != hit.Column)
						column.SortOrder = SortOrder.None;
				}
				hit.Column.SortOrder = order;
				EndSort();
			}
			else if (e.Button == MouseButtons.Right && (hit.HitInfoType == HitInfoType.Column || hit.HitInfoType == HitInfoType.ColumnEdge))
				ShowColumnMenu(hit.Column, e.Location);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			TreeListHitInfo hit = CalcHitInfo(PointToClient(MousePosition));
			if (hit.Node != null && hit.HitInfoType != HitInfoType.Button && hit.Node.HasChildren && _optionsBehavior.AllowExpandOnDblClick)
				hit.Node.Expanded = !hit.Node.Expanded;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			TopVisibleNodeIndex -= Math.Sign(e.Delta) * SystemInformation.MouseWheelScrollLines;
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			switch (e.KeyCode)
			{
				case Keys.Up: MovePrev(); break;
				case Keys.Down: MoveNext(); break;
				case Keys.Home: MoveFirst(); break;
				case Keys.End: MoveLast(); break;
				case Keys.PageUp: MoveBy(-VisibleRowCapacity); break;
				case Keys.PageDown: MoveBy(VisibleRowCapacity); break;
				case Keys.Left:
					if (_focusedNode != null && _focusedNode.Expanded)
						_focusedNode.Expanded = false;
					else if (_focusedNode != null && _focusedNode.ParentNode != null)
						SetFocusedNode(_focusedNode.ParentNode);
					break;
				case Keys.Right:
					if (_focusedNode != null && _focusedNode.HasChildren && !_focusedNode.Expanded)
						_focusedNode.Expanded = true;
					else if (_focusedNode != null && _focusedNode.Expanded)
						SetFocusedNode(_focusedNode.FirstNode);
					break;
				case Keys.F2:
				case Keys.Enter:
					ShowEditor();
					break;
				default:
					return;
			}
			e.Handled = true;
		}

		private int GetShownWidth(TreeListColumn column)
		{
			foreach (KeyValuePair<TreeListColumn, Rectangle> entry in GetColumnLayout())
			{
				if (entry.Key == column)
					return entry.Value.Width;
			}
			return column.Width;
		}

		/// <summary>Shows the menu of a column header: sorting, the column chooser and best fit.</summary>
		private void ShowColumnMenu(TreeListColumn column, Point location)
		{
			TreeListLocalizer localizer = TreeListLocalizer.Active;
			DXPopupMenu menu = new DXPopupMenu();
			menu.Items.Add(new DXMenuItem(localizer.GetLocalizedString(TreeListStringId.MenuColumnSortAscending), delegate { column.SortOrder = SortOrder.Ascending; }));
			menu.Items.Add(new DXMenuItem(localizer.GetLocalizedString(TreeListStringId.MenuColumnSortDescending), delegate { column.SortOrder = SortOrder.Descending; }));
			DXMenuItem chooser = new DXMenuItem(localizer.GetLocalizedString(TreeListStringId.MenuColumnColumnCustomization), delegate { ShowColumnChooser(location); });
			chooser.BeginGroup = true;
			menu.Items.Add(chooser);
			menu.Items.Add(new DXMenuItem(localizer.GetLocalizedString(TreeListStringId.MenuColumnBestFit), delegate { BestFitColumn(column); }));
			menu.Items[0].Enabled = menu.Items[1].Enabled = column.OptionsColumn.AllowSort;
			TreeListMenuEventArgs e = new TreeListMenuEventArgs(menu, column, location, true);
			if (ShowTreeListMenu != null)
				ShowTreeListMenu(this, e);
			if (e.Allow)
				menu.Show(this, location);
		}

		/// <summary>A menu that shows or hides the columns the user may move.</summary>
		private void ShowColumnChooser(Point location)
		{
			// A menu of check items stands in for the DevExpress Customization Form, where hidden
			// columns are listed and dragged back to the header. Here, clicking an item just flips
			// the column's Visible.
			DXPopupMenu menu = new DXPopupMenu();
			foreach (TreeListColumn column in _columns)
			{
				if (!column.OptionsColumn.ShowInCustomizationForm || !column.OptionsColumn.AllowMoveToCustomizationForm)
					continue;
				TreeListColumn current = column;
				menu.Items.Add(new DXMenuCheckItem(column.ToString(), column.Visible, delegate { current.Visible = !current.Visible; }));
			}
			menu.Show(this, location);
		}

		#endregion

		#region Editing

		/// <summary>Opens the editor of the focused cell.</summary>
		public void ShowEditor()
		{
			if (_activeEditor != null || _focusedNode == null || _focusedColumn == null || !_optionsBehavior.Editable)
				return;
			if (!_focusedColumn.OptionsColumn.AllowEdit)
				return;
			CancelEventArgs showing = new CancelEventArgs();
			if (ShowingEditor != null)
				ShowingEditor(this, showing);
			if (showing.Cancel)
				return;
			bool isDefault;
			RepositoryItem item = GetCellEdit(_focusedNode, _focusedColumn, out isDefault);
			if (item == null || !_focusedColumn.OptionsColumn.AllowEdit)
				return;
			BaseEdit editor = item.CreateEditor();
			editor.LoadValue(_focusedNode.GetValue(_focusedColumn));
			// The editor is disabled rather than made read-only. In DevExpress, a ReadOnly
			// column's editor still opens and lets its text be selected and copied, but not
			// changed.
			if (_focusedColumn.OptionsColumn.ReadOnly)
				editor.Enabled = false;
			_activeEditor = editor;
			_editNode = _focusedNode;
			_editColumn = _focusedColumn;
			editor.KeyDown += Editor_KeyDown;
			Controls.Add(editor);
			PlaceEditor();
			editor.Focus();
			if (ShownEditor != null)
				ShownEditor(this, EventArgs.Empty);
		}

		/// <summary>The repository item that shows and edits a cell: a plain text editor, or as a CustomNodeCellEdit handler picks.</summary>
		private RepositoryItem GetCellEdit(TreeListNode node, TreeListColumn column, out bool isDefault)
		{
			// The shared default editor is reset, since handlers may change it (e.g. make it read-only).
			RepositoryItemTextEdit defaultEdit = _defaultEdit;
			defaultEdit.ReadOnly = false;
			defaultEdit.Tag = null;
			GetCustomNodeCellEditEventArgs e = new GetCustomNodeCellEditEventArgs(node, column, defaultEdit);
			if (CustomNodeCellEdit != null)
				CustomNodeCellEdit(this, e);
			isDefault = e.RepositoryItem == defaultEdit;
			return e.RepositoryItem;
		}

		/// <summary>The text a cell shows: formatted by the column, or by the cell's repository item.</summary>
		internal string GetCellDisplayText(TreeListNode node, TreeListColumn column)
		{
			bool isDefault;
			RepositoryItem item = GetCellEdit(node, column, out isDefault);
			object value = node.GetValue(column);
			return isDefault || item == null ? column.Format.GetDisplayText(value) : item.GetDisplayText(value);
		}

		private void Editor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				CloseEditor();
				Focus();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				CancelEditor();
				Focus();
				e.Handled = true;
			}
		}

		private void PlaceEditor()
		{
			if (_activeEditor == null)
				return;
			Rectangle bounds = GetCellBounds(_editNode, _editColumn);
			if (IsFirstColumn(_editColumn))
			{
				int indent = GetTextIndent(_editNode);
				bounds = new Rectangle(bounds.X + indent, bounds.Y, Math.Max(10, bounds.Width - indent), bounds.Height);
			}
			_activeEditor.Bounds = bounds;
			_activeEditor.Visible = !bounds.IsEmpty;
		}

		/// <summary>Writes the editor's value to the cell.</summary>
		private bool PostEditor()
		{
			if (_activeEditor == null)
				return true;
			if (!_activeEditor.DoValidate())
				return false;
			if (_activeEditor.IsModified)
			{
				_activeEditor.IsModified = false;
				_editNode.SetValue(_editColumn, _activeEditor.EditValue);
			}
			return true;
		}

		/// <summary>Writes the editor's value to the cell and closes the editor.</summary>
		private void CloseEditor()
		{
			// Private in this stub, as are PostEditor and HideEditor. In DevExpress, these three
			// are public methods of TreeList.
			if (_activeEditor == null)
				return;
			if (!PostEditor())
				return;
			HideEditor();
		}

		/// <summary>Closes the editor without writing its value.</summary>
		private void CancelEditor()
		{
			HideEditor();
		}

		private void HideEditor()
		{
			BaseEdit editor = _activeEditor;
			if (editor == null)
				return;
			_activeEditor = null;
			_editNode = null;
			_editColumn = null;
			editor.KeyDown -= Editor_KeyDown;
			Controls.Remove(editor);
			editor.Dispose();
			Invalidate();
		}

		#endregion

		#region Painting

		private Size GetStateImageSize()
		{
			ImageList imageList = StateImageList as ImageList;
			if (imageList != null)
				return imageList.ImageSize;
			ImageCollection collection = StateImageList as ImageCollection;
			return collection != null ? collection.ImageSize : Size.Empty;
		}

		private Image GetStateImageAt(int index)
		{
			ImageList imageList = StateImageList as ImageList;
			if (imageList != null)
				return index >= 0 && index < imageList.Images.Count ? imageList.Images[index] : null;
			ImageCollection collection = StateImageList as ImageCollection;
			return collection != null && index >= 0 && index < collection.Images.Count ? collection.Images[index] : null;
		}

		private int GetStateImageIndex(TreeListNode node)
		{
			if (StateImageList == null)
				return -1;
			GetStateImageEventArgs e = new GetStateImageEventArgs(node, node.StateImageIndex);
			if (GetStateImage != null)
				GetStateImage(this, e);
			return e.NodeImageIndex;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Scroll bars follow the rows once per paint, not on every added node.
			if (_scrollBarsDirty)
				UpdateScrollBars();
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Color empty = _appearance.Empty.GetBackColor(BackColor);
			if (empty != Color.Transparent)
			{
				using (Brush brush = new SolidBrush(empty))
					g.FillRectangle(brush, ClientRectangle);
			}
			List<KeyValuePair<TreeListColumn, Rectangle>> layout = GetColumnLayout();
			Rectangle dataArea = Rectangle.FromLTRB(BorderWidth, DataTop, DataRight, DataBottom);
			List<TreeListNode> rows = VisibleRows;
			g.SetClip(dataArea);
			for (int i = _topVisibleNodeIndex; i < rows.Count; i++)
			{
				Rectangle rowBounds = GetRowBounds(i);
				if (rowBounds.Top >= DataBottom)
					break;
				PaintRow(g, rows, i, rowBounds, layout);
			}
			g.ResetClip();
			if (_optionsView.ShowColumns)
				PaintHeader(g, layout);
			if (_borderStyle != BorderStyles.NoBorder)
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		private void PaintHeader(Graphics g, List<KeyValuePair<TreeListColumn, Rectangle>> layout)
		{
			Rectangle panel = new Rectangle(BorderWidth, BorderWidth, ClientSize.Width - 2 * BorderWidth, HeaderHeight);
			using (Brush brush = new SolidBrush(_appearance.HeaderPanel.GetBackColor(SystemColors.Control)))
				g.FillRectangle(brush, panel);
			g.SetClip(panel);
			foreach (KeyValuePair<TreeListColumn, Rectangle> entry in layout)
			{
				TreeListColumn column = entry.Key;
				Rectangle bounds = new Rectangle(entry.Value.X, panel.Y, entry.Value.Width, panel.Height);
				AppearanceObject appearance = new AppearanceObject();
				appearance.Assign(_appearance.HeaderPanel);
				if (column.AppearanceHeader.Options.UseTextOptions)
					appearance.TextOptions.HAlignment = column.AppearanceHeader.TextOptions.HAlignment;
				if (column.AppearanceHeader.Options.UseFont)
					appearance.Font = column.AppearanceHeader.Font;
				if (column.AppearanceHeader.Options.UseForeColor)
					appearance.ForeColor = column.AppearanceHeader.ForeColor;
				if (!appearance.Options.UseFont)
					appearance.Font = HeaderFont;
				CustomDrawColumnHeaderEventArgs e = new CustomDrawColumnHeaderEventArgs(g, new GraphicsCache(g), bounds, column, column.Caption, appearance);
				if (CustomDrawColumnHeader != null)
					CustomDrawColumnHeader(this, e);
				if (!e.Handled)
				{
					ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
					Rectangle textBounds = Rectangle.Inflate(bounds, -4, 0);
					if (column.SortOrder != SortOrder.None)
					{
						textBounds.Width -= 12;
						PaintSortGlyph(g, new Rectangle(textBounds.Right + 2, bounds.Y + bounds.Height / 2 - 3, 7, 6), column.SortOrder);
					}
					TextRenderer.DrawText(g, column.Caption, appearance.GetFont(HeaderFont), textBounds, appearance.GetForeColor(SystemColors.ControlText), appearance.TextOptions.GetFlags());
				}
			}
			g.ResetClip();
			if (_optionsView.ShowIndicator)
				ControlPaint.DrawBorder3D(g, new Rectangle(IndicatorLeft, panel.Y, IndicatorWidth, panel.Height), Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
		}

		private static void PaintSortGlyph(Graphics g, Rectangle bounds, SortOrder order)
		{
			Point[] triangle = order == SortOrder.Ascending
				? new[] { new Point(bounds.Left, bounds.Bottom), new Point(bounds.Right, bounds.Bottom), new Point(bounds.Left + bounds.Width / 2, bounds.Top) }
				: new[] { new Point(bounds.Left, bounds.Top), new Point(bounds.Right, bounds.Top), new Point(bounds.Left + bounds.Width / 2, bounds.Bottom) };
			g.FillPolygon(SystemBrushes.ControlDark, triangle);
		}

		private AppearanceObject GetRowAppearance(TreeListNode node, int visibleIndex)
		{
			AppearanceObject appearance = new AppearanceObject();
			appearance.Assign(_appearance.Row);
			if (_optionsView.EnableAppearanceEvenRow && visibleIndex % 2 == 0)
				Merge(appearance, _appearance.EvenRow);
			if (_optionsView.EnableAppearanceOddRow && visibleIndex % 2 == 1)
				Merge(appearance, _appearance.OddRow);
			bool focusedRow = node == _focusedNode && _optionsSelection.EnableAppearanceFocusedRow;
			if (_selection.Contains(node) || focusedRow)
			{
				if (ContainsFocus)
				{
					AppearanceObject selected = node == _focusedNode ? _appearance.FocusedRow : _appearance.SelectedRow;
					appearance.BackColor = selected.GetBackColor(SystemColors.Highlight);
					appearance.ForeColor = selected.GetForeColor(SystemColors.HighlightText);
					if (selected.Options.UseFont)
						appearance.Font = selected.Font;
				}
				else
				{
					appearance.BackColor = _appearance.HideSelectionRow.GetBackColor(SystemColors.InactiveCaption);
					appearance.ForeColor = _appearance.HideSelectionRow.GetForeColor(SystemColors.InactiveCaptionText);
				}
			}
			return appearance;
		}

		private static void Merge(AppearanceObject target, AppearanceObject source)
		{
			if (source.Options.UseBackColor)
				target.BackColor = source.BackColor;
			if (source.Options.UseForeColor)
				target.ForeColor = source.ForeColor;
			if (source.Options.UseFont)
				target.Font = source.Font;
		}

		private void PaintRow(Graphics g, List<TreeListNode> rows, int visibleIndex, Rectangle rowBounds, List<KeyValuePair<TreeListColumn, Rectangle>> layout)
		{
			TreeListNode node = rows[visibleIndex];
			AppearanceObject rowAppearance = GetRowAppearance(node, visibleIndex);
			foreach (StyleFormatCondition condition in _formatConditions)
			{
				if (condition.ApplyToRow && condition.IsFit(node.GetValue(condition.Column)))
					Merge(rowAppearance, condition.Appearance);
			}
			if (_optionsView.ShowIndicator)
			{
				Rectangle indicator = new Rectangle(IndicatorLeft, rowBounds.Y, IndicatorWidth, rowBounds.Height + PreviewHeight);
				g.FillRectangle(SystemBrushes.Control, indicator);
				if (node == _focusedNode)
				{
					int mid = indicator.Y + indicator.Height / 2;
					g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(indicator.X + 3, mid - 4), new Point(indicator.X + 3, mid + 4), new Point(indicator.X + 7, mid) });
				}
			}
			for (int c = 0; c < layout.Count; c++)
			{
				TreeListColumn column = layout[c].Key;
				Rectangle cell = new Rectangle(layout[c].Value.X, rowBounds.Y, layout[c].Value.Width, rowBounds.Height);
				PaintCell(g, rows, visibleIndex, node, column, cell, c == 0, rowAppearance);
			}
			if (_optionsView.ShowPreview && PreviewHeight > 0)
			{
				string preview = null;
				if (!string.IsNullOrEmpty(PreviewFieldName))
					preview = node.GetDisplayText(PreviewFieldName);
				GetPreviewTextEventArgs e = new GetPreviewTextEventArgs(node, preview ?? string.Empty);
				if (GetPreviewText != null)
					GetPreviewText(this, e);
				Rectangle previewBounds = new Rectangle(rowBounds.X + GetTextIndent(node), rowBounds.Bottom, rowBounds.Width - GetTextIndent(node), PreviewHeight);
				TextRenderer.DrawText(g, e.PreviewText, _appearance.Preview.GetFont(Font), previewBounds, _appearance.Preview.GetForeColor(SystemColors.GrayText),
					TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
			}
			if (_optionsView.ShowHorzLines)
			{
				int y = rowBounds.Y + RowPitch - 1;
				g.DrawLine(SystemPens.ControlLight, rowBounds.Left, y, rowBounds.Right, y);
			}
		}

		private void PaintCell(Graphics g, List<TreeListNode> rows, int visibleIndex, TreeListNode node, TreeListColumn column, Rectangle cell, bool first, AppearanceObject rowAppearance)
		{
			AppearanceObject appearance = new AppearanceObject();
			appearance.Assign(rowAppearance);
			appearance.Font = rowAppearance.GetFont(Font);
			if (column.AppearanceCell.Options.UseTextOptions)
				appearance.TextOptions.HAlignment = column.AppearanceCell.TextOptions.HAlignment;
			if (column.AppearanceCell.Options.UseFont)
				appearance.Font = column.AppearanceCell.Font;
			if (!_selection.Contains(node) && node != _focusedNode)
			{
				if (column.AppearanceCell.Options.UseBackColor)
					appearance.BackColor = column.AppearanceCell.BackColor;
				if (column.AppearanceCell.Options.UseForeColor)
					appearance.ForeColor = column.AppearanceCell.ForeColor;
			}
			foreach (StyleFormatCondition condition in _formatConditions)
			{
				if (!condition.ApplyToRow && condition.Column == column && condition.IsFit(node.GetValue(column)))
					Merge(appearance, condition.Appearance);
			}
			if (node == _focusedNode && column == _focusedColumn && _optionsSelection.EnableAppearanceFocusedCell && _appearance.FocusedCell.Options.UseBackColor)
				Merge(appearance, _appearance.FocusedCell);
			OnNodeCellStyle(new GetCustomNodeCellStyleEventArgs(node, column, appearance));

			Rectangle content = cell;
			if (first)
			{
				int indent = GetTextIndent(node);
				content = new Rectangle(cell.X + indent, cell.Y, Math.Max(0, cell.Width - indent), cell.Height);
			}
			Color back = appearance.GetBackColor(Color.Empty);
			if (!back.IsEmpty && back != Color.Transparent)
			{
				using (Brush brush = new SolidBrush(back))
					g.FillRectangle(brush, first ? content : cell);
			}
			if (first)
				PaintTreePart(g, rows, visibleIndex, node, cell);

			object value = node.GetValue(column);
			CustomDrawNodeCellEventArgs e = new CustomDrawNodeCellEventArgs(node, g, new GraphicsCache(g), content, column, appearance, value, node.GetDisplayText(column));
			if (CustomDrawNodeCell != null)
				CustomDrawNodeCell(this, e);
			Image picture = value as Image;
			if (!e.Handled && picture != null)
			{
				// an image value is shown as the image (the editor that DevExpress picks for a picture)
				int w = Math.Min(picture.Width, content.Width), h = Math.Min(picture.Height, content.Height);
				g.DrawImage(picture, content.X + (content.Width - w) / 2, content.Y + (content.Height - h) / 2, w, h);
			}
			else if (!e.Handled)
			{
				Rectangle textBounds = Rectangle.Inflate(content, -2, 0);
				TextRenderer.DrawText(g, e.CellText, appearance.GetFont(Font), textBounds, appearance.GetForeColor(ForeColor), appearance.TextOptions.GetFlags());
			}
			if (node == _focusedNode && column == _focusedColumn && _optionsView.ShowFocusedFrame && ContainsFocus)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(content, -1, -1));
			if (_optionsView.ShowVertLines)
				g.DrawLine(SystemPens.ControlLight, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom + PreviewHeight - 1);
		}

		/// <summary>Raises NodeCellStyle, where a handler may change the appearance of a cell.</summary>
		protected virtual void OnNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
		{
			if (NodeCellStyle != null)
				NodeCellStyle(this, e);
		}

		/// <summary>Draws the tree lines, the expand button and the state image in front of the first cell.</summary>
		private void PaintTreePart(Graphics g, List<TreeListNode> rows, int visibleIndex, TreeListNode node, Rectangle cell)
		{
			int rootShift = _optionsView.ShowRoot ? 0 : -1;
			int mid = cell.Y + cell.Height / 2;
			if (TreeLineStyle != LineStyle.None && (node.Level > 0 || _optionsView.ShowRoot))
			{
				using (Pen pen = new Pen(_appearance.TreeLine.GetForeColor(SystemColors.ControlDark)))
				{
					if (TreeLineStyle == LineStyle.Percent50 || TreeLineStyle == LineStyle.Dot || TreeLineStyle == LineStyle.Light)
						pen.DashStyle = DashStyle.Dot;
					int x = cell.X + (node.Level + rootShift) * TreeLevelWidth + TreeLevelWidth / 2;
					g.DrawLine(pen, x, mid, x + TreeLevelWidth / 2, mid);
					g.DrawLine(pen, x, cell.Y, x, NextVisibleSibling(node) != null ? cell.Bottom + PreviewHeight : mid);
					for (TreeListNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
					{
						if (parent.Level + rootShift < 0 || NextVisibleSibling(parent) == null)
							continue;
						int px = cell.X + (parent.Level + rootShift) * TreeLevelWidth + TreeLevelWidth / 2;
						g.DrawLine(pen, px, cell.Y, px, cell.Bottom + PreviewHeight);
					}
				}
			}
			if (node.HasChildren && _optionsView.ShowButtons && node.Level + rootShift >= 0)
			{
				int x = cell.X + (node.Level + rootShift) * TreeLevelWidth + (TreeLevelWidth - ButtonSize) / 2;
				Rectangle button = new Rectangle(x, mid - ButtonSize / 2, ButtonSize - 1, ButtonSize - 1);
				g.FillRectangle(SystemBrushes.Window, button);
				g.DrawRectangle(SystemPens.ControlDark, button);
				g.DrawLine(SystemPens.ControlText, button.Left + 2, mid, button.Right - 2, mid);
				if (!node.Expanded)
					g.DrawLine(SystemPens.ControlText, button.Left + button.Width / 2, button.Top + 2, button.Left + button.Width / 2, button.Bottom - 2);
			}
			int imageIndex = GetStateImageIndex(node);
			Image image = GetStateImageAt(imageIndex);
			if (image != null)
			{
				int x = cell.X + (node.Level + rootShift + 1) * TreeLevelWidth;
				g.DrawImage(image, x, cell.Y + (cell.Height - image.Height) / 2, image.Width, image.Height);
			}
		}

		private static TreeListNode NextVisibleSibling(TreeListNode node)
		{
			for (TreeListNode next = node.NextNode; next != null; next = next.NextNode)
			{
				if (next.Visible)
					return next;
			}
			return null;
		}

		/// <summary>Focus moving out of the tree (not into an editor's drop-down) closes the editor and keeps its value.</summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			PopupBaseEdit popupEdit = _activeEditor as PopupBaseEdit;
			if (popupEdit == null || !popupEdit.IsPopupOpen)
				CloseEditor();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				HideEditor();
			base.Dispose(disposing);
		}
	}
}
