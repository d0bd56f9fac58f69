/*
 * Checks fitting data through the screens that show it: the target shown for each formula, the
 * feedback threshold and detected tone curves for each side, the models and serial numbers kept
 * after detection and save, and a snapshot that restores fine tuning and can be undone. At1k reads
 * a drawn curve's level at 1 kHz, so each check compares values at that frequency with the data
 * held by the fitting nodes or the store. Settings and screens that the jobs change are put back
 * in finally blocks.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The fitting's data as the screens show and keep it: targets by formula, feedback curves, the client's instruments, snapshots.</summary>
	public class FittingDataJobTests
	{
		private static AudiogramMeasurement Flat(double level)
		{
			// Six points from 250 Hz to 8 kHz at one level; the 1 kHz point is the one that At1k
			// reads.
			double[] frequencies = { 250, 500, 1000, 2000, 4000, 8000 };
			FrequencyResponse fr = new FrequencyResponse(frequencies, frequencies.Select(f => level).ToArray());
			return new AudiogramMeasurement(DataSource.Audiometer, fr, new MeasurementConditions());
		}

		/// <summary>The level at 1 kHz of the curve drawn with that legend or tag.</summary>
		private static double At1k(CurveDisplayControl display, Func<GraphLine, bool> match)
		{
			GraphLine line = display.GraphLines.Cast<GraphLine>().Single(match);
			// IndexOf gives -1 when the line has no point at exactly 1000, and the index then
			// throws; Single throws when not exactly one line matches.
			return line.DataPoints.YValues[Array.IndexOf(line.DataPoints.XValues, 1000.0)];
		}

		[Fact]
		public void ChoosingAnotherFormulaChangesTheTargetsShown()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				foreach (Side side in new[] { Side.Left, Side.Right })
					patient.GetDiagnostics(side).Audiogram.AC = Flat(60);
				patient.CalculateTarget();
				Control screen = (Control)MainFormManager.Instance.SelectForm(typeof(FormTarget));
				try
				{
					System.Windows.Forms.ComboBox formula = (System.Windows.Forms.ComboBox)screen.Controls.Find("comboBoxFormula", true).Single();
					CurveDisplayControl right = (CurveDisplayControl)screen.Controls.Find("curveDisplayRight", true).Single();
					// The target at 1 kHz is read right after the formula is selected, so the
					// change must show at once.
					Func<FormulaID, double> choose = id =>
					{
						formula.SelectedItem = formula.Items.Cast<ListEntry>().Single(e => (FormulaID)e.Value == id);
						return At1k(right, l => l.TextLegend == "Curve.Target");
					};
					// For a flat audiogram at 60, the targets at 1 kHz are 30, 20 and 36 to one
					// decimal place, and the last choice is kept as the right side's formula.
					Assert.Equal(30, choose(FormulaID.AdaptiveDigital), 1);
					Assert.Equal(20, choose(FormulaID.NAL_NL1), 1);
					Assert.Equal(36, choose(FormulaID.DSL5), 1);
					Assert.Equal(FormulaID.DSL5.ToString(), patient.GetTargetFormula(Side.Right));
				}
				finally { MainFormManager.Instance.SelectForm(typeof(FormClientData)); }
			});
		}

		[Fact]
		public void FeedbackCurvesShowTheThresholdOfEachSide()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				patient.GetDiagnostics(Side.Left).Audiogram.AC = Flat(30);
				patient.GetDiagnostics(Side.Right).Audiogram.AC = Flat(75);
				patient.CalculateTarget();
				IFeedbackManagerNode right = FittingTools.GetCurrentFitting(Side.Right).GetInSituNode().FeedbackManagerNode;
				IFeedbackManagerNode left = FittingTools.GetCurrentFitting(Side.Left).GetInSituNode().FeedbackManagerNode;
				// The graph setting is kept, then turned on so that the dialog draws its curves,
				// and restored in finally.
				bool graphVisible = GuiConfig.GetBoolValue("Feedback.GraphVisible", false);
				GuiConfig.SetValue("Feedback.GraphVisible", true);
				try
				{
					JobSteps.Answer<FormFeedbackDialog>(() => JobSteps.Click("tbFeedbackManager"), form =>
					{
						JobSteps.MeasureFeedback(form, right);
						CurveDisplayControl[] displays = ((BinauralCurveDisplay)form.Controls.Find("binauralCurveDisplay", true).Single()).CurveDisplay;
						Func<CurveDisplayControl, DisplayCurveType, double> curve = (d, type) => At1k(d, l => type.Equals(l.Tag));
						// The displays are indexed by the side's number; each threshold curve must
						// match its own node's threshold at 1 kHz, and the detected tone curves of
						// the two sides must differ.
						Assert.Equal(right.FeedbackThreshold.ValueFromKey(1000), curve(displays[(int)Side.Right], DisplayCurveType.FeedbackThresholdCurve), 1);
						Assert.Equal(left.FeedbackThreshold.ValueFromKey(1000), curve(displays[(int)Side.Left], DisplayCurveType.FeedbackThresholdCurve), 1);
						Assert.NotEqual(curve(displays[(int)Side.Left], DisplayCurveType.DetectedToneCurve), curve(displays[(int)Side.Right], DisplayCurveType.DetectedToneCurve));
						JobSteps.Click(form, "buttonCancel");
					});
				}
				finally { GuiConfig.SetValue("Feedback.GraphVisible", graphVisible); }
			});
		}

		[Fact]
		public void SavedClientShowsTheModelsAndSerialNumbersOfTheDetectedInstruments()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ICurrentPatient patient = JobSteps.NewClient();
				// Detection is accepted and then saved, so the serial numbers and models reach the
				// end fitting screen, the client list and the store file.
				JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdDetectHi].Execute(),
					Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi")));
				JobSteps.Answer<FormSave>(() => JobSteps.Click("tbSave"), form => JobSteps.Click(form, "buttonOK"));

				Commands.Execute(Commands.CmdSelectForm, typeof(FormEndFitting));
				Control screen = MainFormManager.Instance.CurrentForm.Control;
				Assert.EndsWith("L0000001", screen.Controls.Find("labelSerialLeft", true).Single().Text);
				Assert.EndsWith("R0000001", screen.Controls.Find("labelSerialRight", true).Single().Text);

				Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
				ClientTools.SearchAll();
				string number = PersonalData.TrimStandAlonePatientNumber(patient.GetPersonalData().PatientNumber);
				// The list row is found by the client number, trimmed as stand-alone numbers are,
				// in its first column; columns 3 and 4 must both hold the model name.
				DevExpress.XtraTreeList.Nodes.TreeListNode row = ((TreeList)MainFormManager.Instance.CurrentForm.Control.Controls.Find("treeListClient", true).Single())
					.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().Single(n => number.Equals(n.GetValue(0)));
				Assert.Equal(new object[] { "Sim BTE", "Sim BTE" }, new[] { row.GetValue(3), row.GetValue(4) });

				// The store is read again from its file, so this checks what was written rather
				// than what is held in memory.
				IPersonalData stored = new PatientStore(PatientStore.DefaultFileName).All().Single(p => p.PatientID == patient.GetPersonalData().PatientID);
				Assert.Equal("Sim BTE", stored.HiModelLeft.Name);
				Assert.Equal("R0000001", stored.HiModelRight.DisplayedSerialNumber);
			});
		}

		[Fact]
		public void RestoredSnapshotBringsBackTheFineTuningAndIsUndone()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormMFT));
				try
				{
					ProgramNode left = JobSteps.ActiveProgram(Side.Left);
					ModifierContainer modifiers = (ModifierContainer)MainFormManager.Instance.CurrentForm.Control.Controls.Find("modifierContainer", true).Single();
					// the middle modifier's up button, pressed as the mouse does
					Action<int> raise = times =>
					{
						Control up = ((Control)modifiers.ModifierControls[1]).Controls.Find("buttonUp", true).Single();
						MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
						// These handlers are protected on Control, so reflection reaches them; the
						// click gets empty arguments and the other two get a single left-button
						// press at (1, 1).
						for (int i = 0; i < times; i++)
							foreach (string method in new[] { "OnMouseDown", "OnMouseUp", "OnClick" })
								typeof(Control).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
									.Invoke(up, new object[] { method == "OnClick" ? EventArgs.Empty : mouse });
					};
					// Two presses before the snapshot and four after it, so the snapshot gain and
					// the later gain differ.
					raise(2);
					double snapshotGain = left.GainAt(1000);
					JobSteps.Answer<FormSnapshot>(() => JobSteps.Click("tbSnapshot"), form =>
					{
						form.Controls.Find("textBoxName", true)[0].Text = "Two up";
						JobSteps.Click(form, "buttonOK");
					});
					raise(4);
					// the data logging switched off after the snapshot
					Func<bool> logging = () => FittingTools.GetCurrentFitting(Side.Both).DataLoggingInterface.Enabled;
					Assert.True(logging());
					// Logging is turned off here so that restoring and undoing can be seen to
					// switch it.
					FittingTools.GetCurrentFitting(Side.Both).DataLoggingInterface.Enabled = false;
					double laterGain = left.GainAt(1000);
					Assert.NotEqual(snapshotGain, laterGain, 3);

					JobSteps.Answer<FormSession>(() => JobSteps.Click("tbSession"), form =>
					{
						TreeList list = (TreeList)form.Controls.Find("treeListSession", true)[0];
						Assert.Equal("Two up", ((ISnapshotNode)list.SelectedNode.Tag).Name);
						JobSteps.Click(form, "buttonRestore");
					});
					// Restoring brings back the gain and the logging state of the snapshot; undo
					// then returns to the later gain with logging off.
					Assert.Equal(snapshotGain, left.GainAt(1000), 3);
					Assert.True(logging());

					JobSteps.Click("tbUndo");
					Assert.Equal(laterGain, left.GainAt(1000), 3);
					Assert.False(logging());
				}
				finally { MainFormManager.Instance.SelectForm(typeof(FormClientData)); }
			});
		}
	}
}
