// Stand-in for DevExpress.XtraBars.BarManager: owns the bar items and bars of a form and shows the bars in its dock controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public class BarManager : Component, ISupportInitialize
	{
		private readonly ManagerCollection<Bar> _bars;
		private readonly ManagerCollection<BarItem> _items;
		private readonly ManagerCollection<BarDockControl> _dockControls;
		private readonly ManagerCollection<BarManagerCategory> _categories;
		private readonly RepositoryItemCollection _repositoryItems = new RepositoryItemCollection();
		private Control _form;
		private Bar _mainMenu;
		private BarAndDockingController _controller;
		private int _initCount;

		public event ItemClickEventHandler ItemClick;

		public BarManager()
		{
			_bars = new ManagerCollection<Bar>(this, delegate(Bar bar) { bar.Manager = this; });
			_items = new ManagerCollection<BarItem>(this, delegate(BarItem item) { item.Manager = this; });
			_dockControls = new ManagerCollection<BarDockControl>(this, AddDockControl);
			_categories = new ManagerCollection<BarManagerCategory>(this, null);
			AllowCustomization = true;
		}

		public BarManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public ManagerCollection<Bar> Bars
		{
			get { return _bars; }
		}

		public ManagerCollection<BarItem> Items
		{
			get { return _items; }
		}

		public ManagerCollection<BarDockControl> DockControls
		{
			get { return _dockControls; }
		}

		public ManagerCollection<BarManagerCategory> Categories
		{
			get { return _categories; }
		}

		public RepositoryItemCollection RepositoryItems
		{
			get { return _repositoryItems; }
		}

		public bool AllowCustomization { get; set; }
		public int MaxItemId { get; set; }

		/// <summary>The form or user control whose dock controls show the bars.</summary>
		public Control Form
		{
			get { return _form; }
			set { _form = value; Build(); }
		}

		public Bar MainMenu
		{
			get { return _mainMenu; }
			set { _mainMenu = value; Build(); }
		}

		public BarAndDockingController Controller
		{
			get { return _controller; }
			set { _controller = value; Build(); }
		}

		/// <summary>The controller in force: this manager's or the default one.</summary>
		public BarAndDockingController GetController()
		{
			return _controller ?? BarAndDockingController.Default;
		}

		public void BeginInit()
		{
			_initCount++;
		}

		public void EndInit()
		{
			if (_initCount > 0)
				_initCount--;
			Build();
		}

		internal void RaiseItemClick(ItemClickEventArgs e)
		{
			if (ItemClick != null)
				ItemClick(this, e);
		}

		private void AddDockControl(BarDockControl dockControl)
		{
			dockControl.Manager = this;
			if (dockControl.DockStyle == BarDockStyle.None)
			{
				// The designer adds the dock controls in the order top, bottom, left, right.
				BarDockStyle[] order = { BarDockStyle.Top, BarDockStyle.Bottom, BarDockStyle.Left, BarDockStyle.Right };
				int index = _dockControls.IndexOf(dockControl);
				if (index >= 0 && index < order.Length)
					dockControl.DockStyle = order[index];
			}
		}

		private BarDockControl FindDockControl(BarDockStyle dockStyle)
		{
			foreach (BarDockControl dockControl in _dockControls)
			{
				if (dockControl.DockStyle == dockStyle)
					return dockControl;
			}
			return null;
		}

		/// <summary>Makes the tool strips of the bars and puts them in the dock controls.</summary>
		private void Build()
		{
			if (_initCount > 0 || _form == null)
				return;
			BarAndDockingController controller = GetController();
			List<Bar> bars = new List<Bar>(_bars);
			// Strips docked at the top are added last-first, so that the first row ends up on top.
			bars.Sort(delegate(Bar a, Bar b)
			{
				int result = b.DockRow.CompareTo(a.DockRow);
				return result != 0 ? result : b.DockCol.CompareTo(a.DockCol);
			});
			foreach (Bar bar in bars)
			{
				BarDockControl dockControl = FindDockControl(bar.DockStyle == BarDockStyle.None ? BarDockStyle.Top : bar.DockStyle);
				Color back = bar.IsMainMenu ? controller.AppearancesBar.MainMenu.GetBackColor(Color.Empty) : controller.AppearancesBar.Bar.GetBackColor(Color.Empty);
				// In this stub each bar becomes a Windows Forms tool strip painted by the
				// controller's renderer, whereas DevExpress draws its bars with its own bar
				// controls and painters rather than tool strips.
				ToolStrip strip = bar.CreateStrip(controller.Renderer, back);
				Control host = dockControl != null ? (Control)dockControl : _form;
				host.Controls.Add(strip);
				if (bar.IsMainMenu && _form is System.Windows.Forms.Form)
					((System.Windows.Forms.Form)_form).MainMenuStrip = (MenuStrip)strip;
			}
			foreach (BarDockControl dockControl in _dockControls)
			{
				dockControl.FitToBars();
				dockControl.Invalidate();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (Bar bar in _bars)
					bar.DestroyStrip();
			}
			base.Dispose(disposing);
		}

		/// <summary>A list of the manager's parts; adding a part hands it to the manager.</summary>
		public class ManagerCollection<T> : Collection<T> where T : class
		{
			private readonly BarManager _owner;
			private readonly Action<T> _added;

			internal ManagerCollection(BarManager owner, Action<T> added)
			{
				_owner = owner;
				_added = added;
			}

			public void AddRange(T[] values)
			{
				foreach (T value in values)
				{
					if (value != null)
						Add(value);
				}
			}

			protected override void InsertItem(int index, T item)
			{
				base.InsertItem(index, item);
				if (_added != null)
					_added(item);
			}
		}
	}
}
