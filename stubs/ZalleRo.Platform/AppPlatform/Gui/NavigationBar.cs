// Stand-in for the platform's navigation bar: group headers that open to show their items; clicking
// an item selects it and raises SelectedItemChanged.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBar : System.Windows.Forms.Panel, ISupportInitialize
	{
		private readonly GroupCollection _groups;
		private NavigationBarItem _selectedItem;
		private bool _initializing;
		private Font _groupFont;

		public event NavigationBarItemChangedEventHandler SelectedItemChanged;
		public event NavigationBarGroupChangingEventHandler GroupExpandChanging;
		public event NavigationBarGroupChangedEventHandler GroupExpandChanged;

		public NavigationBar()
		{
			_groups = new GroupCollection(this);
			AutoScroll = true;
			GapHeight = 4;
			ItemIndent = 6;
			CurveExtent = 15;
			TextAlignment = ContentAlignment.MiddleLeft;
			SelectedGroupBackColor = SystemColors.Highlight;
			SelectedGroupForeColor = SystemColors.HighlightText;
		}

		public GroupCollection Groups
		{
			get { return _groups; }
		}

		/// <summary>When true, opening a group closes the others.</summary>
		public bool AutoCollapse { get; set; }

		public int CurveExtent { get; set; }

		/// <summary>Space between the groups, in pixels.</summary>
		public int GapHeight { get; set; }

		public int ItemIndent { get; set; }

		public Font GroupFont
		{
			get { return _groupFont ?? Font; }
			set { _groupFont = value; RebuildLayout(); }
		}

		public ContentAlignment TextAlignment { get; set; }

		public Color SelectedGroupBackColor { get; set; }

		public Color SelectedGroupForeColor { get; set; }

		/// <summary>The selected item; setting it opens its group and raises SelectedItemChanged.</summary>
		public NavigationBarItem SelectedItem
		{
			get { return _selectedItem; }
			set
			{
				if (_selectedItem == value)
					return;
				_selectedItem = value;
				if (value != null && value.Group != null && !value.Group.Expanded)
					SetExpanded(value.Group, true);
				RebuildLayout();
				if (SelectedItemChanged != null && value != null)
					SelectedItemChanged(this, new NavigationBarItemChangedEventArgs(value));
			}
		}

		public void BeginInit()
		{
			_initializing = true;
		}

		public void EndInit()
		{
			_initializing = false;
			RebuildLayout();
		}

		/// <summary>Opens or closes the group as the user's click does: GroupExpandChanging may cancel.</summary>
		private void ToggleGroup(NavigationBarGroup group)
		{
			bool willExpand = !group.Expanded;
			NavigationBarGroupChangingEventArgs e = new NavigationBarGroupChangingEventArgs(group, willExpand,
				_selectedItem != null && _selectedItem.Group == group);
			if (GroupExpandChanging != null)
				GroupExpandChanging(this, e);
			if (e.Canceled)
				return;
			SetExpanded(group, willExpand);
		}

		private void SetExpanded(NavigationBarGroup group, bool expanded)
		{
			if (expanded && AutoCollapse)
			{
				foreach (NavigationBarGroup other in _groups)
				{
					if (other != group && other.Expanded)
					{
						other.Expanded = false;
						if (GroupExpandChanged != null)
							GroupExpandChanged(this, new NavigationBarGroupChangedEventArgs(other));
					}
				}
			}
			group.Expanded = expanded;
			if (GroupExpandChanged != null)
				GroupExpandChanged(this, new NavigationBarGroupChangedEventArgs(group));
		}

		/// <summary>Builds the header buttons and item links from the groups.</summary>
		internal void RebuildLayout()
		{
			if (_initializing || IsDisposed)
				return;
			SuspendLayout();
			while (Controls.Count > 0)
			{
				Control old = Controls[0];
				Controls.RemoveAt(0);
				old.Dispose();
			}
			int y = 0;
			foreach (NavigationBarGroup group in _groups)
			{
				NavigationBarGroup current = group;
				System.Windows.Forms.Button header = new System.Windows.Forms.Button();
				header.Text = group.Text;
				header.Image = group.Image;
				header.ImageAlign = ContentAlignment.MiddleLeft;
				header.TextAlign = TextAlignment;
				header.Font = GroupFont;
				header.FlatStyle = FlatStyle.Flat;
				header.Enabled = Enabled && group.Enabled;
				bool selectedGroup = _selectedItem != null && _selectedItem.Group == group;
				if (selectedGroup)
				{
					header.BackColor = SelectedGroupBackColor;
					header.ForeColor = SelectedGroupForeColor;
				}
				header.SetBounds(0, y, ClientSize.Width, header.PreferredSize.Height + 4);
				header.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
				header.Click += delegate { RunAfterClick(delegate { ToggleGroup(current); }); };
				Controls.Add(header);
				y = header.Bottom;
				if (group.Expanded)
				{
					foreach (NavigationBarItem item in group.Items)
					{
						if (!item.Visible)
							continue;
						NavigationBarItem currentItem = item;
						LinkLabel link = new LinkLabel();
						link.Text = item.Text;
						link.AutoSize = false;
						link.TextAlign = TextAlignment;
						link.Enabled = header.Enabled && item.Enabled;
						if (item == _selectedItem)
							link.Font = new Font(Font, FontStyle.Bold);
						link.SetBounds(ItemIndent, y + 2, ClientSize.Width - ItemIndent, link.PreferredHeight + 4);
						link.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
						link.LinkClicked += delegate { RunAfterClick(delegate { SelectedItem = currentItem; }); };
						Controls.Add(link);
						y = link.Bottom;
					}
				}
				y += GapHeight;
			}
			ResumeLayout();
		}

		/// <summary>Runs a click's action after the click, since the action rebuilds the clicked control.</summary>
		private void RunAfterClick(MethodInvoker action)
		{
			if (IsHandleCreated)
				BeginInvoke(action);
			else
				action();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			RebuildLayout();
		}

		public class GroupCollection : Collection<NavigationBarGroup>
		{
			private readonly NavigationBar _owner;

			internal GroupCollection(NavigationBar owner)
			{
				_owner = owner;
			}

			public void AddRange(NavigationBarGroup[] groups)
			{
				foreach (NavigationBarGroup group in groups)
					Add(group);
			}

			protected override void InsertItem(int index, NavigationBarGroup group)
			{
				group.Bar = _owner;
				base.InsertItem(index, group);
				_owner.RebuildLayout();
			}

			protected override void RemoveItem(int index)
			{
				NavigationBarGroup group = this[index];
				base.RemoveItem(index);
				group.Bar = null;
				if (_owner.SelectedItem != null && _owner.SelectedItem.Group == group)
					_owner.SelectedItem = null;
				_owner.RebuildLayout();
			}

			protected override void SetItem(int index, NavigationBarGroup group)
			{
				group.Bar = _owner;
				base.SetItem(index, group);
				_owner.RebuildLayout();
			}

			protected override void ClearItems()
			{
				foreach (NavigationBarGroup group in this)
					group.Bar = null;
				base.ClearItems();
				_owner.RebuildLayout();
			}
		}
	}
}
