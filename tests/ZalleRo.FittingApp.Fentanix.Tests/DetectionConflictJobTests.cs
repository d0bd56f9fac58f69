/*
 * Runs instrument detection through its command and answers the forms it opens, checking what
 * happens when the detected instruments conflict with the fitting: the saved pair on swapped
 * sides, a protected fitting, another model or family, and a change made while another model is
 * connected. Each test sets up the simulated programming interface and restores it in finally,
 * then unselects the client. ShowsErrorForm watches for the error form while an action runs, so an
 * error shown as a form fails the test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class DetectionConflictJobTests
	{
		internal static void Detect(params Reply[] replies)
		{
			// The replies are passed on to JobSteps.Answer for the forms that detection opens.
			JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdDetectHi].Execute(), replies);
		}

		/// <summary>Runs open; tells whether the error form showed meanwhile (closing it).</summary>
		private static bool ShowsErrorForm(Action open)
		{
			bool shown = false;
			// A Windows Forms timer ticks on this thread's message loop, so it runs only while
			// open is pumping messages, for example inside a modal dialog.
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += delegate
				{
					// ToList copies the open forms first, because closing a form changes
					// Application.OpenForms during the loop.
					foreach (FormException form in Application.OpenForms.OfType<FormException>().ToList())
					{
						shown = true;
						form.Close();
					}
				};
				timer.Start();
				open();
			}
			return shown;
		}

		[Fact]
		public void DetectingTheSavedPairOnSwappedSidesAsksAndIsCancelledOrTaken()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure(Side.Both);
				try
				{
					CurrentPatient patient = (CurrentPatient)JobSteps.NewClient();
					// The first detection is accepted and saved, so the record holds the serial
					// numbers in left-then-right order.
					Detect(Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi")));
					patient.SaveToDB(false);
					Assert.Equal(new[] { "L0000001", "R0000001" }, patient.Record.HiSerialNumbers);

					// Swaps the serial numbers between the sides and configures again, so the
					// saved pair is now detected on opposite ears.
					SimulatedProgrammingInterface.LeftSerialNumber = "R0000001";
					SimulatedProgrammingInterface.RightSerialNumber = "L0000001";
					SimulatedProgrammingInterface.Configure(Side.Both);
					// Cancel on the fitting result form must show no error form, keep the record's
					// order and leave no detected serial number on the left.
					Assert.False(ShowsErrorForm(() => Detect(Reply.To<FormFittingResult>(f => f.DialogResult = DialogResult.Cancel))));
					Assert.Equal(new[] { "L0000001", "R0000001" }, patient.Record.HiSerialNumbers);
					Assert.Null(CommonData.HiNode.GetDetectionResult().SerialNumber[0]);

					// Answering OK and then accepting takes the swapped pair into the record.
					Detect(Reply.To<FormFittingResult>(f => f.DialogResult = DialogResult.OK),
						Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi")));
					Assert.Equal(new[] { "R0000001", "L0000001" }, patient.Record.HiSerialNumbers);
				}
				finally
				{
					SimulatedProgrammingInterface.LeftSerialNumber = "L0000001";
					SimulatedProgrammingInterface.RightSerialNumber = "R0000001";
					SimulatedProgrammingInterface.Configure(Side.Both);
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}

		[Fact]
		public void ReadingAProtectedFittingAsksForThePasswordAndIsRefusedWithoutIt()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure(Side.Both);
				// The password is set before SaveNvm writes the fitting, so reading it back asks
				// for the password.
				ChinookConfig.ProtectedFittingPassword = "4711";
				try
				{
					ICurrentPatient patient = JobSteps.NewClient();
					IWorkflowContext context = null;
					patient.GetCurrentHiNode().SaveNvm(ref context, Side.Both, true);
					Reply read = Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonReadHi"));
					Reply cancel = Reply.To<FormPassword>(f => f.DialogResult = DialogResult.Cancel);
					// Cancelling the password form both times it opens refuses the reading, so no
					// serial number is detected on the left.
					Detect(read, cancel, cancel, Reply.To<FormFittingResult>(f => { }));
					Assert.Null(CommonData.HiNode.GetDetectionResult().SerialNumber[0]);

					Reply password = Reply.To<FormPassword>(f =>
					{
						((Control)JobSteps.Find(f, "textBoxPassword")).Text = "4711";
						JobSteps.Click(f, "buttonOK");
					});
					// With the password typed each time the form opens, the reading goes through
					// and the left serial number is detected.
					Detect(read, password, password);
					Assert.Equal("L0000001", CommonData.HiNode.GetDetectionResult().SerialNumber[0]);
				}
				finally
				{
					ChinookConfig.ProtectedFittingPassword = string.Empty;
					SimulatedProgrammingInterface.Configure(Side.Both);
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}

		[Fact]
		public void ReadingInstrumentsOfAnotherModelConvertsTheFittingToTheirs()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure(Side.Both);
				try
				{
					JobSteps.NewClient();
					// The fitting first gets another model; reading the connected instruments must
					// convert both sides to the connected model's id with its version.
					Assert.True(CommonData.SetCurrentHiProductIDs(null, Side.Both, new[] { "SIM.BTE.02", "SIM.BTE.02" }, CommonData.CurrentHiProductIDs, false));
					Detect(Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonReadHi")));
					foreach (Side side in new[] { Side.Left, Side.Right })
						Assert.Equal("SIM.BTE.01/1.0", FittingTools.GetCurrentFitting(side).ComposedHiid.Id);
				}
				finally
				{
					SimulatedProgrammingInterface.Configure(Side.Both);
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}

		[Fact]
		public void ReadingAsksWhereTheAudiologicalDataComesFromAndWhichSidesSettingsBothTake()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The simulated instruments carry an audiogram value and a different noise
				// canceller strength on each side, so reading must ask both where the audiological
				// data comes from and which side's settings to take.
				SimulatedProgrammingInterface.HiAudiogram = 45;
				SimulatedProgrammingInterface.NoiseCancellerStrength = new[] { "Strong", "Weak" };
				SimulatedProgrammingInterface.Configure(Side.Both);
				try
				{
					ICurrentPatient patient = JobSteps.NewClient();
					// The data source form keeps only the left side and the mismatch form takes
					// the left settings, so the right has no air conduction audiogram and every
					// program on both sides gets the left strength.
					Detect(Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonReadHi")),
						Reply.To<FormDataSource>(f =>
						{
							((CheckBox)JobSteps.Find(f, "checkBoxRight")).Checked = false;
							JobSteps.Click(f, "buttonOK");
						}),
						Reply.To<FormMismatch>(f => JobSteps.Click(f, "buttonLeft")));
					Assert.Equal(45, patient.GetDiagnostics(Side.Left).Audiogram.AC.Points.Value[0]);
					Assert.Null(patient.GetDiagnostics(Side.Right).Audiogram.AC);
					foreach (Side side in new[] { Side.Left, Side.Right })
						foreach (IProgramNode program in patient.GetCurrentFitting(side).ProgramNodes)
							Assert.Equal("Strong", ((INoiseCancellerA)program.GetFeature(typeof(INoiseCancellerA))).Strength.Value);
				}
				finally
				{
					// Clears the simulated audiogram and strengths, so later tests read
					// instruments without them.
					SimulatedProgrammingInterface.HiAudiogram = null;
					SimulatedProgrammingInterface.NoiseCancellerStrength = new string[2];
					SimulatedProgrammingInterface.Configure(Side.Both);
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}

		[Fact]
		public void AcceptingInstrumentsOfAnotherFamilyAsksBeforeTheFittingConverts()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure(Side.Both);
				try
				{
					JobSteps.NewClient();
					Assert.True(CommonData.SetCurrentHiProductIDs(null, Side.Both, new[] { "SIM.RIC.01", "SIM.RIC.01" }, CommonData.CurrentHiProductIDs, false));
					Reply accept = Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi"));
					// Cancel on the version mismatch keeps the fitting's model; Continue in the
					// next detection converts it to the connected default model.
					Detect(accept, Reply.To<FormHiVersionMismatch>(f => f.DialogResult = DialogResult.Cancel));
					Assert.Equal("SIM.RIC.01", FittingTools.GetCurrentFitting(Side.Left).ComposedHiid.Id);
					Detect(accept, Reply.To<FormHiVersionMismatch>(f => JobSteps.Click(f, "buttonContinue")));
					Assert.Equal(SimulatedProgrammingInterface.DefaultModel, FittingTools.GetCurrentFitting(Side.Left).ComposedHiid.Id);
					// A family that names its slots Program<n> and fills them in order: the programs on P1 and P3 go to Program1 and
					// Program2, the start-up program with its program.
					IProgramManagerNode programs = FittingUtils.CurrentPatient.ProgramManagerNode;
					programs.SetProgramItem(ProgramSelectorID.P1, new ProgramItem(ProgramTypeBaseType.Telecoil, ProgramTypeBaseType.Base));
					programs.SetProgramItem(ProgramSelectorID.P3, new ProgramItem(ProgramTypeBaseType.Music, ProgramTypeBaseType.Base));
					programs.StartUpProgram = ProgramSelectorID.P3;
					SimulatedProgrammingInterface.Configure("NairobiD_V", "NairobiD_V");
					Detect(accept, Reply.To<FormHiVersionMismatch>(f => JobSteps.Click(f, "buttonContinue")));
					Assert.Equal(ProgramTypeBaseType.Music, programs.GetProgramItem(ProgramSelectorID.Program2).Type);
					Assert.Equal(ProgramSelectorID.Program2, programs.StartUpProgram);
					// Jakarta's program manager shows two slots: the program on Program3 finds none and goes, the AutoPilot and two stay.
					programs.SetProgramItem(ProgramSelectorID.Program3, new ProgramItem(ProgramTypeBaseType.Speech, ProgramTypeBaseType.Base));
					SimulatedProgrammingInterface.Configure("Jakarta_V", "Jakarta_V");
					Detect(accept, Reply.To<FormHiVersionMismatch>(f => JobSteps.Click(f, "buttonContinue")));
					Assert.Equal(3, programs.GetAllProgramItems().Length);
				}
				finally
				{
					SimulatedProgrammingInterface.Configure(Side.Both);
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}

		[Fact]
		public void AFittingChangeWithAnotherModelConnectedShowsTheSideAndGoesOnAfterDetection()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				try
				{
					// A saved client with Music on Program1 is loaded while the left side has
					// another model connected.
					IProgramManagerNode programs = InstrumentOptionsJobTests.Fit("MicroExtra_V").ProgramManagerNode;
					programs.SetProgramItem(ProgramSelectorID.Program1, new ProgramItem(ProgramTypeBaseType.Music, ProgramTypeBaseType.Base));
					programs.ApplyChanges();
					Guid id = FittingUtils.CurrentPatient.GetPersonalData().PatientID;
					ClientStoreJobTests.Save();
					SimulatedProgrammingInterface.Configure("Chicago_V", "MicroExtra_V");
					ClientStoreJobTests.Restart(id);
					// programSelector is read from the fine tuning screen's field and set the way
					// a user picks a program.
					ProgramSelector selector = JobSteps.Field<ProgramSelector>(MainFormManager.Instance.SelectForm(typeof(FormMFT)), "programSelector");
					ushort music = FittingUtils.GetCurrentFitting(Side.Left).ProgramNodes.Last().ProgramID;
					// Choosing the Music program must open the fitting result form with text on
					// the left side only, and must show no error form.
					Assert.False(ShowsErrorForm(() => JobSteps.Answer<FormFittingResult>(() => selector.SelectedProgramID = music, f =>
					{
						Assert.Equal("Msg.WrongHiConnected", ((Control)JobSteps.Find(f, "labelLeft")).Text);
						Assert.Equal(string.Empty, ((Control)JobSteps.Find(f, "labelRight")).Text);
					})));
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
					// After the connected instruments are accepted and the conversion continues,
					// choosing a program must work and the left fitting must have the connected
					// model.
					Detect(Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi")), Reply.To<FormHiVersionMismatch>(f => JobSteps.Click(f, "buttonContinue")));
					selector = JobSteps.Field<ProgramSelector>(MainFormManager.Instance.SelectForm(typeof(FormMFT)), "programSelector");
					selector.SelectedProgramID = FittingUtils.GetCurrentFitting(Side.Left).ProgramNodes.First().ProgramID;
					Assert.Equal("Chicago_V", FittingUtils.GetCurrentFitting(Side.Left).ComposedHiid.Id);
				}
				finally
				{
					SimulatedProgrammingInterface.Configure(Side.Both);
					ClientTools.UnSelectPatient();
					MainFormManager.Instance.SelectForm(typeof(FormClientData));
				}
			}, 60);
		}
	}
}
