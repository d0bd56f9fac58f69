// Stand-in for DevExpress.XtraBars.BarSubItem: a menu entry that opens a sub menu of other bar items.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Controls;

namespace DevExpress.XtraBars
{
	/// <summary>
	/// Each link gets its own drop-down and its own child links, and all of them are rebuilt
	/// whenever LinksPersistInfo changes. Releasing a link releases its children as well. No Popup
	/// event is raised here, unlike DevExpress.
	/// </summary>
	public class BarSubItem : BarItem
	{
		private readonly LinksInfo _linksPersistInfo = new LinksInfo();
		private readonly Dictionary<BarItemLink, List<BarItemLink>> _children = new Dictionary<BarItemLink, List<BarItemLink>>();

		public BarSubItem()
		{
			_linksPersistInfo.Changed += delegate { RebuildAll(); };
		}

		public LinksInfo LinksPersistInfo
		{
			get { return _linksPersistInfo; }
		}

		protected override ToolStripItem CreateStripItem(bool onToolBar)
		{
			if (onToolBar)
				return new ToolStripDropDownButton();
			return new ToolStripMenuItem();
		}

		protected override void OnClick(BarItemLink link)
		{
			// A sub menu opens its drop-down; one without entries acts as a command.
			if (_linksPersistInfo.Count == 0)
				RaiseItemClick(link);
		}

		protected override void UpdateStripItem(BarItemLink link, ToolStripItem stripItem)
		{
			base.UpdateStripItem(link, stripItem);
			ToolStripDropDownItem dropDownItem = (ToolStripDropDownItem)stripItem;
			if (!_children.ContainsKey(link))
			{
				SubMenuBarControl dropDown = new SubMenuBarControl(link);
				dropDownItem.DropDown = dropDown;
				_children[link] = new List<BarItemLink>();
				Rebuild(link);
			}
		}

		protected override void ReleaseLink(BarItemLink link)
		{
			List<BarItemLink> children;
			if (_children.TryGetValue(link, out children))
			{
				ReleaseLinks(((ToolStripDropDownItem)link.StripItem).DropDownItems, children);
				_children.Remove(link);
			}
		}

		private void Rebuild(BarItemLink link)
		{
			List<BarItemLink> children = _children[link];
			ToolStripItemCollection target = ((ToolStripDropDownItem)link.StripItem).DropDownItems;
			ReleaseLinks(target, children);
			BuildLinks(target, _linksPersistInfo, false, children);
		}

		private void RebuildAll()
		{
			foreach (BarItemLink link in new List<BarItemLink>(_children.Keys))
				Rebuild(link);
		}
	}
}
