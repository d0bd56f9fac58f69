// Stand-in for DevExpress.XtraBars.PopupMenu: a context menu of bar items, on a WinForms ContextMenuStrip.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	/// <summary>
	/// This stub derives from ContextMenuStrip, whereas the DevExpress PopupMenu is a component,
	/// not a WinForms control.
	/// </summary>
	public class PopupMenu : ContextMenuStrip, ISupportInitialize
	{
		private readonly LinksInfo _linksPersistInfo = new LinksInfo();
		private readonly List<BarItemLink> _links = new List<BarItemLink>();

		public event CancelEventHandler BeforePopup;

		public PopupMenu()
		{
		}

		public PopupMenu(IContainer container) : base(container)
		{
		}

		public BarManager Manager { get; set; }

		public LinksInfo LinksPersistInfo
		{
			get { return _linksPersistInfo; }
		}

		public void ShowPopup(Point screenPoint)
		{
			ShowPopup(Manager, screenPoint);
		}

		public void ShowPopup(BarManager manager, Point screenPoint)
		{
			if (manager != null)
				Manager = manager;
			Show(screenPoint);
		}

		/// <summary>Before opening: asks BeforePopup, then builds the items from the menu's entries as they are now.</summary>
		protected override void OnOpening(CancelEventArgs e)
		{
			if (BeforePopup != null)
				BeforePopup(this, e);
			if (!e.Cancel)
			{
				if (Manager != null)
					Renderer = Manager.GetController().Renderer;
				BarItem.ReleaseLinks(Items, _links);
				BarItem.BuildLinks(Items, _linksPersistInfo, false, _links);
				e.Cancel = Items.Count == 0;
			}
			base.OnOpening(e);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				BarItem.ReleaseLinks(Items, _links);
			base.Dispose(disposing);
		}
	}
}
