// Stand-in for the platform's navigation bar: group headings that expand to show their items; clicking an item
// selects it (SelectedItemChanged), clicking a heading expands or collapses the group (GroupExpandChanging/-Changed).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBar : Control, ISupportInitialize
	{
		public class GroupCollection : Collection<NavigationBarGroup>
		{
			private readonly NavigationBar _owner;

			internal GroupCollection(NavigationBar owner)
			{
				_owner = owner;
			}

			public void AddRange(NavigationBarGroup[] groups)
			{
				foreach (NavigationBarGroup group in groups) Add(group);
			}

			protected override void InsertItem(int index, NavigationBarGroup item)
			{
				base.InsertItem(index, item);
				item.Bar = _owner;
				_owner.Invalidate();
			}

			protected override void RemoveItem(int index)
			{
				this[index].Bar = null;
				base.RemoveItem(index);
				_owner.Invalidate();
			}

			protected override void ClearItems()
			{
				foreach (NavigationBarGroup group in this) group.Bar = null;
				base.ClearItems();
				_owner.Invalidate();
			}
		}

		private readonly GroupCollection _groups;
		private NavigationBarItem _selectedItem;
		private bool _initializing;
		private readonly List<KeyValuePair<Rectangle, object>> _hitAreas = new List<KeyValuePair<Rectangle, object>>();

		public event NavigationBarGroupChangingEventHandler GroupExpandChanging;
		public event NavigationBarGroupChangedEventHandler GroupExpandChanged;
		public event NavigationBarItemChangedEventHandler SelectedItemChanged;

		public NavigationBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			_groups = new GroupCollection(this);
		}

		public GroupCollection Groups
		{
			get { return _groups; }
		}

		/// <summary>Expanding a group collapses the others.</summary>
		public bool AutoCollapse { get; set; } = true;

		/// <summary>Radius of the rounded corners of the group headings.</summary>
		public int CurveExtent { get; set; } = 10;

		/// <summary>Space between the groups.</summary>
		public int GapHeight { get; set; } = 4;

		public Font GroupFont { get; set; } = new Font("Tahoma", 12.75F, FontStyle.Bold);

		public int ItemIndent { get; set; } = 6;

		public Color SelectedGroupBackColor { get; set; } = SystemColors.Highlight;

		public Color SelectedGroupForeColor { get; set; } = SystemColors.HighlightText;

		public ContentAlignment TextAlignment { get; set; } = ContentAlignment.MiddleLeft;

		/// <summary>The selected item; selecting one expands its group and raises SelectedItemChanged.</summary>
		public NavigationBarItem SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				if (value == _selectedItem) return;
				_selectedItem = value;
				if (value != null && value.Group != null && !value.Group.Expanded)
				{
					SetExpanded(value.Group, true);
					// A GroupExpandChanged handler may have selected another item meanwhile.
					if (_selectedItem != value) return;
				}
				Invalidate();
				if (SelectedItemChanged != null) SelectedItemChanged(this, new NavigationBarItemChangedEventArgs(value));
			}
		}

		void ISupportInitialize.BeginInit()
		{
			_initializing = true;
			SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			_initializing = false;
			ResumeLayout();
			Invalidate();
		}

		/// <summary>
		/// A docked bar fills its parent once it is created, also where the parent's designer code left its layout
		/// pending (ResumeLayout(false)) and nothing else lays the parent out, as when a screen is built while the
		/// window already shows.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			if (Dock != DockStyle.None && Parent != null) Parent.PerformLayout(this, "Dock");
		}

		internal void SetExpanded(NavigationBarGroup group, bool expand)
		{
			if (group.Expanded == expand) return;
			// While the designer code sets the bar up, the state is only recorded, as its groups have no items yet.
			if (_initializing)
			{
				if (expand && AutoCollapse)
					foreach (NavigationBarGroup other in _groups)
						if (other != group) other.SetExpandedState(false);
				group.SetExpandedState(expand);
				return;
			}
			bool hasSelected = _selectedItem != null && group.Items.Contains(_selectedItem);
			NavigationBarGroupChangingEventArgs changing = new NavigationBarGroupChangingEventArgs(group, expand, hasSelected);
			if (GroupExpandChanging != null) GroupExpandChanging(this, changing);
			if (changing.Canceled) return;
			if (expand && AutoCollapse)
			{
				foreach (NavigationBarGroup other in _groups)
				{
					if (other != group && other.Expanded)
					{
						other.SetExpandedState(false);
						if (GroupExpandChanged != null) GroupExpandChanged(this, new NavigationBarGroupChangedEventArgs(other));
					}
				}
			}
			group.SetExpandedState(expand);
			Invalidate();
			if (GroupExpandChanged != null) GroupExpandChanged(this, new NavigationBarGroupChangedEventArgs(group));
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			foreach (KeyValuePair<Rectangle, object> area in _hitAreas)
			{
				if (!area.Key.Contains(e.Location)) continue;
				NavigationBarGroup group = area.Value as NavigationBarGroup;
				NavigationBarItem item = area.Value as NavigationBarItem;
				if (group != null && group.Enabled) SetExpanded(group, !group.Expanded);
				else if (item != null && item.Enabled) SelectedItem = item;
				return;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			_hitAreas.Clear();
			int y = 0;
			int headerHeight = GroupFont.Height + 8;
			int itemHeight = Font.Height + 6;
			TextFormatFlags align = CaptionPanel.Flags(TextAlignment) | TextFormatFlags.EndEllipsis;
			foreach (NavigationBarGroup group in _groups)
			{
				Rectangle header = new Rectangle(0, y, Width - 1, headerHeight);
				bool selected = _selectedItem != null && group.Items.Contains(_selectedItem);
				Color back = selected ? SelectedGroupBackColor : ColorCalculator.AdjustLuminance(BackColor, 900, ColorCalculator.Mode.RGB);
				Color fore = !Enabled || !group.Enabled ? SystemColors.GrayText : selected ? SelectedGroupForeColor : ForeColor;
				RoundEdgeStyles edges = group.Expanded ? RoundEdgeStyles.Top : RoundEdgeStyles.All;
				PaintShapes.PaintFrame(g, header, back, Color.Transparent, 0, new Size(CurveExtent, CurveExtent), CurveExtent > 0 ? edges : RoundEdgeStyles.None);
				Rectangle headerText = Rectangle.Inflate(header, -6, 0);
				if (group.Image != null)
				{
					g.DrawImage(group.Image, headerText.X, header.Y + (header.Height - group.Image.Height) / 2);
					headerText.X += group.Image.Width + 4;
					headerText.Width -= group.Image.Width + 4;
				}
				TextRenderer.DrawText(g, group.Text, GroupFont, headerText, fore, align);
				_hitAreas.Add(new KeyValuePair<Rectangle, object>(header, group));
				y += headerHeight;
				if (group.Expanded)
				{
					foreach (NavigationBarItem item in group.Items)
					{
						if (!item.Visible) continue;
						Rectangle row = new Rectangle(ItemIndent, y, Width - ItemIndent - 1, itemHeight);
						if (item == _selectedItem)
						{
							using (Brush b = new SolidBrush(Color.FromArgb(60, SelectedGroupBackColor))) g.FillRectangle(b, row);
						}
						Rectangle text = Rectangle.Inflate(row, -4, 0);
						if (item.Image != null)
						{
							g.DrawImage(item.Image, text.X, row.Y + (row.Height - item.Image.Height) / 2);
							text.X += item.Image.Width + 4;
							text.Width -= item.Image.Width + 4;
						}
						using (Font font = new Font(Font, item == _selectedItem ? FontStyle.Bold : Font.Style))
						{
							TextRenderer.DrawText(g, item.Text, font, text, item.Enabled && Enabled ? ForeColor : SystemColors.GrayText, align);
						}
						_hitAreas.Add(new KeyValuePair<Rectangle, object>(row, item));
						y += itemHeight;
					}
				}
				y += GapHeight;
			}
		}
	}
}
