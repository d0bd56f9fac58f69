/*
 * Selects every visible, tagged item of the navigation bar in turn, once a client exists. Each
 * selection must make the current form the type whose full name is in the item's Tag. Bar searches
 * the window's control tree depth first for the first visible bar.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Navigation: every item of the navigation bar opens its screen once a client is selected and instruments are detected.</summary>
	public class NavigationJobTests
	{
		private static NavigationBar Bar(Control root)
		{
			foreach (Control child in root.Controls)
			{
				// A hidden bar is skipped without searching inside it, and the first visible bar
				// in child order wins.
				NavigationBar bar = child as NavigationBar ?? Bar(child);
				if (bar != null && bar.Visible)
					return bar;
			}
			return null;
		}

		[Fact]
		public void EveryItemOfTheNavigationBarOpensItsScreen()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// Lets the command manager run its idle update before the items' Enabled flags are
				// checked.
				Commands.Manager.Idle();
				NavigationBar bar = Bar(ModuleHost.Window);
				Assert.NotNull(bar);
				// Items without a Tag name no screen and are left out. At least ten items must
				// remain.
				NavigationBarItem[] items = bar.Groups.SelectMany(g => g.Items).Where(i => i.Visible && i.Tag != null).ToArray();
				Assert.True(items.Length >= 10, items.Length + " items");
				foreach (NavigationBarItem item in items)
				{
					Assert.True(item.Enabled, item.Text + " is disabled");
					bar.SelectedItem = item;
					// DoEvents lets the selection's handlers run before the current form is read.
					Application.DoEvents();
					IFormBase screen = MainFormManager.Instance.CurrentForm;
					Assert.True(screen != null && screen.GetType().FullName == (string)item.Tag, item.Text + " did not open " + item.Tag);
					Assert.False(screen.Control.IsDisposed);
				}
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}
	}
}
