/*
 * Drives the running application through user jobs on simulated instruments. Each test starts the
 * module host and runs its steps on the UI thread. It fits a fresh client with a chosen simulated
 * model through Fit, opens dialogs, sets their controls by name and then checks what was stored.
 * Fit, HiOptions, Radio, WithNotices and Entry are shared helpers, and ProgramManagerJobTests
 * calls Fit and WithNotices' neighbours too. xUnit disposes the class after each test, so every
 * test relies on RestoreDefaultInstruments to undo the model it configured. Tests that switch
 * containers or change communication links put them back in finally blocks, so a failing assert
 * does not carry that state into the next test.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.PropertyProgram;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The instruments' options, the wireless fitting device, AutoPilot preferences and data logging as the user sets them.</summary>
	public class InstrumentOptionsJobTests : IDisposable
	{
		/// <summary>The next test finds the default model on both sides, no client selected and the client screen.</summary>
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		/// <summary>
		/// Configures the simulated programming interface with the same model string for both
		/// arguments, then creates a new client and returns it as the patient the rest of the test
		/// works on.
		/// </summary>
		internal static ICurrentPatient Fit(string model)
		{
			SimulatedProgrammingInterface.Configure(model, model);
			return JobSteps.NewClient();
		}

		/// <summary>
		/// Each call clicks the control named tbHiOptions and hands the FormHiOptionsDialog that
		/// opens to answer. A second call therefore opens a fresh dialog that reads back what the
		/// first one saved with OK.
		/// </summary>
		private static void HiOptions(Action<Form> answer)
		{
			JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), answer);
		}

		/// <summary>
		/// Find searches the whole control tree because searchAllChildren is true, and the first
		/// match is taken. A missing name throws IndexOutOfRangeException, and a control of another
		/// type fails the cast.
		/// </summary>
		private static System.Windows.Forms.RadioButton Radio(Form form, string name)
		{
			return (System.Windows.Forms.RadioButton)form.Controls.Find(name, true)[0];
		}

		[Fact]
		public void HiOptionsKeepTheDelayedStartAndThePushButtonMode()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit("SIM.BTE.02");
				HiOptions(form =>
				{
					Radio(form, "radioButtonLongDelay").Checked = true;
					Radio(form, "radioButtonPBVolumeControl").Checked = true;
					// The choices are kept only through OK; the second dialog checks that they
					// were written.
					JobSteps.Click(form, "buttonOK");
				});
				HiOptions(form =>
				{
					// The long-delay button's Tag holds the value string it stands for, here
					// "slow".
					Assert.Equal("slow", Radio(form, "radioButtonLongDelay").Tag);
					Assert.True(Radio(form, "radioButtonLongDelay").Checked);
					Assert.True(Radio(form, "radioButtonPBVolumeControl").Checked);
				});
				// a model with a program toggle keeps the toggle off once the volume control is chosen
				Fit("PlatformB_V");
				HiOptions(form =>
				{
					// A fresh PlatformB_V client starts with the program toggle selected before
					// the volume control replaces it.
					Assert.True(Radio(form, "radioButtonPBProgramToggle").Checked);
					Radio(form, "radioButtonPBVolumeControl").Checked = true;
					JobSteps.Click(form, "buttonOK");
				});
				HiOptions(form => Assert.True(Radio(form, "radioButtonPBVolumeControl").Checked));
			});
		}

		[Fact]
		public void PairedWirelessFittingDeviceIsConnectedAndDetectsTheInstruments()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The configured links are saved before they are emptied, so the finally block can
				// put the same array back whatever the outcome.
				string[] links = ChinookConfig.CommunicationAvailableLinks;
				// The property program model is fetched once. The wizard reply polls it for the
				// selected device, and the finally block clears the pairing through it.
				IPropertyProgramModel model = (IPropertyProgramModel)CommonData.ComponentManager.GetComponent("PropertyProgramModel", "PropertyProgramModel", null, true).GetInterface("IPropertyProgramModel");
				try
				{
					ChinookConfig.CommunicationAvailableLinks = new string[0];
					Fit(SimulatedProgrammingInterface.DefaultModel);
					bool battery = false;
					string remark = null;
					// The command is answered by two replies, one for the pairing wizard and one
					// for the status form. Each reply handles the form of its own type.
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdShowWFDStatus].Execute(),
						JobSteps.Reply.To<PPWizardMainForm>(wizard =>
						{
							JobSteps.Click(wizard, "buttonNext");
							// The selection is waited for instead of being read at once, so the
							// UniqueId assert that follows sees the paired device.
							JobSteps.Until(() => model.GetSelectedWirelessFittingDevice(PhysicalInterface.WFD) != null);
							Assert.Equal("WFD0000001", model.GetSelectedWirelessFittingDevice(PhysicalInterface.WFD).UniqueId);
							JobSteps.Click(wizard, "buttonClose");
						}),
						JobSteps.Reply.To<FormWFDStatus>(status =>
						{
							// The battery icon's visibility and the error text are captured into
							// locals and asserted only after Answer has returned.
							battery = JobSteps.Field<Control>(status, "picWFDBattery").Visible;
							remark = JobSteps.Field<Control>(status, "laErrorMessage").Text;
						}));
					Assert.True(battery);
					Assert.DoesNotContain("Msg.WFD.FDLostConnection", remark);
					JobSteps.Answer<FormUnifiedDetectionOk>(() => Commands.Manager.Commands[Commands.CmdDetectHi].Execute(),
						form => Assert.DoesNotContain(",", ((Control)JobSteps.Find(form, "labelInterface")).Text));
					Assert.Equal(FittingDevice.WFD, CommonData.HiNode.GetDetectionResult().Device);
				}
				finally
				{
					ChinookConfig.CommunicationAvailableLinks = links;
					// The pairing made in the wizard is cleared on the first device in range, so
					// later tests do not start with a paired device.
					model.ClearPairedBTFittingDevice(PropertyProgramModel.DevicesInRange[0]);
				}
			});
		}
		/// <summary>Runs the action, confirming the notice that learnt preferences were applied whenever it shows.</summary>
		internal static void WithNotices(Action action)
		{
			// The WinForms timer ticks every 50 ms on the message loop, which keeps running inside
			// modal dialogs. It can therefore confirm notices while action is blocked. Disposing
			// the timer at the end of the using block stops it.
			using (Timer notices = new Timer { Interval = 50 })
			{
				notices.Tick += delegate
				{
					// ToList copies the visible warnings first, because clicking OK closes a form
					// and changes Application.OpenForms during the loop.
					foreach (FormDataLoggingUPLWarning notice in Application.OpenForms.OfType<FormDataLoggingUPLWarning>().Where(f => f.Visible).ToList())
						JobSteps.Click(notice, "buttonOK");
				};
				notices.Start();
				action();
			}
		}

		/// <summary>
		/// Single throws unless the combo lists the type exactly once, so each call also asserts
		/// that the type is offered once. Every item must be a ListEntry whose Value is an
		/// IProgramItem.
		/// </summary>
		private static ListEntry Entry(System.Windows.Forms.ComboBox combo, ProgramTypeBaseType type)
		{
			return combo.Items.Cast<ListEntry>().Single(e => ((IProgramItem)e.Value).Type == type);
		}

		[Fact]
		public void AutoPilotPreferencesStartAtNoneAndKeepTheChosenPriorities()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				WithNotices(() =>
				{
					Fit("SIM.BTE.02");
					IProgramManagerNode programs = FittingUtils.CurrentPatient.ProgramManagerNode;
					// P1 gets a Speech program so that Entry finds one Speech entry in both
					// combos. ApplyChanges commits it before the dialog reads the programs.
					programs.SetProgramItem(ProgramSelectorID.P1, new ProgramItem(ProgramTypeBaseType.Speech, ProgramTypeBaseType.Base));
					programs.ApplyChanges();
					JobSteps.Answer<FormAutoPilotPreferences>(() => Commands.Manager.Commands[Commands.CmdAutoPilotPreferences].Execute(), form =>
					{
						System.Windows.Forms.ComboBox high = (System.Windows.Forms.ComboBox)form.Controls.Find("comboHighestPriority", true)[0];
						System.Windows.Forms.ComboBox low = (System.Windows.Forms.ComboBox)form.Controls.Find("comboLowestPriority", true)[0];
						// Assert.Same compares references, so the selected item must be the very
						// ListEntry object held in the combo's items.
						Assert.Same(Entry(high, ProgramTypeBaseType.None), high.SelectedItem);
						Assert.Same(Entry(low, ProgramTypeBaseType.None), low.SelectedItem);
						high.SelectedItem = Entry(high, ProgramTypeBaseType.Speech);
						// the same program chosen for the lowest priority leaves the highest without one
						low.SelectedItem = Entry(low, ProgramTypeBaseType.Speech);
						Assert.Same(Entry(high, ProgramTypeBaseType.None), high.SelectedItem);
						// With Universal as highest and Speech as lowest, OK stores both. The
						// mixed mode manager is read after WithNotices has returned and its timer
						// is gone.
						high.SelectedItem = Entry(high, ProgramTypeBaseType.Universal);
						JobSteps.Click(form, "buttonOK");
					});
				});
				Assert.Equal(ProgramTypeBaseType.Universal, FittingUtils.CurrentPatient.MixedModeManager.HighPriority.Type);
				Assert.Equal(ProgramTypeBaseType.Speech, FittingUtils.CurrentPatient.MixedModeManager.LowPriority.Type);
			});
		}

		[Fact]
		public void DataLoggingApplyAllAppliesBothSidesAndABarItsOwnSide()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				IProgramManagerNode programs = FittingUtils.CurrentPatient.ProgramManagerNode;
				programs.SetProgramItem(ProgramSelectorID.P1, new ProgramItem(ProgramTypeBaseType.Speech, ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				DataLoggingHelper helper = DataLoggingHelper.Instance;
				// Single expects the Speech program on P1 to be the only manual program with an
				// average volume correction on the right side. Its id is then checked on both
				// sides.
				ushort speech = helper.DLProvider(Side.Right).AverageVolCorrManualProgramIDs.Single();
				// The follow-up screen is selected so that its buttonDataLogging can be clicked to
				// open the dialog.
				Control followUp = MainFormManager.Instance.SelectForm(typeof(FormFollowUp)).Control;
				JobSteps.Answer<FormDataLoggingDialog>(() => JobSteps.Click(followUp, "buttonDataLogging"), form =>
				{
					// The manual preference control is reached through the field names
					// dataLoggingSelector and dataLoggingUserPreferenceManual.
					DataLoggingUserPreference preference = JobSteps.Field<DataLoggingUserPreference>(JobSteps.Field<DataLoggingSelector>(form, "dataLoggingSelector"), "dataLoggingUserPreferenceManual");
					Assert.False(helper.DLProvider(Side.Right).IsAverageVolCorrApplied(speech));
					JobSteps.Click(preference, "buttonApplyAll");
					Assert.True(helper.DLProvider(Side.Left).IsAverageVolCorrApplied(speech));
					Assert.True(helper.DLProvider(Side.Right).IsAverageVolCorrApplied(speech));
					// a click on the right side's bar takes the correction back on that side only
					ZalleRo.FittingApp.GuiApplication.GuiImpl.BarChart chart = JobSteps.Field<ZalleRo.FittingApp.GuiApplication.GuiImpl.BarChart>(JobSteps.Field<DataLoggingBarChart>(preference, "dataLoggingBarChartRight"), "barChart");
					// The click point is the centre of the first bar, horizontally, at half the
					// chart height; the cast truncates the position to whole pixels.
					int x = (int)chart.GetBarCenteredXPosition(chart.Bars[0]);
					// OnMouseClick is protected on Control, so reflection raises the click on the
					// chart as a mouse click would.
					typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, chart.Height / 2, 0) });
					Assert.False(helper.DLProvider(Side.Right).IsAverageVolCorrApplied(speech));
					Assert.True(helper.DLProvider(Side.Left).IsAverageVolCorrApplied(speech));
				});
				// The client screen is selected again so the next test starts from it.
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}
		[Fact]
		public void WizardEndsTheFittingOfAModelWithoutACommButtonBridgeOnItsPlainForm()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit("SIM.ITE.01");
				Commands.Manager.Commands[Commands.CmdSelectWizardContainer].Execute();
				try
				{
					// The cast throws unless the module host's container is a
					// FentanixGuiContainer, and the assert requires the selected container to be
					// the wizard container.
					WizFormContainer wizard = Assert.IsType<WizFormContainer>(((FentanixGuiContainer)ModuleHost.Container).SelectedFormContainer);
					// what the wizard's first step posted runs while it shows, as the idle loop runs it
					Commands.Manager.Idle();
					// The test jumps straight to the end-fitting step, and the form then shown
					// must be the plain FormEndFittingWiz.
					JobSteps.Field<WizNavigation>(wizard, "wizNavigation").InitStep(FittingStepKey.EndFitting, null);
					Assert.IsType<FormEndFittingWiz>(MainFormManager.Instance.CurrentForm);
				}
				finally
				{
					// Idle runs whatever is still posted before the standard container is selected
					// and the client screen is restored.
					Commands.Manager.Idle();
					Commands.Manager.Commands[Commands.CmdSelectStandardContainer].Execute();
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
				}
			}, 60);
		}

		[Fact]
		public void WizardVoiceMessagesSwitchedOnWriteTheirDefaultsToTheInstruments()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Starting from Male and disabled makes the default written later visible as a
				// change in the simulated memory.
				ZalleRo.AppPlatform.HIManager.IVoiceMessageProvider voice = Fit("SIM.BTE.02").GetCurrentHiNode().GetVoiceMessageProvider();
				voice.CurrentSex = "Male";
				voice.Enabled = false;
				voice.ApplyChanges();
				Commands.Manager.Commands[Commands.CmdSelectWizardContainer].Execute();
				try
				{
					WizFormContainer wizard = Assert.IsType<WizFormContainer>(((FentanixGuiContainer)ModuleHost.Container).SelectedFormContainer);
					Commands.Manager.Idle();
					JobSteps.Field<WizNavigation>(wizard, "wizNavigation").InitStep(FittingStepKey.EndFitting, null);
					((System.Windows.Forms.CheckBox)JobSteps.Find(MainFormManager.Instance.CurrentForm.Control, "checkBoxVoiceMessages")).Checked = true;
					// The left simulated instrument's memory must now hold Female in place of the
					// Male set before the wizard opened.
					Assert.Equal("Female", SimulatedProgrammingInterface.Get(Side.Left).Memory["VoiceMessage.Sex"]);
				}
				finally
				{
					Commands.Manager.Idle();
					Commands.Manager.Commands[Commands.CmdSelectStandardContainer].Execute();
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
				}
			}, 60);
		}
	}
}
