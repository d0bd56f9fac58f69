/*
 * Drives whole jobs through the application's screens and checks what they leave behind. Each test
 * starts the module host and runs its steps inside UiThread.Run. It opens a screen by command or
 * toolbar click, answers the dialogs that come up with JobSteps replies, then asserts on patient
 * data, preferences, mixer or player state, or the memory of the simulated instruments. Tests that
 * change shared configuration, static fields or instrument models set them back in finally blocks
 * or at the end, so later tests start from defaults. Two recursive Nodes helpers flatten tree-list
 * nodes and control trees, and ClickPlot turns graph coordinates into a mouse press through
 * reflection.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix.IpfgForms;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Jobs run through the screens to their result: the coupling's vent and RECD, the support report, the feedback test,
	/// end fitting, preferences, audiogram points, activation, accessories, measurement settings, sound setup and frequency compression.</summary>
	public class AuditJobTests
	{
		[Fact]
		public void AcousticCouplingVentChangedAndConfirmedIsKept()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				string chosen = null;
				JobSteps.Answer<FormAcousticParamsDialog>(() => JobSteps.Click("tbAcousticParams"), form =>
				{
					// the vent of both ears (right and left panel)
					foreach (ImageComboBox vent in form.Controls.Find("Vent", true).OfType<ImageComboBox>())
					{
						// Toggling between indexes 1 and 2 always changes the vent, whatever it
						// started at: index 1 becomes 2, and any other index becomes 1. Only the
						// last panel's tag survives in chosen, so the asserts below expect both
						// panels to end on the same item.
						vent.SelectedIndex = vent.SelectedIndex == 1 ? 2 : 1;
						chosen = (string)((ImageComboBoxItem)vent.SelectedItem).Tag;
					}
					JobSteps.Click(form, "buttonOK");
				});
				// The vent's ToString must equal the item's tag, both in the working coupling of
				// each ear and in the origin coupling of the right ear.
				Assert.Equal(chosen, patient.GetAcousticalCoupling(Side.Right).Parameters.Vent.ToString());
				Assert.Equal(chosen, patient.GetAcousticalCoupling(Side.Left).Parameters.Vent.ToString());
				Assert.Equal(chosen, patient.GetAcousticalCouplingOrigin(Side.Right).Parameters.Vent.ToString());
				// with the left instrument missing, OK writes the right one and shows the left's failure in the result dialog
				SimulatedProgrammingInterface.Configure(null, SimulatedProgrammingInterface.DefaultModel);
				// The try makes sure both instruments go back to the default model even if an
				// assert fails; otherwise later tests would run with the left instrument missing.
				try
				{
					JobSteps.Answer(() => JobSteps.Click("tbAcousticParams"),
						JobSteps.Reply.To<FormAcousticParamsDialog>(form =>
						{
							// In this pass only the first vent combo found is changed, which is
							// enough to make OK write the instruments.
							ImageComboBox vent = form.Controls.Find("Vent", true).OfType<ImageComboBox>().First();
							vent.SelectedIndex = vent.SelectedIndex == 1 ? 2 : 1;
							JobSteps.Click(form, "buttonOK");
						}),
						JobSteps.Reply.To<FormFittingResult>(result =>
						{
							// The left label shows the failure's message key as its text.
							Assert.Equal("Msg.FittingDeviceConnectionLost", ((Control)JobSteps.Find(result, "labelLeft")).Text);
							// a plain result: OK alone
							Assert.False(((Control)JobSteps.Find(result, "buttonCancel")).Visible);
						}));
					// The right instrument's memory must now hold this key, which shows the right
					// side was still programmed while the left one failed.
					Assert.True(SimulatedProgrammingInterface.Get(Side.Right).Memory.ContainsKey("Program1.GainOffset"));
				}
				finally { SimulatedProgrammingInterface.Configure(SimulatedProgrammingInterface.DefaultModel, SimulatedProgrammingInterface.DefaultModel); }
			});
		}

		[Fact]
		public void SupportReportSavedIsCopiedToTheChosenFolder()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ClientTools.UnSelectPatient();
				// CreateDirectory also returns an existing folder, so the test can run again on
				// the same home directory.
				string folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(UiThread.HomeDir, "support")).FullName;
				GuiConfig.ExceptionLogPath = folder; // the folder dialog opens on it
				// The replies are given in the order the windows open: the report form is saved,
				// the folder dialog (matched by being a type nested in CommonDialog) is confirmed
				// with its OK button, and the message box is matched by its type name and checked
				// by its caption.
				JobSteps.Answer(() => Commands.Execute(Commands.CmdSupportReport),
					JobSteps.Reply.To<FormSupportReport>(form => JobSteps.Click(form, "btnSave")),
					JobSteps.Reply.To<Form>(dialog => dialog.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == "OK").PerformClick(),
						dialog => dialog.GetType().DeclaringType == typeof(CommonDialog)),
					JobSteps.Reply.To<Form>(box => Assert.Equal("Exception.SupportMail.Save", box.Text), box => box.GetType().Name == "MessageBoxForm"));
				// The save counts as done only if a zip whose name starts with SupportInfo lands
				// in the chosen folder.
				Assert.Contains(System.IO.Directory.GetFiles(folder, "*.zip"), zip => System.IO.Path.GetFileName(zip).StartsWith("SupportInfo"));
			});
		}

		/// <summary>The error form shows an exception that was handed to it without being thrown (no stack trace, no target method).</summary>
		[Fact]
		public void ExceptionFormShowsAnExceptionThatWasNeverThrown()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The exception goes straight to Display without passing through a throw and
				// catch.
				JobSteps.Answer<FormException>(() => FormException.Display(new System.Exception("Reading failed")), form =>
				{
					// Show Details: the General tab holds the message
					JobSteps.ClickLink(form, "linkShowDetails");
					Assert.Equal("Reading failed", ((Control)JobSteps.Find(form, "txtExceptionMessageValue")).Text);
				});
			});
		}

		/// <summary>The support report's country starts at the configured country (an ISO code) and, once chosen, at
		/// the country chosen before.</summary>
		[Fact]
		public void SupportReportCountryStartsAtTheConfiguredOrTheChosenCountry()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// CountryPrevious is static, so it is cleared first; otherwise a country chosen in
				// another test would win over the configured one.
				FormExceptionUserDetails.CountryPrevious = null;
				ChinookConfig.SetValue(ChinookConfigurationConst.ChinookCountry, "DE");
				try
				{
					JobSteps.Answer(() => Commands.Execute(Commands.CmdSupportReport), JobSteps.Reply.To<FormSupportReport>(form =>
					{
						System.Windows.Forms.ComboBox country = (System.Windows.Forms.ComboBox)JobSteps.Find(form, "cboSupportMailSenderCountry");
						Assert.Equal("DE", country.SelectedValue);
						// Picking FR and closing the form stores it as the previous choice, which
						// the second opening must prefer over the configured DE.
						country.SelectedValue = "FR";
						JobSteps.Click(form, "buttonClose");
					}));
					JobSteps.Answer(() => Commands.Execute(Commands.CmdSupportReport), JobSteps.Reply.To<FormSupportReport>(form =>
					{
						Assert.Equal("FR", ((System.Windows.Forms.ComboBox)JobSteps.Find(form, "cboSupportMailSenderCountry")).SelectedValue);
						JobSteps.Click(form, "buttonClose");
					}));
				}
				finally
				{
					// Resetting the country and the static choice keeps both from leaking into
					// other tests.
					ChinookConfig.SetValue(ChinookConfigurationConst.ChinookCountry, string.Empty);
					FormExceptionUserDetails.CountryPrevious = null;
				}
			});
		}

		[Fact]
		public void FeedbackTestMeasuresTheThresholdThatOkApplies()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				// Program1 is replaced and the change applied before the MFT screen opens, so the
				// selector lists the new program.
				patient.ProgramManagerNode.SetProgramItem(ProgramSelectorID.Program1, new ProgramItem(ProgramTypeBaseType.Music, ProgramTypeBaseType.Base));
				patient.ProgramManagerNode.ApplyChanges();
				// MFT with the manual program highlighted, as a click selects it
				ProgramSelector selector = JobSteps.Field<ProgramSelector>(MainFormManager.Instance.SelectForm(typeof(FormMFT)), "programSelector");
				// The right fitting's last program node is highlighted, as a click on it would do.
				selector.SelectedProgramID = FittingTools.GetCurrentFitting(Side.Right).ProgramNodes.Last().ProgramID;
				IFeedbackManagerNode right = FittingTools.GetCurrentFitting(Side.Right).GetInSituNode().FeedbackManagerNode;
				JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
				{
					JobSteps.MeasureFeedback(form, right);
					JobSteps.Click(form, "buttonOK");
				});
				// OK must leave the right threshold both measured and applied.
				Assert.True(right.IsFeedbackThresholdMeasured);
				Assert.True(right.IsFeedbackThresholdApplied);
				// MFT draws and tunes the selected program: the one highlighted
				Assert.Equal(FittingTools.SelectedProgramID, selector.SelectedProgramID);
				// a test cancelled leaves the ears as they were: the left one not measured, the right one applied
				IFeedbackManagerNode left = FittingTools.GetCurrentFitting(Side.Left).GetInSituNode().FeedbackManagerNode;
				JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
				{
					JobSteps.MeasureFeedback(form, left);
					JobSteps.Click(form, "buttonCancel");
				});
				Assert.False(left.IsFeedbackThresholdMeasured, "the cancelled test's threshold is kept");
				Assert.True(right.IsFeedbackThresholdApplied);
				// a side tuned in MFT starts with the recalculate box unticked, so that OK keeps its tuning
				JobSteps.ActiveProgram(Side.Left).MFTInterface.GetModifier(typeof(IMFTGlobalGainModifier), MFTModifierFrequencyArea.Mid).AddModification(3);
				double tuned = JobSteps.ActiveProgram(Side.Left).GainAt(2000);
				JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
				{
					JobSteps.MeasureFeedback(form, left);
					Assert.False(form.RecalculateCheckBoxChecked, "the recalculate box is ticked on a side tuned in MFT");
					JobSteps.Click(form, "buttonOK");
				});
				Assert.Equal(tuned, JobSteps.ActiveProgram(Side.Left).GainAt(2000));
				// the right canceller switched off is offered for the client file and the instrument, Cancel takes a switch back,
				// and saved it is off after a restart
				DetectionConflictJobTests.Detect(JobSteps.Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi")));
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));
				// The OK pass unticks the right canceller box, because the button is not Cancel;
				// the Cancel pass ticks it and then cancels, so the canceller must stay off.
				foreach (string button in new[] { "buttonOK", "buttonCancel" })
					JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
					{
						((System.Windows.Forms.CheckBox)JobSteps.Find(form, "checkBoxFCRight")).Checked = button == "buttonCancel";
						JobSteps.Click(form, button);
					});
				// Switching the canceller off must be offered for saving both to the client file
				// and to the right instrument.
				Assert.True(patient.QuerySave().Db && patient.QuerySave().Hi[(int)Side.Right], "the canceller switched off is not offered for saving");
				// The client is saved and the application restarted, so the checks below read the
				// stored state.
				ClientStoreJobTests.SaveAndRestart();
				Assert.False(FittingTools.GetCurrentFitting(Side.Right).GetInSituNode().FeedbackManagerNode.IsFeedbackCancellerEnabled, "the canceller is on again");
				Assert.False(CommonData.HasUnsavedData(), "a client only loaded would ask to be saved");
				// The test ends on the client data screen.
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			});
		}

		[Fact]
		public void EndFittingSavesTheCommentAndReturnsToTheClientScreen()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormEndFitting));
				Control screen = MainFormManager.Instance.CurrentForm.Control;
				// Find with true also searches nested controls, and [0] takes the first match.
				screen.Controls.Find("textBoxFittingComment", true)[0].Text = "End of visit";
				JobSteps.Answer<FormSave>(() => JobSteps.Click(screen, "buttonSave"), form => JobSteps.Click(form, "buttonOK"));
				Assert.IsType<FormClientData>(MainFormManager.Instance.CurrentForm);
				Assert.Equal("End of visit", patient.FittingComment);
				// With these flags no unsaved data may remain after the save.
				Assert.False(CommonData.HasUnsavedData(true, false, false));
			});
		}

		/// <summary>
		/// Walks the tree depth first, each node before its children; for example, a root A with a
		/// child B and a sibling C yields A, B, C.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<DevExpress.XtraTreeList.Nodes.TreeListNode> Nodes(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
		{
			foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
			{
				yield return node;
				foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in Nodes(node.Nodes))
					yield return child;
			}
		}

		[Fact]
		public void FittingPreferenceChangedAndConfirmedIsKept()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ZalleRo.AppPlatform.IPreference changed = null;
				bool chosen = false;
				JobSteps.Answer<FormFittingPreferences>(() => JobSteps.Click("barButtonItemFittingPreferences"), form =>
				{
					DevExpress.XtraTreeList.TreeList list = (DevExpress.XtraTreeList.TreeList)form.Controls.Find("treeListPrefs", true)[0];
					DevExpress.XtraTreeList.Columns.TreeListColumn standard = list.Columns.Cast<DevExpress.XtraTreeList.Columns.TreeListColumn>().Single(c => c.Caption == "FittingMode.Standard");
					// the first yes/no preference of the standard mode, switched over as its cell's choice does
					FittingPreferencesControl.PreferenceEntry entry = Nodes(list.Nodes).Select(n => n.GetValue(standard.AbsoluteIndex)).OfType<FittingPreferencesControl.PreferenceEntry>().First(e => e.Value is bool);
					changed = entry.Preference;
					chosen = !(bool)entry.Value;
					entry.Value = chosen;
					JobSteps.Click(form, "buttonOK");
				});
				ZalleRo.AppPlatform.IPreferenceCollection prefs = CommonData.FacadeRoot.GetPreferencesNode().GetBusinessAwareFittingPreferences(ZalleRo.AppPlatform.FittingMode.Standard);
				Assert.Equal(chosen, prefs.GetPreference(changed.Id).NullableValue);
				// The preference is set back to its former value so other tests see it unchanged.
				prefs.SetPreferenceValue(changed.Id, !chosen);
			});
		}

		[Fact]
		public void AudiogramPointClickedIsKeptWhenLeavingTheScreen()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormAudiogram));
				AudiogramControl right = (AudiogramControl)MainFormManager.Instance.CurrentForm.Control.Controls.Find("agControlRight", true)[0];
				// The coordinates are in the graph's units: 1000 Hz at 40.
				ClickPlot(right, 1000, 40); // the AC curve is selected
				Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
				var ac = patient.GetDiagnostics(Side.Right).Audiogram.AC;
				Assert.NotNull(ac);
				// The level is read at the index of 1000.0 in the key array, so the point must
				// have been stored at exactly that frequency.
				Assert.Equal(40, ac.Points.Value[System.Array.IndexOf(ac.Points.Key, 1000.0)]);
			});
		}

		[Fact]
		public void ActivateWritesTheChangedFittingToBothInstruments()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				foreach (Side side in new[] { Side.Left, Side.Right })
					FittingTools.GetCurrentFitting(side).AudiogramChanged();
				// The time is taken before activating, so a LastWrite at or after it shows the
				// instrument was written during this test.
				System.DateTime before = System.DateTime.Now;
				// Idle updates the commands' state, so Hilited reflects the changed fittings here
				// and the clean ones after activation.
				Commands.Manager.Idle();
				Assert.True(Commands.Manager.Commands[Commands.CmdActivateHi].Hilited);
				JobSteps.Click("tbActivate");
				foreach (Side side in new[] { Side.Left, Side.Right })
				{
					Assert.False(FittingTools.GetCurrentFitting(side).IsDirty);
					Assert.True(ZalleRo.AppPlatform.Hipi.SimulatedProgrammingInterface.Get(side).LastWrite >= before, side + " not written");
				}
				Commands.Manager.Idle();
				Assert.False(Commands.Manager.Commands[Commands.CmdActivateHi].Hilited);
			});
		}

		[Fact]
		public void AccessoryTickedInTheChoiceIsTheSessionsRemoteControl()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormInstrument));
				JobSteps.Answer<FormAccessories>(() => JobSteps.Click(MainFormManager.Instance.CurrentForm.Control, "buttonAccessories"), form =>
				{
					// The control-tree overload of Nodes searches every nested control of the
					// accessories form for the box.
					System.Windows.Forms.CheckBox pilot = Nodes(form).OfType<System.Windows.Forms.CheckBox>().First(c => c.Text == "Accessories.SoundPilot2");
					pilot.Checked = true;
					JobSteps.Click(form, "buttonOK");
				});
				// Single requires exactly one remote control in the patient's accessories.
				Assert.Single(AccessoriesHelper.UpdatePatientAccessoriesforCurrentHI().RemoteControl);
			});
		}

		/// <summary>
		/// Same order as the tree-list walk: each control comes before its own children.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<Control> Nodes(Control root)
		{
			foreach (Control child in root.Controls)
			{
				yield return child;
				foreach (Control c in Nodes(child))
					yield return c;
			}
		}

		/// <summary>A left click in the graph's plot at (x, y).</summary>
		internal static void ClickPlot(GraphControl graph, double x, double y)
		{
			// ToScreen and OnMouseDown are not public, so they are reached through reflection on
			// instance members.
			const System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
			System.Drawing.PointF at = (System.Drawing.PointF)typeof(GraphControl).GetMethod("ToScreen", hidden).Invoke(graph, new object[] { x, y });
			// The screen point is rounded to whole pixels, for example 123.6 becomes 124, and
			// passed as a single left click.
			typeof(Control).GetMethod("OnMouseDown", hidden).Invoke(graph,
				new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)System.Math.Round(at.X), (int)System.Math.Round(at.Y), 0) });
		}

		[Fact]
		public void RecdValueClickedIsKeptWithTheCouplingWhenLeavingTheScreen()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormRECD));
				ClickPlot((GraphControl)MainFormManager.Instance.CurrentForm.Control.Controls.Find("transferControlRight", true)[0], 1000, 30);
				Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
				// The clicked RECD value is read from the right ear's origin coupling, not the
				// working one.
				ZalleRo.AppPlatform.Hipi.ITwoAssociationArray recd = patient.GetAcousticalCouplingOrigin(Side.Right).AcousticTransfer[ZalleRo.AppFramework.BusinessTypes.AcousticTransferFunctionType.RECD].Points;
				// The value must sit at the index of 1000.0 in the key array.
				Assert.Equal(30, recd.Value[System.Array.IndexOf(recd.Key, 1000.0)]);
			});
		}

		[Fact]
		public void MeasurementSettingChosenIsSavedToTheInstrument()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				string chosen = null;
				JobSteps.Answer(() => JobSteps.Click("barButtonItemMeasurementSettings"),
					JobSteps.Reply.To<FormSave>(save => JobSteps.Click(save, "buttonOK")),
					JobSteps.Reply.To<FormHomologation>(form =>
					{
						System.Windows.Forms.ComboBox right = (System.Windows.Forms.ComboBox)form.Controls.Find("comboBoxRightSettings", true)[0];
						// Index 1 is used; the reply's condition waits until the combo holds more
						// than one entry, so the list has been read.
						right.SelectedIndex = 1;
						chosen = ((ListEntry)right.SelectedItem).Value.ToString();
						JobSteps.Click(form, "buttonRightSaveAndActivate");
					}, form => ((System.Windows.Forms.ComboBox)form.Controls.Find("comboBoxRightSettings", true)[0]).Items.Count > 1), // read once shown
					JobSteps.Reply.To<Form>(box => { }, box => box.GetType().Name == "MessageBoxForm"));
				// The instrument's memory must hold the chosen setting's value as a string.
				Assert.Equal(chosen, ZalleRo.AppPlatform.Hipi.SimulatedProgrammingInterface.Get(Side.Right).Memory["MeasurementSetting"]);
			});
		}

		[Fact]
		public void SoundSetupVolumeSetByHandIsKeptOnOkAndRestoredOnCancel()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ZalleRo.AppPlatform.MultiMedia.MixerLineControl wave = ZalleRo.AppPlatform.MultiMedia.MultiMediaManager.Instance.MixerController.GetMixerLineControl(ZalleRo.AppPlatform.MultiMedia.MIXERLINE_COMPONENTTYPE.WaveOut);
				int chosen = 0;
				foreach (string button in new[] { "buttonOK", "buttonCancel" })
					JobSteps.Answer<FormSoundSetup>(() => JobSteps.Click("barButtonItemSoundSetup"), form =>
					{
						System.Windows.Forms.TrackBar slider = ((ZalleRo.AppPlatform.Zephyr.OpenLib.VolumeControl)form.Controls.Find("volumeControlManual", true)[0]).Slider;
						// The OK pass moves the slider to whichever end it is not at and records
						// that value; the Cancel pass sets the midpoint, for example 50 for a
						// range of 0 to 100, which Cancel must undo.
						slider.Value = button == "buttonOK" ? (chosen = slider.Value == slider.Minimum ? slider.Maximum : slider.Minimum) : (slider.Maximum + slider.Minimum) / 2;
						JobSteps.Click(form, button);
					});
				// The mixer's wave output volume must equal the value set in the OK pass.
				Assert.Equal(chosen, wave.Volume);
			});
		}

		[Fact]
		public void SoundSetupClosedWithOkPlaysTheSceneThatWasPlaying()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ZalleRo.AppPlatform.SoundScenes.IScenePlayer player = ZalleRo.AppPlatform.SoundScenes.SceneManager.Instance.ScenePlayer;
				// A scene is started first, so the check tests that OK keeps it playing.
				player.Play();
				JobSteps.Answer<FormSoundSetup>(() => JobSteps.Click("barButtonItemSoundSetup"), form => JobSteps.Click(form, "buttonOK"));
				Assert.Equal(ZalleRo.AppPlatform.MultiMedia.PlayerState.PLAYING, player.State);
				// The player is stopped again so no sound keeps running into other tests.
				player.Stop();
			});
		}

		[Fact]
		public void FrequencyCompressionButtonShowsItsStatus()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// A different instrument model is fitted for this test only.
				InstrumentOptionsJobTests.Fit("SIM.BTE.02");
				JobSteps.Answer(() => JobSteps.Click("tbFrC"),
					JobSteps.Reply.To<Form>(box =>
					{
						Assert.Equal("Text.FrequencyCompressionStatus", box.Text);
						// the premium model's frequency compression is off (Mono's box keeps its text in msgbox_text)
						Assert.Equal("Text.FrequencyCompressionDisabled", box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box));
					}, box => box.GetType().Name == "MessageBoxForm"));
			});
			// Runs after UiThread.Run has returned and sets the instruments back to their defaults
			// for later tests.
			JobSteps.RestoreDefaultInstruments();
		}
	}
}
