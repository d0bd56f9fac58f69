// Stand-in for the platform's navigation bar group: a heading of a navigation bar with its items, shown when expanded.
using System.Collections.ObjectModel;
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBarGroup
	{
		public class ItemCollection : Collection<NavigationBarItem>
		{
			private readonly NavigationBarGroup _owner;

			internal ItemCollection(NavigationBarGroup owner)
			{
				_owner = owner;
			}

			public void AddRange(NavigationBarItem[] items)
			{
				foreach (NavigationBarItem item in items) Add(item);
			}

			protected override void InsertItem(int index, NavigationBarItem item)
			{
				base.InsertItem(index, item);
				item.Group = _owner;
				_owner.Changed();
			}

			protected override void RemoveItem(int index)
			{
				this[index].Group = null;
				base.RemoveItem(index);
				_owner.Changed();
			}

			protected override void ClearItems()
			{
				foreach (NavigationBarItem item in this) item.Group = null;
				base.ClearItems();
				_owner.Changed();
			}
		}

		private readonly ItemCollection _items;
		private string _text = "";
		private bool _enabled = true;
		private bool _expanded;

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
			set { if (_text != (value ?? "")) { _text = value ?? ""; Changed(); } }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { if (_enabled != value) { _enabled = value; Changed(); } }
		}

		/// <summary>Whether the items show; set by the bar when its heading is clicked.</summary>
		public bool Expanded
		{
			get { return _expanded; }
			set
			{
				if (Bar != null) Bar.SetExpanded(this, value);
				else _expanded = value;
			}
		}

		internal void SetExpandedState(bool expanded)
		{
			_expanded = expanded;
		}

		public Image Image { get; set; }

		public int ImageIndex { get; set; } = -1;

		public object Tag { get; set; }

		internal void Changed()
		{
			if (Bar != null) Bar.Invalidate();
		}
	}
}
