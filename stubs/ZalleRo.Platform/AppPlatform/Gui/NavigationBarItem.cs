// Stand-in for the platform's navigation bar item: an entry of a navigation bar group.
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBarItem
	{
		private string _text = "";
		private bool _enabled = true;
		private bool _visible = true;

		internal NavigationBarGroup Group { get; set; }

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

		public bool Visible
		{
			get { return _visible; }
			set { if (_visible != value) { _visible = value; Changed(); } }
		}

		public Image Image { get; set; }

		public int ImageIndex { get; set; } = -1;

		public object Tag { get; set; }

		private void Changed()
		{
			if (Group != null) Group.Changed();
		}
	}
}
