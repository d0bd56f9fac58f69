// Stand-in for DevExpress.XtraTreeList.Columns.TreeListColumn: a column of a tree list, its caption, width, order, sorting and editor.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumn : Component
	{
		internal const int UnsetIndex = int.MinValue;

		private readonly TreeListOptionsColumn _optionsColumn = new TreeListOptionsColumn();
		private readonly AppearanceObject _appearanceHeader = new AppearanceObject();
		private readonly AppearanceObject _appearanceCell = new AppearanceObject();
		private readonly FormatInfo _format = new FormatInfo();
		private string _caption = string.Empty;
		private int _width = 75;
		private int _visibleIndex = UnsetIndex;
		private SortOrder _sortOrder = SortOrder.None;

		public TreeListColumn()
		{
			FieldName = string.Empty;
			MinWidth = 20;
			AbsoluteIndex = -1;
		}

		public string Name { get; set; }
		public string FieldName { get; set; }
		public object Tag { get; set; }
		public int MinWidth { get; set; }
		public FixedStyle Fixed { get; set; }
		public int ImageIndex { get; set; }
		public StringAlignment ImageAlignment { get; set; }
		public SummaryItemType SummaryFooter { get; set; }
		public string SummaryFooterStrFormat { get; set; }
		public SummaryItemType RowFooterSummary { get; set; }
		public string RowFooterSummaryStrFormat { get; set; }
		public bool AllNodesSummary { get; set; }

		/// <summary>The tree list the column belongs to.</summary>
		public TreeList TreeList { get; internal set; }

		/// <summary>The position in the tree list's Columns.</summary>
		public int AbsoluteIndex { get; internal set; }

		public TreeListOptionsColumn OptionsColumn
		{
			get { return _optionsColumn; }
		}

		public AppearanceObject AppearanceHeader
		{
			get { return _appearanceHeader; }
		}

		public AppearanceObject AppearanceCell
		{
			get { return _appearanceCell; }
		}

		public FormatInfo Format
		{
			get { return _format; }
		}

		public string Caption
		{
			get { return _caption; }
			set { _caption = value ?? string.Empty; Changed(); }
		}

		public int Width
		{
			get { return _width; }
			set
			{
				int width = value < MinWidth ? MinWidth : value;
				if (_width == width)
					return;
				_width = width;
				if (TreeList != null)
					TreeList.OnColumnWidthChanged(this);
			}
		}

		/// <summary>The place among the shown columns; negative hides the column.</summary>
		public int VisibleIndex
		{
			get { return _visibleIndex == UnsetIndex ? -1 : _visibleIndex; }
			// Stores the value as given and only lays the control out again, so the other columns
			// keep their indexes and two columns may share one; DevExpress moves the column and
			// renumbers the others.
			set { _visibleIndex = value; Changed(); }
		}

		internal bool VisibleIndexUnset
		{
			get { return _visibleIndex == UnsetIndex; }
		}

		public bool Visible
		{
			get { return _visibleIndex >= 0; }
			set
			{
				if (value == Visible)
					return;
				if (value)
					_visibleIndex = TreeList != null ? TreeList.Columns.VisibleCount : 0;
				else
					_visibleIndex = -1;
				Changed();
			}
		}

		public SortOrder SortOrder
		{
			get { return _sortOrder; }
			set
			{
				if (_sortOrder == value)
					return;
				_sortOrder = value;
				if (TreeList != null)
					TreeList.OnColumnSortChanged(this);
			}
		}

		/// <summary>Makes the column as wide as its widest text.</summary>
		public void BestFit()
		{
			if (TreeList != null)
				TreeList.BestFitColumn(this);
		}

		private void Changed()
		{
			if (TreeList != null)
				TreeList.LayoutChanged();
		}

		public override string ToString()
		{
			return _caption.Length > 0 ? _caption : (Name ?? FieldName);
		}
	}
}
