/*
 * Checks screens as the user sees them: the client's fields under their labels, accessory controls
 * that are neither cut nor covered, readable captions on the accessory columns, languages written
 * to the settings file, and the container repainting when the fitting mode changes. BoxUnder and
 * WholeInItsColumn lay out the parent first, so the bounds they compare are current. Tests that
 * change shared settings or the mode put them back in finally, so later tests see the defaults.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Jobs that stood on the platform's column, caption panel, settings file and themes: the client's fields under
	/// their labels, the accessories' buttons and colour combos, the accessory columns' names, the languages kept, the
	/// fitting mode's colours.</summary>
	public class ControlStandInJobTests
	{
		/// <summary>The text box right under the label in its column, where the user types what the label names.</summary>
		private static Control BoxUnder(Control label)
		{
			// After layout, the box is the text box nearest below the label's bottom; First throws
			// when no box lies below, which fails the test.
			label.Parent.PerformLayout();
			return label.Parent.Controls.OfType<TextBoxBase>().Where(b => b.Top >= label.Bottom).OrderBy(b => b.Top).First();
		}

		/// <summary>Whether the control lies whole in its column, over none of the column's other controls.</summary>
		private static bool WholeInItsColumn(Control control)
		{
			control.Parent.PerformLayout();
			// Bounds are in the parent's client coordinates, so Contains means the control is not
			// cut off; the second part rejects any overlap with a sibling.
			return control.Parent.ClientRectangle.Contains(control.Bounds)
				&& !control.Parent.Controls.Cast<Control>().Any(c => c != control && c.Bounds.IntersectsWith(control.Bounds));
		}

		/// <summary>
		/// Opens the accessories dialog for a new client from the instruments screen, passes it to
		/// look, and then returns to the client screen.
		/// </summary>
		private static void OnAccessories(System.Action<FormAccessories> look)
		{
			JobSteps.NewClient();
			MainFormManager.Instance.SelectForm(typeof(FormInstrument));
			JobSteps.Answer(() => JobSteps.Click("buttonAccessories"), look);
			MainFormManager.Instance.SelectForm(typeof(FormClientData));
		}

		[Fact]
		public void NewClientsFieldsAreStoredAsTheLabelsAboveThemName()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// No client is selected and the current patient is released, so New Client starts
				// from an empty form.
				ClientTools.UnSelectPatient();
				FittingUtils.PatientNode.ReleaseCurrentPatient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
				Control screen = MainFormManager.Instance.CurrentForm.Control;
				JobSteps.Click(screen, "btn_NewClient");
				// Each box is found through its label, so the test fails when a label sits over a
				// box that stores another field; the phone box is expected to fill WorkPhone.
				BoxUnder((Control)JobSteps.Find(screen, "lbl_FirstName")).Text = "Hanna";
				BoxUnder((Control)JobSteps.Find(screen, "lbl_LastName")).Text = "Kowalski";
				BoxUnder((Control)JobSteps.Find(screen, "lbl_Phone")).Text = "044 555 12 34";
				JobSteps.Click(screen, "btn_ClientDetailsSaveApply");
				IPersonalData client = FittingUtils.CurrentPatient.GetPersonalData();
				Assert.Equal(new[] { "Hanna", "Kowalski", "044 555 12 34" }, new[] { client.FirstName, client.LastName, client.WorkPhone });
			});
		}

		[Fact]
		public void AccessoriesShowTheSynchronizeButtonAndBothSidesColourCombosWhole()
		{
			ModuleHost.Start();
			UiThread.Run(() => OnAccessories(form =>
			{
				// Each control must lie whole in its parent column; the message names the one that
				// fails.
				foreach (string name in new[] { "buttonSynchronizeAccessories", "comboBoxColorRight", "comboBoxColorLeft" })
					Assert.True(WholeInItsColumn((Control)JobSteps.Find(form, name)), name + " is cut or covered");
			}), 60);
		}

		[Fact]
		public void SmartRemoteControlColumnsShowTheirAccessorysName()
		{
			ModuleHost.Start();
			UiThread.Run(() => OnAccessories(form =>
			{
				Control row = (Control)JobSteps.Find(form, "rowControlSmartRemoteControl");
				// Captions come from each SmartAccessoryControl's captionPanel field, taken in the
				// row's control order, so they line up with the expected names.
				CaptionPanel[] captions = row.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<SmartAccessoryControl>())
					.Select(a => JobSteps.Field<CaptionPanel>(a, "captionPanel")).ToArray();
				Assert.Equal(new[] { "Accessories.MyPilot", "Accessories.CommButton" }, captions.Select(c => c.Text).ToArray());
				foreach (CaptionPanel caption in captions)
				{
					// An opaque background in a colour other than the text keeps the name
					// readable.
					Assert.Equal(255, caption.TextBackColor.A);
					Assert.NotEqual(caption.TextForeColor.ToArgb(), caption.TextBackColor.ToArgb());
				}
			}), 60);
		}

		[Fact]
		public void LanguagesChosenInSystemSetupAreKeptInTheSettingsFile()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				try
				{
					JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
					{
						((FeatureSelector)JobSteps.Find(form, "featureSelectorSystemSetup")).SelectedPage = (FeaturePage)JobSteps.Find(form, "featurePageLanguages");
						// Chooses each combo's entry by its culture name: fr for voice messages
						// and de for the accessory language.
						foreach (string[] chosen in new[] { new[] { "comboBoxVoiceMsgLanguage", "fr" }, new[] { "comboBoxRemoteControlLanguage", "de" } })
						{
							System.Windows.Forms.ComboBox box = (System.Windows.Forms.ComboBox)JobSteps.Find(form, chosen[0]);
							box.SelectedItem = box.Items.Cast<ListEntry>().Single(e => ((CultureInfo)e.Value).Name == chosen[1]);
						}
						MsgBox.AutoExporting = true; // the notice to restart takes its default answer
						JobSteps.Click(form, "buttonOK");
					});
					// The file on disk is read, so the check covers what was written and not the
					// settings in memory.
					string[] saved = File.ReadAllLines(ChinookConfig.FileName);
					Assert.Contains("VoiceMessagesLanguage=fr", saved);
					Assert.Contains("AccessoryDefaultLanguage=de", saved);
				}
				finally
				{
					// Sets both languages back to en and saves, so the settings file does not
					// carry the test's choices into later tests.
					ComponentManager.TheManager.ChinookSettings.ModifySetting(ChinookConfigurationConst.VoiceMessagesLanguage, "en");
					CommonData.AccessoryManagerNode.DefaultLanguage = "en";
					ChinookConfig.Save();
				}
			});
		}

		[Fact]
		public void ContainerRepaintsInTheColoursOfTheFittingModeSwitchedTo()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				Control container = ((FentanixGuiContainer)ModuleHost.Container).SelectedFormContainer;
				IPreferencesNode preferences = CommonData.FacadeRoot.GetPreferencesNode();
				// painted counts Paint events, so a repaint after each switch shows that the
				// container took the new colours.
				int painted = 0;
				PaintEventHandler count = (sender, e) => painted++;
				container.Paint += count;
				try
				{
					preferences.SwitchActiveFittingMode(FittingMode.JuniorTeen);
					Commands.Manager.Idle(); // the idle update applies the mode's theme
					Assert.Same(GuiTheme.JuniorTeen, GuiTheme.Current);
					Assert.True(painted > 0, "the container kept the Standard colours");
					// Reset before switching back, so the second check counts only repaints caused
					// by that switch.
					painted = 0;
					preferences.SwitchActiveFittingMode(FittingMode.Standard);
					Commands.Manager.Idle();
					Assert.Same(GuiTheme.Default, GuiTheme.Current);
					Assert.True(painted > 0, "the container kept the JuniorTeen colours");
				}
				finally
				{
					container.Paint -= count;
					// The counter is unhooked and the mode set back to Standard, so later tests
					// start with the default theme.
					preferences.SwitchActiveFittingMode(FittingMode.Standard);
					Commands.Manager.Idle();
				}
			});
		}
	}
}
