// Stand-in for the platform's multi check box: a panel holding a list of check boxes, one per item, laid out in a column or a row.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class MultiCheckBox : Panel
	{
		private readonly LayoutCollection<CheckBox> _items;
		private uint _itemGap = 5;
		private uint _itemHeight = 20;
		private Orientation _orientation = Orientation.Vertical;

		/// <summary>Raised when an item is checked or unchecked; the event's control is the check box.</summary>
		public event ControlEventHandler CheckChanged;

		public MultiCheckBox()
		{
			_items = new LayoutCollection<CheckBox>(this);
		}

		public LayoutCollection<CheckBox> Items
		{
			get { return _items; }
		}

		public uint ItemGap
		{
			get { return _itemGap; }
			set { _itemGap = value; PerformLayout(); }
		}

		public uint ItemHeight
		{
			get { return _itemHeight; }
			set { _itemHeight = value; PerformLayout(); }
		}

		public Orientation Orientation
		{
			get { return _orientation; }
			set { _orientation = value; PerformLayout(); }
		}

		/// <summary>The tags of the checked items.</summary>
		public object[] CheckedItems
		{
			get
			{
				List<object> tags = new List<object>();
				foreach (CheckBox box in _items)
				{
					if (box.Checked) tags.Add(box.Tag);
				}
				return tags.ToArray();
			}
		}

		public CheckBox AddItem(string text, object tag)
		{
			CheckBox box = new CheckBox();
			box.Text = text;
			box.Tag = tag;
			box.AutoSize = false;
			box.CheckedChanged += new EventHandler(OnItemCheckedChanged);
			_items.Add(box);
			return box;
		}

		private void OnItemCheckedChanged(object sender, EventArgs e)
		{
			if (CheckChanged != null) CheckChanged(this, new ControlEventArgs((Control)sender));
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			System.Drawing.Rectangle area = DisplayRectangle;
			int pos = 0;
			int count = Math.Max(1, _items.Count);
			foreach (CheckBox box in _items)
			{
				if (_orientation == Orientation.Vertical)
				{
					box.SetBounds(area.Left, area.Top + pos, area.Width, (int)_itemHeight);
					pos += (int)(_itemHeight + _itemGap);
				}
				else
				{
					int width = (area.Width - (int)_itemGap * (count - 1)) / count;
					box.SetBounds(area.Left + pos, area.Top, width, (int)_itemHeight);
					pos += width + (int)_itemGap;
				}
			}
			// A vertical box grows to the height of its items (a docked one takes its parent's).
			int height = pos - (int)_itemGap + Height - area.Height;
			if (_orientation == Orientation.Vertical && Dock == DockStyle.None && height > Height)
				Height = height;
		}
	}
}
