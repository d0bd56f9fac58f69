/*
 * Runs jobs whose form or outcome depends on the model the simulated instruments report. These
 * cover which program-manager variant opens, errors on detection, premium and FM windows,
 * remote-control activation, curves following a gain change, other families' program managers,
 * accessories, signal processing and follow-up. Fit sets the model on both sides and creates a
 * named client. RunModal wraps JobSteps.Answer with a timer that keeps confirming the data-logging
 * notice, so only the job's own modal form reaches the callback. Find searches a control tree by
 * type and optional name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The jobs that depend on the simulated instruments' model, chosen as the stand-in's setting does.</summary>
	public class InstrumentJobTests : IDisposable
	{
		/// <summary>The next test finds the default model on both sides, no client selected and the client screen.</summary>
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		/// <summary>Puts the model on both sides and selects a new client, who is fitted with it.</summary>
		private static ICurrentPatient Fit(string model)
		{
			// Both arguments receive the same model, so each side reports it.
			SimulatedProgrammingInterface.Configure(model, model);
			ICurrentPatient patient = JobSteps.NewClient();
			// The last name embeds the model; the FM test looks for it in its window.
			patient.GetPersonalData().LastName = "Client" + model;
			return patient;
		}

		/// <summary>
		/// Runs the action; the modal form that it opens is inspected, closed and returned. The notice that the
		/// simulated instruments' learnt preferences were applied, shown on each activation, is confirmed.
		/// </summary>
		private static Form RunModal(Action action, Action<Form> inspect = null)
		{
			// The timer ticks every 50 ms while the modal form runs, clicking OK on each visible
			// notice. The using block disposes the timer once Answer returns.
			using (Timer notices = new Timer { Interval = 50 })
			{
				notices.Tick += delegate
				{
					// ToList copies the matches first, because clicking OK closes forms while
					// OpenForms is being enumerated.
					foreach (FormDataLoggingUPLWarning notice in Application.OpenForms.OfType<FormDataLoggingUPLWarning>().Where(f => f.Visible).ToList())
						JobSteps.Click(notice, "buttonOK");
				};
				notices.Start();
				// Only a modal form that is not the notice counts as the job's form. The inspect
				// callback is optional, so it is invoked only when given.
				return JobSteps.Answer<Form>(action, f => inspect?.Invoke(f), f => f.Modal && !(f is FormDataLoggingUPLWarning));
			}
		}

		private static void Execute(CommandKey key)
		{
			Commands.Manager.Commands[key].Execute();
		}

		/// <summary>
		/// Searches depth-first: each child is tested before its own descendants, and an earlier
		/// sibling's whole subtree is searched before a later sibling. A null name matches any
		/// control of type T, and the method returns null when nothing matches.
		/// </summary>
		private static T Find<T>(Control parent, string name = null) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T && (name == null || c.Name == name))
					return (T)c;
				T found = Find<T>(c, name);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void ProgramManagerOpensTheVariantOfTheModel()
		{
			ModuleHost.Start();
			// Each case pairs a model with the program-manager form type expected for it.
			var cases = new[]
			{
				Tuple.Create(SimulatedProgrammingInterface.DefaultModel, typeof(FormProgramManager)),
				Tuple.Create("Bangkok_V", typeof(FormProgramManagerBangkok)),
				Tuple.Create("Chicago_V", typeof(FormProgramManagerChicago)),
				Tuple.Create("MicroExtra_V", typeof(FormProgramManagerAutomatic)),
				Tuple.Create("Jakarta_V", typeof(FormProgramManagerJakarta)),
				Tuple.Create("MicroPower_III", typeof(FormProgramManagerMicroPowerIII)),
				Tuple.Create("MicroPower_IX", typeof(FormProgramManager)),
				Tuple.Create("PlatformA_V", typeof(FormNewProgramManager)),
				Tuple.Create("PlatformB_V", typeof(FormNewProgramManager)),
				Tuple.Create("PlatformC_III", typeof(FormProgramManagerAutomatic)),
				Tuple.Create("NairobiD_V", typeof(FormNewProgramManager)),
				Tuple.Create("NairobiD_III", typeof(FormNewProgramManagerNairobiD)),
				Tuple.Create("NanoBTE_III", typeof(FormProgramManagerAutomatic)),
				Tuple.Create("NanoBTE_V", typeof(FormProgramManagerChicago)),
			};
			foreach (var c in cases)
			{
				// Each case fits a new client with its model inside its own UiThread.Run.
				UiThread.Run(() =>
				{
					Fit(c.Item1);
					// The value stays -1 if the form has no comboP2 or the callback never ran.
					int p2Items = -1;
					Form shown = RunModal(() => Execute(Commands.CmdProgramManager), f =>
					{
						System.Windows.Forms.ComboBox p2 = Find<System.Windows.Forms.ComboBox>(f, "comboP2");
						p2Items = p2 == null ? -1 : p2.Items.Count;
					});
					Assert.True(shown != null && shown.GetType() == c.Item2, c.Item1 + ": " + (shown == null ? "none" : shown.GetType().Name));
					// Only the generic program manager must offer more than one program for its
					// free P2 slot.
					if (c.Item2 == typeof(FormProgramManager))
						Assert.True(p2Items > 1, c.Item1 + ": the free slot P2 offers " + p2Items + " programs");
				});
			}
		}

		[Fact]
		public void DeviceErrorOnDetectionShowsTheExceptionFormWithTheSelectedDetailTabFilled()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				// The device error is switched off again in finally, so later tests detect
				// normally.
				SimulatedProgrammingInterface.DeviceError = true;
				try
				{
					Assert.IsType<FormException>(RunModal(() => Execute(Commands.CmdDetectHi), f =>
					{
						// Show Details, then the Stack tab
						JobSteps.ClickLink(f, "linkShowDetails");
						((System.Windows.Forms.TabControl)JobSteps.Find(f, "tabInfo")).SelectedTab = (TabPage)JobSteps.Find(f, "tabStack");
						Assert.NotEmpty(((System.Windows.Forms.ListView)JobSteps.Find(f, "lstStackTrace")).Items);
					}));
				}
				finally { SimulatedProgrammingInterface.DeviceError = false; }
			});
		}

		[Fact]
		public void PremiumJobsOpenWithAPremiumModel()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The premium dialogs are opened with a client fitted with this model.
				Fit("SIM.BTE.02");
				Assert.IsType<FormAutoPilotPreferences>(RunModal(() => Execute(Commands.CmdAutoPilotPreferences)));
				Assert.IsType<FormSTTDialog>(RunModal(() => Execute(Commands.CmdSTTInitialFit)));
			});
		}

		[Fact]
		public void FmSoftwareOpensItsWindowForTheClient()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				RunModal(() => Execute(Commands.CmdStartFMSoftware));
				// The FM window is found by its name among the open forms. Single fails if there
				// is none or more than one.
				Form fm = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FMModule");
				// Its first control must show the last name that Fit gave the client.
				Assert.Contains("Client" + SimulatedProgrammingInterface.DefaultModel, fm.Controls[0].Text);
				JobSteps.Click(fm, "buttonOK");
				Assert.True(fm.IsDisposed, "the FM window stays open");
			});
		}

		[Fact]
		public void CodeActivationRecordsTheRemoteControl()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				Execute(Commands.CmdActivateRemoteControl);
				var accepted = FittingUtils.CurrentPatient.ProgramManagerNode.GetAcceptedSerialNumbers();
				// The remote control's serial number must be among the first group of accepted
				// serial numbers.
				Assert.Contains(SimulatedProgrammingInterface.RemoteControlSerialNumber, accepted[0].Cast<int>());
			}, 60);
		}

		/// <summary>The level at 1 kHz of the response drawn for the left ear.</summary>
		private static double LeftResponseAt1k(Form form)
		{
			// The first binaural display found is used, and its first curve display is taken as
			// the left ear.
			ZalleRo.AppPlatform.Gui.CurveDisplayControl left = Find<BinauralCurveDisplay>(form).CurveDisplay[0];
			ZalleRo.AppPlatform.Gui.GraphLine response = left.GraphLines.Single(l => l.TextLegend == "Curve.Response");
			// Reads the Y value where X is exactly 1000. IndexOf returns -1 if 1000.0 is missing,
			// and the indexing then throws.
			return response.DataPoints.YValues[Array.IndexOf(response.DataPoints.XValues, 1000.0)];
		}

		[Fact]
		public void CurveDisplayFollowsAGainChange()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				Commands.Execute(Commands.CmdSelectForm, typeof(FormFollowUp));
				// The idle pass updates the commands before the curve-display command's enabled
				// state is checked.
				Commands.Manager.Idle();
				Assert.True(Commands.Manager.Commands[Commands.CmdCurveDisplay].Enabled);
				Execute(Commands.CmdCurveDisplay);
				FormCurveDisplay form = FormCurveDisplay.Instance;
				// offline: an activation shows the learning notice, whose creation closes the open dialogs
				bool online = GuiConfig.OnlineActivation;
				GuiConfig.OnlineActivation = false;
				try
				{
					double before = LeftResponseAt1k(form);
					ProgramNode program = (ProgramNode)FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left).BaseProgramNode;
					// Adding 5 to the base program's gain offset and notifying both sides must
					// raise the drawn level at 1 kHz by 5. Assert.Equal checks it to one decimal
					// place.
					program.GainOffset += 5;
					FittingTools.NotifyFittingChanged(null, Side.Both);
					Assert.Equal(before + 5, LeftResponseAt1k(form), 1);
				}
				finally
				{
					GuiConfig.OnlineActivation = online;
					form.Close();
				}
			});
		}

		private static void Choose(Form form, string combo, ProgramTypeBaseType type)
		{
			System.Windows.Forms.ComboBox box = (System.Windows.Forms.ComboBox)JobSteps.Find(form, combo);
			// Selects the first list entry whose program has the given type; First throws if there
			// is none.
			box.SelectedItem = box.Items.Cast<ListEntry>().First(i => ((IProgramItem)i.Value).Type == type);
		}

		[Fact]
		public void ProgramManagersOfOtherFamiliesChangeTheProgramsOnTheirSlots()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = Fit("Bangkok_V");
				JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdProgramManager].Execute(), JobSteps.Reply.To<FormProgramManagerBangkok>(form =>
				{
					Choose(form, "comboP1", ProgramTypeBaseType.P2);
					Choose(form, "comboP2", ProgramTypeBaseType.P3);
					// The program of P2 chosen for P1 swaps the two, each keeping its program (the screen tells of the swap).
					ushort p3 = patient.ProgramManagerNode.GetProgramItem(ProgramSelectorID.P2).ProgramId;
					Choose(form, "comboP1", ProgramTypeBaseType.P3);
					// Choosing P3 for P1 swaps the two slots, so P1 now holds that same program
					// id.
					Assert.Equal(p3, patient.ProgramManagerNode.GetProgramItem(ProgramSelectorID.P1).ProgramId);
					((System.Windows.Forms.CheckBox)JobSteps.Find(form, "checkBoxEasyPhone")).Checked = true;
					JobSteps.Click(form, "buttonOK");
				}), ModuleFaultUseTests.MessageBoxAnswer("OK"), JobSteps.Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				IProgramManagerNode pm = patient.ProgramManagerNode;
				Assert.Equal(ProgramTypeBaseType.P3, pm.GetProgramItem(ProgramSelectorID.P1).Type);
				Assert.Equal(ProgramTypeBaseType.P2, pm.GetProgramItem(ProgramSelectorID.P2).Type);
				Assert.Equal(FittingStrategyType.DWDRC, patient.FittingStrategy);
				ClientStoreJobTests.SaveAndRestart();
				// The EasyPhone tick must survive the save and restart as the EasyTC sniffer.
				Assert.True(FittingUtils.CurrentPatient.ProgramManagerNode.IsSnifferEnabled(ProgramSelectorID.EasyTC), "EasyPhone is not ticked after a restart");
				// The second family keeps EasyPhone on its own selector, here given the Noise
				// program.
				patient = Fit("MicroPower_III");
				JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdProgramManager].Execute(), JobSteps.Reply.To<FormProgramManagerMicroPowerIII>(form =>
				{
					((System.Windows.Forms.CheckBox)JobSteps.Find(form, "checkBoxEasyPhone")).Checked = true;
					Choose(form, "comboEasyPhone", ProgramTypeBaseType.Noise);
					JobSteps.Click(form, "buttonOK");
				}));
				Assert.Equal(ProgramTypeBaseType.Noise, patient.ProgramManagerNode.GetProgramItem(ProgramSelectorID.EasyPhone).Type);
				Assert.True(patient.ProgramManagerNode.IsSnifferEnabled(ProgramSelectorID.EasyPhone));
			});
		}

		[Fact]
		public void SavingSynchronizesTheAccessoriesAndTheUpgradeListsTheConnectedOne()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				CommonData.AccessoryManagerNode.AddAccessory(AccessoriesHelper.CommButtonId);
				string question = null;
				// The ?? operator keeps only the first message box text shown.
				MsgBoxHandler asked = (sender, e) => question = question ?? e.Text;
				MsgBox.AfterShow += asked;
				try
				{
					// Message boxes are recognised by their type being nested in MessageBox and
					// are answered Yes. The synchronization dialog is taken only once its start
					// button is enabled again.
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdSynchronizeAccessories].Execute(),
						JobSteps.Reply.To<Form>(box => box.DialogResult = DialogResult.Yes, box => box.GetType().DeclaringType == typeof(MessageBox)),
						// closed once the synchronization has ended (its start button enabled again)
						JobSteps.Reply.To<FormAccessorySynchronizationDialog>(form => { }, form => ((Control)JobSteps.Find(form, "buttonStartSynchronization")).Enabled));
				}
				finally { MsgBox.AfterShow -= asked; }
				Assert.Equal("Accessories.SaveResult.Unknown", question);
				// After the synchronization, the MyPilot accessory must be selected.
				Assert.True(AccessoriesHelper.GetIsAccessoryHibanSelected(AccessoriesHelper.MyPilotId));
				int listed = -1;
				JobSteps.Answer<FormAccessoriesUpgrade>(() => Commands.Manager.Commands[Commands.CmdAccessoriesUpgrade].Execute(), form =>
				{
					// Until waits for the detected-accessories tree to hold nodes before they are
					// counted.
					JobSteps.Until(() => ((DevExpress.XtraTreeList.TreeList)JobSteps.Find(form, "treeListDetectedAccessories")).Nodes.Count > 0);
					listed = ((DevExpress.XtraTreeList.TreeList)JobSteps.Find(form, "treeListDetectedAccessories")).Nodes.Count;
				});
				// the MyPilot on the interface and the client's CommButton, held within reach
				Assert.Equal(2, listed);
			}, 60);
		}

		[Fact]
		public void SignalProcessingShowsItsStrategiesAndTheResponseFollowsTheChoice()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit("Hongkong_I");
				((ProgramNode)FittingUtils.CurrentPatient.GetCurrentFitting(Side.Left).BaseProgramNode).GainOffset = 10;
				Control form = MainFormManager.Instance.SelectForm(typeof(IpfgForms.FormSignalProcessing)).Control;
				System.Windows.Forms.ComboBox strategies = (System.Windows.Forms.ComboBox)JobSteps.Find(form, "cbx_FittingStrategyAll");
				// An item height below the font height would clip the strategy names.
				Assert.True(strategies.ItemHeight >= strategies.Font.Height, "the strategies are drawn " + strategies.ItemHeight + " px high");
				ZalleRo.AppPlatform.Gui.CurveDisplayControl left = ((BinauralCurveDisplay)form.Controls.Find("binauralCurveDisplay", true).First()).CurveDisplay[0];
				// Indexes the response's Y values by the position of 1000 in
				// FittingNode.Frequencies.
				Func<double> at1k = () => left.GraphLines.Single(l => l.TextLegend == "Curve.Response").DataPoints.YValues[Array.IndexOf(FittingNode.Frequencies, 1000.0)];
				// With GainOffset 10, the response at 1 kHz must read 75, and 70 after Linear is
				// chosen, each to one decimal place.
				Assert.Equal(75, at1k(), 1);
				strategies.SelectedItem = strategies.Items.Cast<ListEntry>().Single(e => (FittingStrategyType)e.Value == FittingStrategyType.Linear);
				Assert.Equal(70, at1k(), 1);
				// Returns to the client data screen after the check.
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}

		[Fact]
		public void FollowUpOpensTheDataLoggingView()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				Control followUp = MainFormManager.Instance.SelectForm(typeof(FormFollowUp)).Control;
				// Answer returns the data-logging dialog that the follow-up button opened, and it
				// must not be null.
				Assert.NotNull(JobSteps.Answer<FormDataLoggingDialog>(() => JobSteps.Click(followUp, "buttonDataLogging"), form => { }));
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}

		[Fact]
		public void FollowUpReleasesItsBlinkTimerWhenItIsLeft()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				Fit(SimulatedProgrammingInterface.DefaultModel);
				Control followUp = MainFormManager.Instance.SelectForm(typeof(FormFollowUp)).Control;
				bool released = false;
				// Field reaches the private blink timer, and its Disposed event is hooked before
				// the screen is left.
				JobSteps.Field<System.Windows.Forms.Timer>(followUp, "_blinkerDataLogging").Disposed += delegate { released = true; };
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
				// Leaving follow-up for client data must have disposed the timer.
				Assert.True(released);
			});
		}
	}
}
