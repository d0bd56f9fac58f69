namespace ZalleRo.FittingApp.Fentanix
{
	using System.Windows.Forms;
	using AppPlatform = ZalleRo.AppPlatform;

	/// <summary>
	/// handles Navigation Bar events
	/// </summary>
	public class NavBarCommandTriggerAgent : AppPlatform.GuiFramework.CommandTriggerAgent
	{
		/// <summary>
		/// Binds navigation bar
		/// </summary>
		/// <param name="item">Item</param>
		/// <param name="cmd">Command</param>
		public override void TriggerAdded(object item, AppPlatform.GuiFramework.IAppCommand cmd)
		{
			AppPlatform.Gui.NavigationBar navBar = (AppPlatform.Gui.NavigationBar) item;
			// One handler serves every bound navigation bar; the command is resolved per bar from
			// the event sender.
			navBar.SelectedItemChanged += new AppPlatform.Gui.NavigationBarItemChangedEventHandler(navBar_SelectedItemChanged);
			base.TriggerAdded(item, cmd);
		}
		/// <summary>
		/// Removes navigation bar events
		/// </summary>
		/// <param name="item">Item</param>
		/// <param name="cmd">Command</param>
		public override void TriggerRemoved(object item, AppPlatform.GuiFramework.IAppCommand cmd)
		{
			AppPlatform.Gui.NavigationBar navBar = (AppPlatform.Gui.NavigationBar) item;
			navBar.SelectedItemChanged -= new AppPlatform.Gui.NavigationBarItemChangedEventHandler(navBar_SelectedItemChanged);
			base.TriggerRemoved(item, cmd);
		}
		/// <summary>
		/// Enables/disables navigation bar
		/// </summary>
		/// <param name="item">Item</param>
		/// <param name="bEnable">Enable flag</param>
		public override void Enable(object item, bool bEnable)
		{
			AppPlatform.Gui.NavigationBar navBar = (AppPlatform.Gui.NavigationBar) item;
			navBar.Enabled = bEnable;
		}
		/// <summary>
		/// Shows/hides navigation bar
		/// </summary>
		/// <param name="item">Item</param>
		/// <param name="bVisible">Visible flag</param>
		public override void Visible(object item, bool bVisible)
		{
			AppPlatform.Gui.NavigationBar navBar = (AppPlatform.Gui.NavigationBar) item;
			navBar.Visible = bVisible;
		}
		/// <summary>
		/// Checks navigation bar
		/// </summary>
		/// <param name="item">Item</param>
		/// <param name="bCheck">Check flag</param>
		public override void Check(object item, bool bCheck)
		{}
		private void navBar_SelectedItemChanged(object sender, AppPlatform.Gui.NavigationBarItemChangedEventArgs e)
		{
			// The sender is the navigation bar that was registered as the trigger.
			AppPlatform.GuiFramework.IAppCommand cmd = base.GetCommandForTrigger(sender);
			if ( e.Item.Tag != null )
			{
				// Items without a Tag are ignored, so selecting one runs no command.
				cmd.Execute(e.Item.Tag);
			}
		}
	}
}
