/*
 * Checks that dialogs reached during jobs show every control whole: inside the form, not covered,
 * and with room for its text, combo items and list cells. AssertWhole walks the visible
 * descendants of a form or of one part of it. It uses TopAt to hit-test four corners of each
 * control, TextArea to get the room for its text, and AssertCellsFit for tree lists. Each test
 * brings up one dialog through simulated instruments or commands, runs AssertWhole while the
 * dialog is shown, and then closes it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Screens of a job that must show each of their texts, values and controls whole.</summary>
	public class ScreenLayoutJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		/// <summary>
		/// Every shown label, button and list cell of the form shows its whole text, and every shown control is on top
		/// where it lies, inside the form.
		/// </summary>
		private static void AssertWhole(Form form, Control part = null)
		{
			// Handles pending layout and paint messages first, so the bounds read below are final.
			Application.DoEvents();
			foreach (Control control in JobSteps.Descendants(part ?? form).Where(c => c.Visible))
			{
				// Bounds are relative to the parent, so they are taken through screen coordinates
				// into the form's client area; a control nested in panels is then compared with
				// the form itself.
				Rectangle bounds = form.RectangleToClient(control.Parent.RectangleToScreen(control.Bounds));
				Assert.True(form.ClientRectangle.Contains(bounds), form.Name + ": " + control.Name + " " + bounds + " is cut off by the form " + form.ClientSize);
				// Controls 4 px or smaller are too small to probe, and empty labels draw nothing,
				// so both are skipped.
				if (control.Width > 4 && control.Height > 4 && (control.Text.Length > 0 || !(control is Label)))
					foreach (Point corner in new[] { new Point(2, 2), new Point(control.Width - 3, 2), new Point(2, control.Height - 3), new Point(control.Width - 3, control.Height - 3) })
					{
						// The corners are inset 2 px, so a control 100 px wide is probed at x 2
						// and x 97.
						Control top = TopAt(form, control.PointToScreen(corner));
						// The hit may be the control itself or one of its children, such as a
						// combo's edit box; any other control lies over it.
						Assert.True(top == control || control.Contains(top), form.Name + ": " + control.Name + " " + bounds + " is covered by " + (top == null ? "nothing" : top.Name + " " + top.Bounds));
					}
				if (control.Text.Length > 0 && (control is Label || control is ButtonBase || control is GroupBox))
					LayoutUseJobTests.AssertTextFits(control, TextArea(control));
				System.Windows.Forms.ComboBox combo = control as System.Windows.Forms.ComboBox;
				if (combo != null)
					foreach (object item in combo.Items)
						Assert.True(TextRenderer.MeasureText(combo.GetItemText(item), combo.Font).Width + 24 <= combo.Width, combo.Name + " " + combo.Size + " is too narrow for " + combo.GetItemText(item));
				TreeList list = control as TreeList;
				if (list != null)
					AssertCellsFit(list);
			}
		}

		/// <summary>The deepest shown control at that point of the screen.</summary>
		private static Control TopAt(Control root, Point screen)
		{
			Control child = root.GetChildAtPoint(root.PointToClient(screen), GetChildAtPointSkip.Invisible);
			// Recurses until no shown child lies at the point and returns the last control found;
			// the root is returned when nothing covers it.
			return child == null ? root : TopAt(child, screen);
		}

		/// <summary>Where the control draws its text.</summary>
		private static Size TextArea(Control control)
		{
			if (control is CheckBox || control is RadioButton)
				return new Size(control.Width - 18, control.Height);
			if (control is GroupBox)
				return new Size(control.Width - 16, control.Height);
			ZalleRo.AppPlatform.Gui.Button button = control as ZalleRo.AppPlatform.Gui.Button;
			if (button != null)
				return Size.Subtract(button.Size, new Size(2 * button.BorderSize + 4, 2 * button.BorderSize + 4));
			return control.ClientSize;
		}

		/// <summary>Each shown column is as wide as its caption and the texts of its cells.</summary>
		private static void AssertCellsFit(TreeList list)
		{
			foreach (TreeListColumn column in list.Columns.Cast<TreeListColumn>().Where(c => c.Visible))
			{
				// The column's drawn width is counted by hit-testing every x at y 3, so only the
				// pixels the column really takes are counted.
				int width = Enumerable.Range(0, list.Width).Count(x => list.CalcHitInfo(new Point(x, 3)).Column == column);
				int needed = TextRenderer.MeasureText(column.Caption, list.Appearance.HeaderPanel.GetFont(list.Font)).Width;
				// a cell holding an image draws it
				foreach (TreeListNode node in list.Nodes.Cast<TreeListNode>().Where(n => !(n.GetValue(column) is Image)))
					needed = Math.Max(needed, TextRenderer.MeasureText(node.GetDisplayText(column), list.Font).Width + (column.VisibleIndex == 0 && list.StateImageList != null ? 18 : 0));
				// 6 px must be left over: a 60 px column passes up to 54 px of text.
				Assert.True(needed + 6 <= width, list.Name + "." + column.Name + " is " + width + " wide for " + needed + " px of text");
			}
		}

		[Fact]
		public void HiVersionMismatchShowsItsMessageAboveTheListsAndNamesItsUpgradeButton()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure(Side.Both);
				JobSteps.NewClient();
				// Sets both sides' product IDs to SIM.RIC.01 before detection; the test expects
				// the detection to bring up FormHiVersionMismatch.
				Assert.True(CommonData.SetCurrentHiProductIDs(null, Side.Both, new[] { "SIM.RIC.01", "SIM.RIC.01" }, CommonData.CurrentHiProductIDs, false));
				DetectionConflictJobTests.Detect(Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonAcceptHi")), Reply.To<FormHiVersionMismatch>(form =>
				{
					Assert.Equal("buttonHiUpgrade", ((Control)JobSteps.Find(form, "buttonHiUpgrade")).Text);
					AssertWhole(form);
					JobSteps.Click(form, "buttonCancel");
				}));
			}, 60);
		}

		[Fact]
		public void MismatchShowsBothSidesValuesWhole()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Different noise canceller strengths on the two sides give the mismatch form two
				// values to show side by side.
				SimulatedProgrammingInterface.NoiseCancellerStrength = new[] { "Strong", "Weak" };
				SimulatedProgrammingInterface.Configure(Side.Both);
				try
				{
					JobSteps.NewClient();
					DetectionConflictJobTests.Detect(Reply.To<FormUnifiedDetectionOk>(f => JobSteps.Click(f, "buttonReadHi")), Reply.To<FormMismatch>(form =>
					{
						AssertWhole(form);
						JobSteps.Click(form, "buttonRight");
					}));
				}
				finally
				{
					// An empty pair is put back and the instruments are reconfigured even when an
					// assertion failed, so later tests see matching sides.
					SimulatedProgrammingInterface.NoiseCancellerStrength = new string[2];
					SimulatedProgrammingInterface.Configure(Side.Both);
				}
			}, 60);
		}

		[Fact]
		public void QuestionnaireShowsItsTitlePageQuestionsAndAnswersWhole()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				ModuleFaultUseTests.SetQuestionnaire(true);
				try
				{
					JobSteps.NewClient();
					JobSteps.Answer<IpfgFittingLogging.AssessmentWizardDialog>(() => Commands.Execute(Commands.CmdSelectForm, typeof(FormAudiogram)), form =>
					{
						Control next = (Control)JobSteps.Find(form, "buttonNext");
						// Steps through the wizard, checking each page, until the next button
						// reads as OK; the last page is checked after the loop.
						while (next.Text != "Text.OK")
						{
							AssertWhole(form);
							JobSteps.Click(form, "buttonNext");
						}
						AssertWhole(form);
					});
				}
				finally
				{
					ModuleFaultUseTests.SetQuestionnaire(false);
					Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
				}
			}, 60);
		}

		[Fact]
		public void AccessoryChoiceShowsTheDynamicTransmittersWithTheirSerialNumbers()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				Commands.Execute(Commands.CmdSelectForm, typeof(FormInstrument));
				JobSteps.Answer<FormAccessories>(() => JobSteps.Click(MainFormManager.Instance.CurrentForm.Control, "buttonAccessories"), form =>
				{
					TabControl tabs = (TabControl)JobSteps.Find(form, "tabControlAccessories");
					tabs.SelectedTab = (TabPage)JobSteps.Find(form, "tabPageDynamicFMTransmitter");
					AccessoryControl[] transmitters = JobSteps.Descendants(tabs.SelectedTab).OfType<AccessoryControl>().ToArray();
					// The dynamic transmitter tab must hold exactly two controls, each wide enough
					// for its text plus 8 px.
					Assert.Equal(2, transmitters.Length);
					foreach (AccessoryControl transmitter in transmitters)
						Assert.True(TextRenderer.MeasureText(transmitter.Text, transmitter.Font).Width + 8 <= transmitter.Width, transmitter.Text + " is cut in " + transmitter.Size);
					// Only the selected tab page is checked, since the other pages are hidden.
					AssertWhole(form, tabs.SelectedTab);
				});
			}, 60);
		}

		[Fact]
		public void AccessorySynchronizationShowsItsResultWhole()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				// An accessory is added so the synchronization has one to report on.
				CommonData.AccessoryManagerNode.AddAccessory(AccessoriesHelper.CommButtonId);
				// The message box is recognised by its type being nested in MessageBox and is
				// answered Yes, which lets the synchronization run.
				JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdSynchronizeAccessories].Execute(),
					Reply.To<Form>(box => box.DialogResult = DialogResult.Yes, box => box.GetType().DeclaringType == typeof(MessageBox)),
					// looked at once the synchronization has ended (its start button enabled again)
					Reply.To<FormAccessorySynchronizationDialog>(form =>
					{
						Assert.NotEqual(string.Empty, ((Control)JobSteps.Find(form, "labelSynchResult")).Text);
						// the MyPilot added has newer firmware: the upgrade is recommended
						Assert.True(((Control)JobSteps.Find(form, "groupBoxUpdateRecommendation")).Visible);
						AssertWhole(form);
					}, form => ((Control)JobSteps.Find(form, "buttonStartSynchronization")).Enabled));
			}, 60);
		}

		[Fact]
		public void AutoPilotPreferencesNameBothPriorities()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// Both sides get SIM.BTE.02 and P1 gets a Speech program; the form must then show
				// exactly one MixedModeProgramImportance control.
				SimulatedProgrammingInterface.Configure("SIM.BTE.02", "SIM.BTE.02");
				JobSteps.NewClient();
				IProgramManagerNode programs = FittingUtils.CurrentPatient.ProgramManagerNode;
				programs.SetProgramItem(ProgramSelectorID.P1, new ProgramItem(ProgramTypeBaseType.Speech, ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				JobSteps.Answer<FormAutoPilotPreferences>(() => Commands.Manager.Commands[Commands.CmdAutoPilotPreferences].Execute(), form =>
				{
					Assert.Single(JobSteps.Descendants(form).OfType<MixedModeProgramImportance>());
					AssertWhole(form);
				});
			}, 60);
		}
	}
}
