// Stand-in for DevExpress.XtraBars.Bar: a tool bar or the main menu of a BarManager, shown as a ToolStrip or MenuStrip.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
	/// <summary>
	/// CreateStrip builds a new strip from the settings of that moment. After that, only Visible
	/// and changes to LinksPersistInfo reach it, so DockStyle, Appearance and OptionsBar set later
	/// wait for the next CreateStrip, unlike DevExpress, which applies them at once.
	/// </summary>
	public class Bar
	{
		private readonly LinksInfo _linksPersistInfo = new LinksInfo();
		private readonly List<BarItemLink> _links = new List<BarItemLink>();
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly BarOptions _optionsBar = new BarOptions();
		private ToolStrip _strip;
		private bool _visible = true;

		public Bar()
		{
			BarName = string.Empty;
			_linksPersistInfo.Changed += delegate { RebuildLinks(); };
		}

		public string BarName { get; set; }
		public string Text { get; set; }
		public BarManager Manager { get; internal set; }
		public BarDockStyle DockStyle { get; set; }
		public BarCanDockStyle CanDockStyle { get; set; }
		public int DockCol { get; set; }
		public int DockRow { get; set; }
		public int Offset { get; set; }
		public Point FloatLocation { get; set; }

		public AppearanceObject Appearance
		{
			get { return _appearance; }
		}

		public BarOptions OptionsBar
		{
			get { return _optionsBar; }
		}

		public LinksInfo LinksPersistInfo
		{
			get { return _linksPersistInfo; }
		}

		public bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				if (_strip != null)
					_strip.Visible = value;
			}
		}

		/// <summary>The tool strip that shows the bar, once the manager has built it.</summary>
		internal ToolStrip Strip
		{
			get { return _strip; }
		}

		internal bool IsMainMenu
		{
			get { return Manager != null && Manager.MainMenu == this; }
		}

		internal ToolStrip CreateStrip(ToolStripRenderer renderer, Color backColor)
		{
			DestroyStrip();
			_strip = IsMainMenu ? new MenuStrip() : new ToolStrip();
			_strip.Name = BarName;
			_strip.Tag = this;
			_strip.Text = Text ?? BarName;
			_strip.GripStyle = _optionsBar.DrawDragBorder ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
			// Left- and right-docked bars both become left-docked vertical strips, and Bottom,
			// like every other style, lays out as a top strip.
			_strip.Dock = DockStyle == BarDockStyle.Left || DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Left : System.Windows.Forms.DockStyle.Top;
			if (_optionsBar.MultiLine && _strip.Dock == System.Windows.Forms.DockStyle.Top)
				_strip.LayoutStyle = ToolStripLayoutStyle.Flow;
			if (renderer != null)
				_strip.Renderer = renderer;
			Color back = _appearance.GetBackColor(backColor);
			if (!back.IsEmpty)
				_strip.BackColor = back;
			_strip.Visible = _visible;
			RebuildLinks();
			return _strip;
		}

		internal void DestroyStrip()
		{
			if (_strip == null)
				return;
			BarItem.ReleaseLinks(_strip.Items, _links);
			if (_strip.Parent != null)
				_strip.Parent.Controls.Remove(_strip);
			_strip.Dispose();
			_strip = null;
		}

		private void RebuildLinks()
		{
			if (_strip == null)
				return;
			BarItem.ReleaseLinks(_strip.Items, _links);
			BarItem.BuildLinks(_strip.Items, _linksPersistInfo, !IsMainMenu, _links);
		}
	}
}
