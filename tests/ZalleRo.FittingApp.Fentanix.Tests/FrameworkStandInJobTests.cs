using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppPlatform.Gui;
using ToolBarButton = ZalleRo.AppPlatform.Gui.ToolBarButton;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Jobs that stood on the platform's controls and services: the wizard's step list and mode button, ...</summary>
	public class FrameworkStandInJobTests
	{
		private static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		private static FentanixGuiContainer Gui
		{
			get { return (FentanixGuiContainer)ModuleHost.Container; }
		}

		/// <summary>Switches to the wizard as the mode popup does, runs check on it and switches back.</summary>
		private static void InWizard(Action<WizFormContainer> check)
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Commands.Execute(Commands.CmdSelectWizardContainer);
				try { check(Assert.IsType<WizFormContainer>(Gui.SelectedFormContainer)); }
				finally { Commands.Execute(Commands.CmdSelectStandardContainer); }
				Assert.IsType<StdFormContainer>(Gui.SelectedFormContainer);
			}, 60);
		}

		[Fact]
		public void WizardStepListFillsItsPanelSoThatEveryStepShows()
		{
			InWizard(wiz =>
			{
				Control panel = Field<Control>(wiz, "wizNavigationPanel");
				NavigationBar bar = Field<NavigationBar>(panel, "navigationBar");
				Assert.Equal(panel.ClientRectangle, bar.Bounds);
				Assert.Equal(5, bar.Groups.Count);
			});
		}

		[Fact]
		public void WizardModeButtonDrawsItsArrowWhereAClickOpensThePopup()
		{
			InWizard(wiz =>
			{
				ToolBarButton button = Field<ToolBarButton>(wiz, "buttonFittingMode");
				Assert.Equal(DropDownClickArea.Arrow, button.DropDownClickArea);
				using (Bitmap image = new Bitmap(button.Width, button.Height))
				{
					button.DrawToBitmap(image, new Rectangle(Point.Empty, button.Size));
					Color fore = button.ForeColor;
					// the arrow: pixels of the fore colour in the 14 px at the right edge that open the popup
					Assert.Contains(Enumerable.Range(button.Width - 14, 14).SelectMany(x => Enumerable.Range(0, button.Height), (x, y) => image.GetPixel(x, y)),
						c => c.ToArgb() == fore.ToArgb());
				}
			});
		}

		[Fact]
		public void ColourSelectorShowsEachSidesComboBesideItsColourPanel()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				using (HiColorSelector selector = new HiColorSelector { Size = new Size(480, 120) })
				{
					foreach (string column in new[] { "columnControl3", "columnControl4" })
					{
						ColumnControl control = Field<ColumnControl>(selector, column);
						control.PerformLayout();
						Control combo = control.Controls.OfType<System.Windows.Forms.ComboBox>().Single();
						Control panel = control.Controls.OfType<HiColorPanel>().Single();
						Assert.False(combo.Bounds.IntersectsWith(panel.Bounds), column + ": the combo lies under the colour panel");
					}
				}
			});
		}
	}
}
