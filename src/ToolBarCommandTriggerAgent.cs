namespace ZalleRo.FittingApp.Fentanix
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraBars;
	using AppPlatform=ZalleRo.AppPlatform;

	/// <summary>
	/// contains the shell menu structure of aggregated commands
	/// </summary>
	public class BarEditItemCommandTriggerAgent : AppPlatform.GuiFramework.CommandTriggerAgent
	{
		/// <summary>
		/// binds an editing event-based command to a shell menu item
		/// </summary>
		/// <param name="item"></param>
		/// <param name="cmd"></param>
		public override void TriggerAdded(object item, AppPlatform.GuiFramework.IAppCommand cmd)
		{
			BarEditItem menuItem = item as BarEditItem;
			// The handler is attached before the base records the item-to-command binding.
			menuItem.EditValueChanged += new EventHandler(editItem_EditValueChanged);
			base.TriggerAdded (item, cmd);
		}
		/// <summary>
		/// unbinds a command that had been bound before (i.e. for preventing zombie commands)
		/// </summary>
		/// <param name="item"></param>
		/// <param name="cmd"></param>
		public override void TriggerRemoved(object item, AppPlatform.GuiFramework.IAppCommand cmd)
		{
			BarEditItem menuItem = item as BarEditItem;
			// Removal matches because the delegate targets the same instance method that was
			// added.
			menuItem.EditValueChanged -= new EventHandler(editItem_EditValueChanged);
			base.TriggerRemoved (item, cmd);
		}
		/// <summary>
		/// enables / disables a toolbar menu item
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bEnable"></param>
		public override void Enable(object item, bool bEnable)
		{
			BarEditItem barButton = item as BarEditItem;
			barButton.Enabled = bEnable;
		}
		/// <summary>
		/// does nothing for edit items
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bVisible"></param>
		public override void Visible(object item, bool bVisible)
		{
		}
		/// <summary>
		/// does nothing for edit items
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bCheck"></param>
		public override void Check(object item, bool bCheck)
		{
		}
		public override void SetValue(object item, object val)
		{
			BarEditItem barButton = item as BarEditItem;
			// Setting EditValue raises EditValueChanged, which executes the bound command with the
			// new value.
			barButton.EditValue = val;
		}
		private void editItem_EditValueChanged(object sender, EventArgs e)
		{
			BarEditItem activatedItem = sender as BarEditItem;
			// The command is looked up from the item that raised the event, so one agent serves
			// many items.
			AppPlatform.GuiFramework.IAppCommand cmd = base.GetCommandForTrigger(activatedItem) ;
			cmd.Execute(activatedItem.EditValue);
		}
	}
	// is used for update messages to shell menu bars
	public class BarItemCommandTriggerAgent : AppPlatform.GuiFramework.CommandTriggerAgent
	{
		/// <summary>
		/// binds a click-based command to a shell menu item
		/// </summary>
		/// <param name="item"></param>
		/// <param name="cmd"></param>
		public override void TriggerAdded(object item, AppPlatform.GuiFramework.IAppCommand cmd)
		{
			// A direct cast, so an item of another type throws InvalidCastException here.
			BarItem menuItem = (BarItem)item;
			menuItem.ItemClick += new ItemClickEventHandler(barItem_ItemClick);
			base.TriggerAdded (item, cmd);
		}
		/// <summary>
		/// unbinds a command that had been bound before (i.e. for preventing zombie commands)
		/// </summary>
		/// <param name="item"></param>
		/// <param name="cmd"></param>
		public override void TriggerRemoved(object item, AppPlatform.GuiFramework.IAppCommand cmd)
		{
			BarItem menuItem = (BarItem)item;
			menuItem.ItemClick -= new ItemClickEventHandler(barItem_ItemClick);
			base.TriggerRemoved (item, cmd);
		}
		/// <summary>
		/// enables / disables a toolbar menu item
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bEnable"></param>
		public override void Enable(object item, bool bEnable)
		{
			BarItem barButton = (BarItem)item;
			barButton.Enabled = bEnable;
		}
		/// <summary>
		/// enables / disables a toolbar menu item
		/// </summary>
		/// <param name="item"></param>
		/// <param name="tag"></param>
		/// <param name="bEnable"></param>
		public override void EnableTag(object item, object tag, bool bEnable)
		{
			BarItem barButton = (BarItem)item;
			// Only items whose non-null Tag equals the given tag change state; a null tag changes
			// nothing.
			if (tag != null && barButton.Tag != null && barButton.Tag.Equals(tag))
			{
				barButton.Enabled = bEnable;
			}
		}

		/// <summary>
		/// makes a toolbar item visible / invisible
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bVisible"></param>
		public override void Visible(object item, bool bVisible)
		{
			BarItem barButton = (BarItem)item;
			// Never removes the item from both menus and toolbars; Always shows it everywhere.
			barButton.Visibility =  bVisible? BarItemVisibility.Always: BarItemVisibility.Never;
		}
		/// <summary>
		/// activates or deactivates toolabr button hilite state
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bCheck"></param>
		public override void Check(object item, bool bCheck)
		{
			BarItem barButton = (BarItem)item;
			// Only button and check items have a checked state; other item types are left
			// unchanged.
			if (barButton is BarButtonItem)
				((BarButtonItem)barButton).Down = bCheck;
			else if (barButton is BarCheckItem)
				((BarCheckItem)barButton).Checked = bCheck;
		}
		/// <summary>
		/// sets the button's image via its item as object
		/// </summary>
		/// <param name="item"></param>
		/// <param name="image"></param>
		public override void SetImage(object item, Image image)
		{
			BarItem barButton = (BarItem)item;
			barButton.Glyph = image;
		}
		/// <summary>
		/// sets the button's image via its index
		/// </summary>
		/// <param name="item"></param>
		/// <param name="imageIndex"></param>
		public override void SetImageIndex(object item, int imageIndex)
		{
			// Menu and bar items use the 16 pixel image set.
			SetImage(item, ToolBarImageSet16.GetImage(imageIndex));
		}
		///<summary>
		/// sets the button's tool tip
		/// </summary>
		/// <param name="item"></param>
		/// <param name="toolTip"></param>
		public override void SetToolTip(object item, string toolTip)
		{
			BarItem barButton = (BarItem)item;
			barButton.Hint = toolTip;
		}
		/// <summary>
		/// a click on a specific command triggers a predefined command-specific method
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void barItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			AppPlatform.GuiFramework.IAppCommand cmd = base.GetCommandForTrigger(e.Item) ;
			// This item passes its checked state to the command; every other item passes its Tag,
			// which may be null.
			if (e.Item.Name == "barButtonItemPlainMode")
			{
				cmd.Execute((e.Item as BarCheckItem).Checked);
			}
			else cmd.Execute(e.Item.Tag);
		}
	}
	/// <summary>
	/// agent summarizes the commands that are activated when button is clicked (ToolBarButton)
	/// </summary>
	public class ToolBarButtonCommandTriggerAgent : AppPlatform.GuiFramework.ButtonCommandTriggerAgent
	{
		/// <summary>
		/// empty constructor
		/// </summary>
		public ToolBarButtonCommandTriggerAgent()
		{
		}
		/// <summary>
		/// sets the button's tool tip
		/// </summary>
		/// <param name="item"></param>
		/// <param name="toolTip"></param>
		public override void SetToolTip(object item, string toolTip)
		{
			AppPlatform.Gui.ToolBarButton button = (AppPlatform.Gui.ToolBarButton) item;
			button.ToolTipText = toolTip;
		}
		/// <summary>
		/// sets the button's image via its item as object
		/// </summary>
		/// <param name="item"></param>
		/// <param name="image"></param>
		public override void SetImage(object item, Image image)
		{
			AppPlatform.Gui.ToolBarButton button = (AppPlatform.Gui.ToolBarButton) item;
			button.Image = image;
		}
		/// <summary>
		/// sets the button's image via its index
		/// </summary>
		/// <param name="item"></param>
		/// <param name="imageIndex"></param>
		public override void SetImageIndex(object item, int imageIndex)
		{
			// Toolbar buttons use the 24 pixel image set.
			SetImage(item, ToolBarImageSet.GetImage(imageIndex));
		}
		/// <summary>
		/// shows or hides the button's hilite border
		/// </summary>
		/// <param name="item"></param>
		/// <param name="bHilite"></param>
		public override void Hilite(object item, bool bHilite)
		{
			AppPlatform.Gui.ToolBarButton button = (AppPlatform.Gui.ToolBarButton) item;
			// Color.Empty clears the highlight border; the yellow value is the highlight colour.
			button.BorderColor = bHilite ? Color.FromArgb(255, 244, 64):Color.Empty;
		}
	}
}
