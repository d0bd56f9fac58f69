/*
 * Runs module jobs end to end on the UI thread, the way a user would. Each test starts the host,
 * creates a client, triggers a command or button, and answers the dialogs that open with JobSteps
 * replies, which are matched by form type. Tests that change shared state undo it in finally
 * blocks, so later tests in the same process again find default instruments, no client and the
 * client data screen. That shared state includes the simulated instruments, the selected client,
 * the wizard or standard container and the fitting-logging questionnaire. SetQuestionnaire is also
 * used by PreferenceJobTests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The module's jobs as a user runs them: the screens' buttons and the dialogs they open.</summary>
	public class ModuleFaultUseTests
	{
		/// <summary>Presses the button of that text on Mono's message box.</summary>
		internal static Reply MessageBoxAnswer(string button)
		{
			// The form is matched by its runtime type name. Single throws when the box has no
			// button with that text, or more than one, so the test fails instead of pressing the
			// wrong one.
			return Reply.To<Form>(f => f.Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == button).PerformClick(),
				f => f.GetType().Name == "MessageBoxForm");
		}

		[Fact]
		public void ExchangeAmmGivesTheOneConnectedInstrumentItsNewLabel()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Only the right side gets an instrument; the left is null. Detection in the
				// exchange dialog therefore finds one instrument, and the assertion reads the new
				// label back from the right side.
				SimulatedProgrammingInterface.Configure(null, SimulatedProgrammingInterface.DefaultModel);
				try
				{
					JobSteps.NewClient();
					// The replies cover the save prompt, then the exchange dialog, where
					// detection, typing the serial number and writing to the instrument happen in
					// that order, then the closing message box.
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdExchangeAMM].Execute(),
						Reply.To<FormSave>(f => JobSteps.Click(f, "buttonOK")),
						Reply.To<FormExchangeAMM>(f =>
						{
							JobSteps.Click(f, "buttonDetectHI");
							((Control)JobSteps.Find(f, "textBoxDisplaySerialNumber")).Text = "AMM12345";
							JobSteps.Click(f, "buttonSaveToHI");
						}),
						MessageBoxAnswer("OK"));
					Assert.Equal("AMM12345", SimulatedProgrammingInterface.Get(Side.Right).Label);
				}
				finally
				{
					// Both sides go back to the default model even if an assertion failed, so
					// later tests see the usual pair.
					SimulatedProgrammingInterface.Configure(SimulatedProgrammingInterface.DefaultModel, SimulatedProgrammingInterface.DefaultModel);
					ClientTools.UnSelectPatient();
					Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
				}
			}, 60);
		}
			[Fact]
		public void TargetGraphButtonOpensTheIOShape()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// SelectForm returns the screen it opened. The zoom button is found by its Text,
				// which holds the string compared here.
				Control target = (Control)AppPlatform.GuiFramework.MainFormManager.Instance.SelectForm(typeof(FormTarget));
				Control right = target.Controls.Find("curveDisplayRight", true).Single();
				AppPlatform.Gui.GraphButton zoom = right.Controls.OfType<AppPlatform.Gui.GraphButton>().Single(b => b.Text == "graphButtonZoomRight");
				zoom.PerformClick();
				// Only visible forms count, so a hidden IO shape form is ignored; more than one
				// visible form makes SingleOrDefault throw.
				FormIOShape shape = Application.OpenForms.OfType<FormIOShape>().SingleOrDefault(f => f.Visible);
				Assert.NotNull(shape);
				// Closing the form keeps it from being found open by a later test.
				shape.Close();
			}, 60);
		}
			[Fact]
		public void WizardImportListsAndSelectsTheImportedClient()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The new client, renamed, is written to this file in the test home directory, and
				// the import reads it back.
				string file = System.IO.Path.Combine(UiThread.HomeDir, "wizard-import.ipfg");
				AppFramework.BusinessTypes.IPersonalData client = JobSteps.NewClient().GetPersonalData();
				client.LastName = "Wizard";
				FittingUtils.PatientNode.DumpPatientsToFile(new[] { client }, file, false);
				// Mono's file dialog opens on the desktop folder and refuses to open while it is missing
				System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
				Commands.Manager.Commands[Commands.CmdSelectWizardContainer].Execute();
				try
				{
					Assert.IsType<FormClientList>(AppPlatform.GuiFramework.MainFormManager.Instance.SelectForm(typeof(FormClientList)));
					// The client is unselected first, so the later SelectedPatientID check proves
					// that the import selected it, not NewClient.
					ClientTools.UnSelectPatient();
					JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdImport].Execute(), JobSteps.FileDialog("", file, "Open"));
					Assert.Equal(client.PatientID, ClientTools.SelectedPatientID);
					Assert.Contains(ClientListModel.ClientList, pd => pd.PatientID == client.PatientID);
				}
				finally
				{
					// The fitting mode is set back to Standard before the client is unselected and
					// the client data screen is shown again.
					Commands.Manager.Commands[Commands.CmdSetStandardFittingMode].Execute("Standard");
					ClientTools.UnSelectPatient();
					Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
				}
			}, 60);
		}

		[Fact]
		public void FeedbackTestMeasuredShowsPerformedAndOffersReset()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// The right side's feedback node is taken before the dialog opens, so the reset
				// assertion reads the same node that was measured.
				IFeedbackManagerNode right = FittingTools.GetCurrentFitting(Side.Right).GetInSituNode().FeedbackManagerNode;
				JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
				{
					JobSteps.MeasureFeedback(form, right);
					Assert.Equal("FBTest.TestPerformed", ((Control)JobSteps.Find(form, "labelFBTestDoneRight")).Text);
					((RadioButton)JobSteps.Find(form, "radioButtonRight")).PerformClick();
					JobSteps.Click(form, "buttonReset");
					Assert.False(right.IsFeedbackThresholdMeasured);
					Assert.Equal("FBTest.TestNotPerformed", ((Control)JobSteps.Find(form, "labelFBTestDoneRight")).Text);
					JobSteps.Click(form, "buttonCancel");
				});
			}, 60);
		}

		[Fact]
		public void WizardEndFittingWithoutInstrumentsOpensWithoutTheirOptions()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// With no instrument on either side, the end fitting wizard has no instrument
				// options to show.
				SimulatedProgrammingInterface.Configure(null, null);
				try
				{
					JobSteps.NewClient();
					// The end fitting screen is selected in the standard container first.
					// Switching containers afterwards makes the current form its wizard form,
					// which the test checks by type.
					Commands.Execute(Commands.CmdSelectForm, typeof(FormEndFitting));
					Commands.Execute(Commands.CmdSelectWizardContainer);
					FormEndFittingWiz form = Assert.IsType<FormEndFittingWiz>(AppPlatform.GuiFramework.MainFormManager.Instance.CurrentForm);
					Assert.False(((Control)JobSteps.Find(form, "checkBoxEnableVC")).Visible);
				}
				finally
				{
					Commands.Execute(Commands.CmdSelectStandardContainer);
					Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
					ClientTools.UnSelectPatient();
					SimulatedProgrammingInterface.Configure(SimulatedProgrammingInterface.DefaultModel, SimulatedProgrammingInterface.DefaultModel);
				}
			}, 60);
		}

		[Fact]
		public void WizardEndFittingWithInstrumentsShowsTheSmartAccessories()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// This test relies on the default pair that earlier finally blocks restore.
				JobSteps.NewClient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormEndFitting));
				Commands.Execute(Commands.CmdSelectWizardContainer);
				try
				{
					FormEndFittingSmartAccessoriesWiz form = Assert.IsType<FormEndFittingSmartAccessoriesWiz>(AppPlatform.GuiFramework.MainFormManager.Instance.CurrentForm);
					Control myPilot = form.Controls.Find("wizSmartAccessoryControl1", true).Single();
					Assert.Equal("Accessories.MyPilot", myPilot.Controls.Find("groupBox", true).Single().Text);
				}
				finally
				{
					Commands.Execute(Commands.CmdSelectStandardContainer);
					Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}

		/// <summary>Switches fitting logging and its questionnaire on the system setup's fitting logging page.</summary>
		internal static void SetQuestionnaire(bool on)
		{
			// All three boxes get the same value, so logging and the assessment are switched on or
			// off together.
			JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
			{
				foreach (string box in new[] { "checkBoxLogAllFittingActions", "checkBoxLogFittingActions", "checkBoxEnableFittingAssessment" })
					((CheckBox)form.Controls.Find(box, true).Single()).Checked = on;
				AppPlatform.Gui.MsgBox.AutoExporting = true; // the setup's notices take their default answers
				JobSteps.Click(form, "buttonOK");
			});
		}

		[Fact]
		public void QuestionnaireAskedOnLeavingTheClientScreenKeepsTheAnswer()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SetQuestionnaire(true);
				try
				{
					JobSteps.NewClient();
					// Leaving the client screen for the audiogram brings up the start
					// questionnaire. The reply picks answer a3 of the first question and moves on.
					JobSteps.Answer<IpfgFittingLogging.AssessmentWizardDialog>(() => Commands.Execute(Commands.CmdSelectForm, typeof(FormAudiogram)), form =>
					{
						Assert.Contains(Descendants(form), c => c.Text == "FLog.Ass.Start.Satisfaction");
						((RadioButton)form.Controls.Find("q1a3", true).Single()).PerformClick();
						JobSteps.Click(form, "buttonNext");
					});
					Assert.IsType<FormAudiogram>(AppPlatform.GuiFramework.MainFormManager.Instance.CurrentForm);
					// Every start-questionnaire file under the log directory's FLog folder is
					// read, and the last one listed is kept. Its Answer with ID a3 must hold true
					// in any letter case.
					string answers = System.IO.Directory.GetFiles(System.IO.Path.Combine(AppFramework.Utils.AppEnvironment.ApplicationEnvironment.Instance.LogDirectory, "FLog"), "*FAS_Start.xml", System.IO.SearchOption.AllDirectories)
						.Select(System.IO.File.ReadAllText).Last();
					System.Xml.Linq.XElement chosen = System.Xml.Linq.XElement.Parse(answers).Descendants("Answer").Single(a => (string)a.Element("ID") == "a3");
					Assert.Equal("true", ((string)chosen.Element("Value")).ToLowerInvariant());
				}
				finally
				{
					// The questionnaire is switched off in finally, so later tests can change
					// screens without it opening.
					SetQuestionnaire(false);
					Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}

		/// <summary>
		/// Walks the tree depth first, yielding each child before that child's own children; a
		/// control without children yields nothing.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<Control> Descendants(Control root)
		{
			foreach (Control child in root.Controls)
			{
				yield return child;
				foreach (Control c in Descendants(child))
					yield return c;
			}
		}
	}
}
