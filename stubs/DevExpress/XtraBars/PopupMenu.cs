// Stand-in for DevExpress.XtraBars.PopupMenu: a context menu of bar items, shown as a tool strip drop-down.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Controls;

namespace DevExpress.XtraBars
{
	public class PopupMenu : Component, ISupportInitialize
	{
		private readonly LinksInfo _linksPersistInfo = new LinksInfo();
		private readonly List<BarItemLink> _links = new List<BarItemLink>();
		private SubMenuBarControl _dropDown;

		public event CancelEventHandler BeforePopup;
		public event EventHandler Popup;
		public event EventHandler CloseUp;

		public PopupMenu()
		{
		}

		public PopupMenu(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public string Name { get; set; }
		public BarManager Manager { get; set; }

		public LinksInfo LinksPersistInfo
		{
			get { return _linksPersistInfo; }
		}

		/// <summary>True while the menu is shown.</summary>
		public bool Opened
		{
			get { return _dropDown != null && _dropDown.Visible; }
		}

		public void ShowPopup(Point screenPoint)
		{
			ShowPopup(Manager, screenPoint);
		}

		public void ShowPopup(BarManager manager, Point screenPoint)
		{
			if (manager != null)
				Manager = manager;
			CancelEventArgs e = new CancelEventArgs();
			if (BeforePopup != null)
				BeforePopup(this, e);
			if (e.Cancel)
				return;
			SubMenuBarControl dropDown = CreateDropDown();
			if (dropDown.Items.Count == 0)
				return;
			dropDown.Show(screenPoint);
			if (Popup != null)
				Popup(this, EventArgs.Empty);
		}

		public void HidePopup()
		{
			if (_dropDown != null)
				_dropDown.Close();
		}

		/// <summary>Builds the drop-down from the menu's entries as they are now.</summary>
		public SubMenuBarControl CreateDropDown()
		{
			if (_dropDown == null)
			{
				_dropDown = new SubMenuBarControl(null);
				_dropDown.Closed += delegate
				{
					if (CloseUp != null)
						CloseUp(this, EventArgs.Empty);
				};
				if (Manager != null)
					_dropDown.Renderer = Manager.GetController().Renderer;
			}
			BarItem.ReleaseLinks(_dropDown.Items, _links);
			BarItem.BuildLinks(_dropDown.Items, _linksPersistInfo, false, _links);
			return _dropDown;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _dropDown != null)
			{
				BarItem.ReleaseLinks(_dropDown.Items, _links);
				_dropDown.Dispose();
				_dropDown = null;
			}
			base.Dispose(disposing);
		}
	}
}
