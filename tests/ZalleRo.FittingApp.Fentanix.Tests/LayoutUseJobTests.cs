/*
 * Checks the layout of the running application's screens: that controls lie whole inside their
 * parents, that labels are big enough for their text, that round buttons draw their captions
 * centred and that the e-mail settings mask their passwords. AssertShownIn converts bounds into a
 * common client coordinate system, and AssertTextFits measures word-wrapped text against a size.
 * RoundButtons walks the whole control tree. Tests that change the available links or the
 * simulated serial numbers restore them in finally blocks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.PropertyProgram;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>
	/// There is no Dispose here, so each test that changes the simulator or the links puts them
	/// back itself.
	/// </summary>
	public class LayoutUseJobTests
	{
		[Fact]
		public void SoundTypeTuningStacksItsFourModifiersInsideTheirRow()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				JobSteps.Answer<FormSTTDialog>(() => Commands.Manager.Commands[Commands.CmdSTTInitialFollowUp].Execute(), form =>
				{
					// Lets pending layout messages run before any positions are read.
					Application.DoEvents();
					STTModifierContainer container = (STTModifierContainer)JobSteps.Find(form, "sttModifierContainer");
					STTModifierControl[] modifiers = container.STTModifierControls;
					Assert.All(modifiers, m => Assert.True(m.Top >= 0 && m.Bottom <= container.Height, m.Name + " is cut off"));
					// Starts at 1 so that every modifier is compared with the one before it: they
					// must be stacked in array order with no overlap.
					for (int i = 1; i < modifiers.Length; i++)
						Assert.True(modifiers[i].Top >= modifiers[i - 1].Bottom, modifiers[i].Name + " overlaps the one above");
				});
			});
		}

		/// <summary>The control lies whole inside the client area of the ancestor (as shown, without scrolling).</summary>
		internal static void AssertShownIn(Control ancestor, Control control)
		{
			// Bounds are in the parent's client coordinates, so they go to screen coordinates
			// through the parent and then into the ancestor's client coordinates; any depth works.
			// For example, (10,5) in a parent whose client origin is at screen (100,200) becomes
			// (110,205), which is (20,25) in an ancestor whose client origin is at (90,180).
			Rectangle bounds = ancestor.RectangleToClient(control.Parent.RectangleToScreen(control.Bounds));
			// Contains requires the whole rectangle, so a control partly scrolled or clipped out
			// of view fails.
			Assert.True(ancestor.ClientRectangle.Contains(bounds), control.Name + " " + bounds + " is cut off by " + ancestor.Name + " " + ancestor.ClientRectangle);
		}

		/// <summary>The label is big enough for its text, broken into lines at its width (or at the width of the area where it draws it).</summary>
		internal static void AssertTextFits(Control label, Size area = default(Size))
		{
			// default(Size) is 0×0 and IsEmpty, so a call without an area checks against the
			// label's own size.
			if (area.IsEmpty)
				area = label.Size;
			// A height of 0 with WordBreak leaves the height unbounded and wraps only at the
			// width. A single word wider than the area yields a Width above it and fails.
			Size needed = TextRenderer.MeasureText(label.Text, label.Font, new Size(area.Width, 0), TextFormatFlags.WordBreak);
			Assert.True(needed.Width <= area.Width && needed.Height <= area.Height, label.Name + " " + area + " is too small for its text (" + needed + ")");
		}

		[Fact]
		public void WirelessFittingDeviceScreensShowThePairedDeviceAndTheStatusMessageWhole()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				string[] links = ChinookConfig.CommunicationAvailableLinks;
				IPropertyProgramModel model = (IPropertyProgramModel)CommonData.ComponentManager.GetComponent("PropertyProgramModel", "PropertyProgramModel", null, true).GetInterface("IPropertyProgramModel");
				try
				{
					ChinookConfig.CommunicationAvailableLinks = new string[0];
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdShowWFDStatus].Execute(),
						Reply.To<PPWizardMainForm>(form =>
						{
							JobSteps.Click(form, "buttonNext");
							PPWizardPairingExists page = null;
							// The lambda assigns page as it polls, so page holds the found wizard
							// page once the wait ends.
							JobSteps.Until(() => (page = form.Controls.Find("PPWizardPairingExists", true).OfType<PPWizardPairingExists>().FirstOrDefault()) != null);
							Assert.NotNull(page);
							Control list = page.Controls.Find("pnICubeList", true).Single();
							Control title = page.Controls.Find("panelTitle", true).Single();
							// Single requires exactly one paired device item in the list.
							ICubeItemControl device = list.Controls.OfType<ICubeItemControl>().Single();
							foreach (string name in new[] { "laSerialNumber", "laVersion" })
							{
								Control label = device.Controls.Find(name, true).Single();
								AssertTextFits(label);
								AssertShownIn(list, label);
							}
							// Checks that the list itself sits whole inside its pairings panel,
							// not only the labels inside the list.
							AssertShownIn(page.Controls.Find("pnICubePairings", true).Single(), list);
							Assert.False(title.Bounds.IntersectsWith(list.Bounds), "panelTitle overlaps pnICubeList");
							JobSteps.Click(form, "buttonClose");
						}),
						Reply.To<FormWFDStatus>(form =>
						{
							Control message = form.Controls.Find("laErrorMessage", true).Single();
							// the paired device is connected and shows no remark: the label must hold the lost connection's
							message.Text = ZalleRo.AppPlatform.Facade.GuiFramework.GuiStrings.GetString("Msg.WFD.FDLostConnection");
							AssertTextFits(message);
							// The message must end above the dialog's button panel.
							Assert.True(message.Bottom <= form.Controls.Find("panelDialogButtons", true).Single().Top, "laErrorMessage runs under the buttons");
						}));
				}
				finally
				{
					ChinookConfig.CommunicationAvailableLinks = links;
					model.ClearPairedBTFittingDevice(PropertyProgramModel.DevicesInRange[0]);
				}
			});
		}

		[Fact]
		public void LabDetectionShowsEachInstrumentsSideButtonsWithoutScrolling()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// instruments that the fitting device doesn't know yet, so that it asks for their sides
				SimulatedProgrammingInterface.LeftSerialNumber = "L0000025";
				SimulatedProgrammingInterface.RightSerialNumber = "R0000025";
				// The new serial numbers only take effect once the simulator is configured again
				// for both sides.
				SimulatedProgrammingInterface.Configure(Side.Both);
				JobSteps.NewClient();
				string[] links = ChinookConfig.CommunicationAvailableLinks;
				// Offers the wireless fitting device as the only link.
				ChinookConfig.CommunicationAvailableLinks = new[] { FittingDevice.WFD.ToString() };
				try
				{
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdLabOptions].Execute(),
						Reply.To<FormWFDDetection>(form =>
						{
							Control list = form.Controls.Find("pnHIList", true).Single();
							// Waits for the list to be filled, then lets layout run before the
							// radio buttons are measured.
							JobSteps.Until(() => list.Controls.Count > 0);
							Application.DoEvents();
							try
							{
								Assert.True(list.Controls.Count >= 2, "the instruments and the free slot are listed");
								foreach (WFDHIItemControl item in list.Controls.OfType<WFDHIItemControl>())
								{
									AssertShownIn(list, item.Controls.Find("rbLeft", true).Single());
									AssertShownIn(list, item.Controls.Find("rbRight", true).Single());
								}
							}
							finally
							{
								// Chooses the left side on the first detected instrument and reads
								// it in finally, so the dialog moves on even when an assert fails.
								// First throws when nothing is detected.
								WFDHIItemControl found = list.Controls.OfType<WFDHIItemControl>().First(c => c.IsHiDetected);
								((RadioButton)found.Controls.Find("rbLeft", true).Single()).PerformClick();
								JobSteps.Click(form, "buttonReadHi");
							}
						}),
						Reply.To<FormLabOptions>(form => { }, form => form.Controls.Find("checkBoxOR", true).Single().Visible));
				}
				finally
				{
					ChinookConfig.CommunicationAvailableLinks = links;
					// Back to the default serial numbers, applied by configuring both sides again,
					// and no client selected.
					SimulatedProgrammingInterface.LeftSerialNumber = "L0000001";
					SimulatedProgrammingInterface.RightSerialNumber = "R0000001";
					SimulatedProgrammingInterface.Configure(Side.Both);
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}

		[Fact]
		public void DetectionResultShowsTheModelNamesWithTheirLabels()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				JobSteps.Answer<FormUnifiedDetectionOk>(() => Commands.Manager.Commands[Commands.CmdDetectHi].Execute(), form =>
				{
					foreach (string name in new[] { "HiNameLeft", "HiNameRight" })
					{
						Control label = form.Controls.Find(name, true).Single();
						// A line break followed by "(" shows the label on its own line under the
						// model name.
						Assert.Contains("\n(", label.Text);
						AssertTextFits(label);
						AssertShownIn(label.Parent, label);
					}
					JobSteps.Click(form, "buttonAcceptHi");
				});
			}, 60);
		}

		/// <summary>
		/// Depth first, each control before its children, so buttons nested anywhere, even inside
		/// other buttons, are returned.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<ZalleRo.AppPlatform.Gui.RoundButton> RoundButtons(Control root)
		{
			foreach (Control child in root.Controls)
			{
				if (child is ZalleRo.AppPlatform.Gui.RoundButton)
					yield return (ZalleRo.AppPlatform.Gui.RoundButton)child;
				foreach (ZalleRo.AppPlatform.Gui.RoundButton button in RoundButtons(child))
					yield return button;
			}
		}

		[Fact]
		public void FollowUpsRoundButtonsShowTheirCaptionsAsInitialFitsDo()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				foreach (Type screen in new[] { typeof(FormFollowUp), typeof(FormInitialFit) })
				{
					Control form = MainFormManager.Instance.SelectForm(screen).Control;
					Application.DoEvents();
					// Only visible buttons are checked, and at least one must be found on each
					// screen.
					ZalleRo.AppPlatform.Gui.RoundButton[] buttons = RoundButtons(form).Where(b => b.Visible).ToArray();
					Assert.NotEmpty(buttons);
					foreach (ZalleRo.AppPlatform.Gui.RoundButton button in buttons)
					{
						// the caption is drawn centred on the button
						using (Bitmap face = new Bitmap(button.Width, button.Height))
						{
							button.DrawToBitmap(face, new Rectangle(Point.Empty, button.Size));
							int y = button.Height / 2;
							// The background is sampled at the middle column, 2 px from the top,
							// where no caption is drawn.
							Color back = face.GetPixel(button.Width / 2, 2);
							// Scans the middle row from Width/8 across 3/4 of the width and skips
							// the outer eighths, where the round edge is drawn. With a width of 80
							// this scans x = 10 to 69.
							int[] inked = Enumerable.Range(button.Width / 8, button.Width * 3 / 4).Where(x => face.GetPixel(x, y) != back).ToArray();
							Assert.True(inked.Length > 0, screen.Name + "." + button.Name + " shows no caption");
							// The inked span's midpoint must lie within a tenth of the width of
							// the centre. With a width of 80, ink from 30 to 50 has its midpoint
							// at 40, against a centre of 40 and a tolerance of 8.
							Assert.True(Math.Abs((inked.First() + inked.Last()) / 2 - button.Width / 2) <= button.Width / 10, screen.Name + "." + button.Name + " shows its caption off centre: " + inked.First() + "-" + inked.Last() + " of " + button.Width);
						}
					}
				}
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}

		[Fact]
		public void FineTuningSideSelectorsShowTheirThreeButtons()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				foreach (Type screen in new[] { typeof(FormAFT), typeof(FormMFT) })
				{
					Control form = MainFormManager.Instance.SelectForm(screen).Control;
					Application.DoEvents();
					SideSelector selector = form.Controls.Find("sideSelector", true).OfType<SideSelector>().Single();
					// each button as wide as the others (no narrow "both"), side by side inside the selector
					Control[] buttons = new[] { "radioButtonRight", "radioButtonBoth", "radioButtonLeft" }.Select(n => selector.Controls[n]).ToArray();
					// The 1 px of slack allows for integer division. A selector 100 wide needs
					// buttons at least 32 wide.
					Assert.All(buttons, b => Assert.True(b.Width >= selector.Width / 3 - 1, screen.Name + " " + b.Name + " is squeezed: " + b.Bounds + " of " + selector.Size));
					Assert.All(buttons, b => AssertShownIn(selector, b));
					// and the selector whole in its column, row, table and panel
					for (Control parent = selector.Parent; parent != form; parent = parent.Parent)
						AssertShownIn(parent, selector);
				}
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}

		[Fact]
		public void EmailSettingsHideTheSmtpPasswords()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
				{
					foreach (string name in new[] { "tbPassWord1", "tbPassWord2" })
						Assert.NotEqual('\0', ((TextBox)form.Controls.Find(name, true).Single()).PasswordChar);
				});
			});
		}
	}
}
