// Stand-in for the platform's navigation bar group: a header that expands to show its items.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	[ToolboxItem(false)]
	public class NavigationBarGroup : Component
	{
		private readonly ItemCollection _items;
		private string _text = string.Empty;
		private bool _enabled = true;
		private bool _expanded;
		private Image _image;
		private int _imageIndex = -1;

		public NavigationBarGroup()
		{
			_items = new ItemCollection(this);
		}

		internal NavigationBar Bar { get; set; }

		public ItemCollection Items
		{
			get { return _items; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = value ?? string.Empty; NotifyChanged(); }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					NotifyChanged();
				}
			}
		}

		/// <summary>Whether the items show; set by the bar when the user opens the group.</summary>
		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				if (_expanded != value)
				{
					_expanded = value;
					NotifyChanged();
				}
			}
		}

		public Image Image
		{
			get { return _image; }
			set { _image = value; NotifyChanged(); }
		}

		public int ImageIndex
		{
			get { return _imageIndex; }
			set { _imageIndex = value; NotifyChanged(); }
		}

		public object Tag { get; set; }

		internal void NotifyChanged()
		{
			if (Bar != null)
				Bar.RebuildLayout();
		}

		public override string ToString()
		{
			return _text;
		}

		public class ItemCollection : Collection<NavigationBarItem>
		{
			private readonly NavigationBarGroup _owner;

			internal ItemCollection(NavigationBarGroup owner)
			{
				_owner = owner;
			}

			public void AddRange(NavigationBarItem[] items)
			{
				foreach (NavigationBarItem item in items)
					Add(item);
			}

			protected override void InsertItem(int index, NavigationBarItem item)
			{
				item.Group = _owner;
				base.InsertItem(index, item);
				_owner.NotifyChanged();
			}

			protected override void RemoveItem(int index)
			{
				NavigationBarItem item = this[index];
				base.RemoveItem(index);
				item.Group = null;
				if (_owner.Bar != null && _owner.Bar.SelectedItem == item)
					_owner.Bar.SelectedItem = null;
				_owner.NotifyChanged();
			}

			protected override void SetItem(int index, NavigationBarItem item)
			{
				item.Group = _owner;
				base.SetItem(index, item);
				_owner.NotifyChanged();
			}

			protected override void ClearItems()
			{
				foreach (NavigationBarItem item in this)
					item.Group = null;
				base.ClearItems();
				_owner.NotifyChanged();
			}
		}
	}
}
