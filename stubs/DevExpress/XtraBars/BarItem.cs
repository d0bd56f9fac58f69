// Stand-in for DevExpress.XtraBars.BarItem: a command shown as tool strip items (its links) in bars and menus.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarItem : Component
	{
		private readonly List<BarItemLink> _links = new List<BarItemLink>();
		private string _caption = string.Empty;
		private bool _enabled = true;
		private BarItemVisibility _visibility = BarItemVisibility.Always;
		private Image _glyph;
		private string _hint;
		private BarItemPaintStyle _paintStyle;

		public event ItemClickEventHandler ItemClick;

		public string Name { get; set; }
		public int Id { get; set; }
		public object Tag { get; set; }
		public Guid CategoryGuid { get; set; }
		public BarManager Manager { get; set; }

		public string Caption
		{
			get { return _caption; }
			set { _caption = value ?? string.Empty; UpdateLinks(); }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; UpdateLinks(); }
		}

		public BarItemVisibility Visibility
		{
			get { return _visibility; }
			set { _visibility = value; UpdateLinks(); }
		}

		public Image Glyph
		{
			get { return _glyph; }
			set { _glyph = value; UpdateLinks(); }
		}

		public string Hint
		{
			get { return _hint; }
			set { _hint = value; UpdateLinks(); }
		}

		public BarItemPaintStyle PaintStyle
		{
			get { return _paintStyle; }
			set { _paintStyle = value; UpdateLinks(); }
		}

		/// <summary>The places where this item shows.</summary>
		internal IList<BarItemLink> Links
		{
			get { return _links.AsReadOnly(); }
		}

		/// <summary>Called when a link of the item is clicked.</summary>
		protected virtual void OnClick(BarItemLink link)
		{
			RaiseItemClick(link);
		}

		protected void RaiseItemClick(BarItemLink link)
		{
			if (!_enabled)
				return;
			ItemClickEventArgs e = new ItemClickEventArgs(this, link);
			if (ItemClick != null)
				ItemClick(this, e);
			if (Manager != null)
				Manager.RaiseItemClick(e);
		}

		internal BarItemLink CreateLink(bool onToolBar)
		{
			ToolStripItem stripItem = CreateStripItem(onToolBar);
			BarItemLink link = new BarItemLink(this, stripItem);
			stripItem.Tag = link;
			stripItem.Click += delegate { OnClick(link); };
			_links.Add(link);
			UpdateStripItem(link, stripItem);
			return link;
		}

		internal void RemoveLink(BarItemLink link)
		{
			_links.Remove(link);
			ReleaseLink(link);
		}

		/// <summary>Creates the tool strip item of a new link.</summary>
		protected virtual ToolStripItem CreateStripItem(bool onToolBar)
		{
			if (onToolBar)
				return new ToolStripButton();
			return new ToolStripMenuItem();
		}

		/// <summary>Frees what a link of the item holds.</summary>
		protected virtual void ReleaseLink(BarItemLink link)
		{
		}

		/// <summary>Shows the item's state on the tool strip item of a link.</summary>
		protected virtual void UpdateStripItem(BarItemLink link, ToolStripItem stripItem)
		{
			stripItem.Text = _caption;
			stripItem.Enabled = _enabled;
			stripItem.Available = _visibility != BarItemVisibility.Never && _visibility != BarItemVisibility.OnlyInCustomizing;
			stripItem.Image = _glyph;
			stripItem.ToolTipText = _hint;
			stripItem.Name = Name;
			if (stripItem is ToolStripButton)
			{
				stripItem.DisplayStyle = _glyph == null || _paintStyle == BarItemPaintStyle.Caption || _paintStyle == BarItemPaintStyle.CaptionGlyph
					? (_glyph == null || _paintStyle == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText)
					: ToolStripItemDisplayStyle.Image;
			}
		}

		/// <summary>Shows the item's current state on all its links.</summary>
		protected void UpdateLinks()
		{
			foreach (BarItemLink link in _links.ToArray())
				UpdateStripItem(link, link.StripItem);
		}

		/// <summary>Adds the links of the entries to a tool strip item collection, with separators where groups begin.</summary>
		internal static void BuildLinks(ToolStripItemCollection target, LinksInfo infos, bool onToolBar, List<BarItemLink> created)
		{
			foreach (LinkPersistInfo info in infos)
			{
				if (info.Item == null)
					continue;
				if (info.BeginGroup && target.Count > 0)
					target.Add(new ToolStripSeparator());
				BarItemLink link = info.Item.CreateLink(onToolBar);
				created.Add(link);
				target.Add(link.StripItem);
			}
		}

		/// <summary>Removes links made by BuildLinks from their items and clears the tool strip items.</summary>
		internal static void ReleaseLinks(ToolStripItemCollection target, List<BarItemLink> created)
		{
			foreach (BarItemLink link in created)
				link.Item.RemoveLink(link);
			created.Clear();
			target.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (BarItemLink link in _links.ToArray())
					RemoveLink(link);
			}
			base.Dispose(disposing);
		}
	}
}
