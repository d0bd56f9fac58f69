// Stand-in for the platform's navigation bar item: a link in a group of the navigation bar.
using System.ComponentModel;

namespace ZalleRo.AppPlatform.Gui
{
	[ToolboxItem(false)]
	public class NavigationBarItem : Component
	{
		private string _text = string.Empty;
		private bool _enabled = true;
		private bool _visible = true;

		internal NavigationBarGroup Group { get; set; }

		public string Text
		{
			get { return _text; }
			set { _text = value ?? string.Empty; Changed(); }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled != value)
				{
					_enabled = value;
					Changed();
				}
			}
		}

		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible != value)
				{
					_visible = value;
					Changed();
				}
			}
		}

		public object Tag { get; set; }

		private void Changed()
		{
			if (Group != null)
				Group.NotifyChanged();
		}

		public override string ToString()
		{
			return _text;
		}
	}
}
