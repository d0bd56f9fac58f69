/*
 * Checks that labels, buttons and lists on the program manager, detection result, end fitting,
 * Junior report and mail screens are visible, fit their text, stay inside their containers and do
 * not overlap. Each test configures a simulated model, creates a client and opens the screens
 * through their commands, running inside WithNotices on the UI thread. Dispose restores the
 * default instruments. Find requires exactly one control of a name anywhere below the root.
 * AssertApart compares two controls' client rectangles in screen coordinates, so controls in
 * different parents can be compared.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using Reply = ZalleRo.FittingApp.Fentanix.Tests.JobSteps.Reply;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The end-fitting, Junior report, program manager, firmware recommendation, mail and detection result screens show their labels and controls whole.</summary>
	public class ReportLayoutJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		private static Control Find(Control root, string name)
		{
			// Single throws when the name is missing or repeated anywhere in the tree, and that
			// fails the test at the lookup.
			return root.Controls.Find(name, true).Single();
		}

		private static void AssertApart(Control a, Control b)
		{
			// Both rectangles are converted to screen coordinates because the two controls may sit
			// in different parents. Rectangles that only touch at an edge do not count as
			// intersecting.
			Rectangle boundsA = a.RectangleToScreen(a.ClientRectangle), boundsB = b.RectangleToScreen(b.ClientRectangle);
			Assert.False(boundsA.IntersectsWith(boundsB), a.Name + " " + boundsA + " overlaps " + b.Name + " " + boundsB);
		}

		[Fact]
		public void ProgramManagerShowsTheSlotIconsAndRemovesAndMovesPrograms()
		{
			ModuleHost.Start();
			UiThread.Run(() => InstrumentOptionsJobTests.WithNotices(() =>
			{
				SimulatedProgrammingInterface.Configure("PlatformB_V", "PlatformB_V");
				IProgramManagerNode programs = JobSteps.NewClient().ProgramManagerNode;
				// Program1 to Program3 get comfort, music and tinnitus, and ApplyChanges commits
				// them before the dialog reads them.
				programs.SetProgramItem(ProgramSelectorID.Program1, new ProgramItem(ProgramTypeBaseType.Comfort, ProgramTypeBaseType.Base));
				programs.SetProgramItem(ProgramSelectorID.Program2, new ProgramItem(ProgramTypeBaseType.Music, ProgramTypeBaseType.Base));
				programs.SetProgramItem(ProgramSelectorID.Program3, new ProgramItem(ProgramTypeBaseType.Tinnitus, ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				JobSteps.Answer<FormNewProgramManager>(() => Commands.Manager.Commands[Commands.CmdProgramManager].Execute(), form =>
				{
					Control structure = Find(form, "programStructureControl");
					Control panel = structure.Controls["captionPanel"], lists = Find(panel, "flowLayoutPanel");
					// Each slot label and editing control must be visible, lie inside the caption
					// panel and stay clear of the program lists.
					foreach (string name in new[] { "labelAuto", "labelP1", "labelP2", "labelP3", "labelP4", "labelP5", "buttonCopy", "buttonCustomization", "panelMoveUpDown", "buttonDelete" })
					{
						Control control = Find(panel, name);
						Assert.True(control.Visible, name + " is hidden");
						LayoutUseJobTests.AssertShownIn(panel, control);
						AssertApart(control, lists);
					}
					foreach (string name in new[] { "labelP1", "labelP5", "buttonUp", "buttonDown", "buttonDelete" })
						LayoutUseJobTests.AssertTextFits(Find(panel, name));
					// Moving Program2 down swaps music and tinnitus. Deleting Program1 then
					// removes comfort and moves the rest up, giving tinnitus, music and an empty
					// Program3.
					Select(structure, ProgramSelectorID.Program2);
					JobSteps.Click(panel, "buttonDown");
					Select(structure, ProgramSelectorID.Program1);
					JobSteps.Click(panel, "buttonDelete");
					JobSteps.Click(form, "buttonOK");
				});
				// the comfort program is removed, tinnitus (moved down, then up) comes first
				Assert.Equal(ProgramTypeBaseType.Tinnitus, programs.GetProgramItem(ProgramSelectorID.Program1).Type);
				Assert.Equal(ProgramTypeBaseType.Music, programs.GetProgramItem(ProgramSelectorID.Program2).Type);
				Assert.True(programs.GetProgramItem(ProgramSelectorID.Program3).IsNoneProgram);
			}), 60);
		}

		/// <summary>Selects the slot, as a click on its program does.</summary>
		internal static void Select(Control structure, ProgramSelectorID slot)
		{
			// SelectedProgramPosition is non-public, so it is set by reflection.
			// AFullManualListTakesACopyOnlyAfterADelete uses this helper as well.
			structure.GetType().GetProperty("SelectedProgramPosition", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(structure, slot);
		}

		[Fact]
		public void FirmwareRecommendationDetectionEndFittingJuniorReportAndMailShowTheirTextsWhole()
		{
			ModuleHost.Start();
			UiThread.Run(() => InstrumentOptionsJobTests.WithNotices(() =>
			{
				SimulatedProgrammingInterface.Configure("SIM.BTE.02", "SIM.BTE.02");
				// The client is made a child before the Junior report page is checked further
				// down.
				JobSteps.NewClient().ClientType = ClientType.Child;
				// Detection first shows the fitting result, which is cancelled after its checks,
				// and then the unified detection dialog, which is accepted.
				JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdDetectHi].Execute(),
					Reply.To<FormFittingResult>(form =>
					{
						Control right = Find(form, "groupBoxRight"), left = Find(form, "groupBoxLeft"), both = Find(form, "labelBoth");
						AssertApart(right, left);
						foreach (Control box in new[] { right, left })
						{
							Control label = Find(box, box == right ? "labelRight" : "labelLeft");
							// Each side's label must start with the model name, fit its text and
							// stay inside its group box, and each box must stay clear of the label
							// for both sides.
							Assert.StartsWith("SIM.BTE.02", label.Text);
							LayoutUseJobTests.AssertTextFits(label);
							LayoutUseJobTests.AssertShownIn(box, label);
							AssertApart(box, both);
						}
						LayoutUseJobTests.AssertTextFits(both);
						LayoutUseJobTests.AssertShownIn(form, both);
						JobSteps.Click(form, "buttonCancel");
					}),
					Reply.To<FormUnifiedDetectionOk>(form =>
					{
						foreach (string name in new[] { "buttonReadHi", "buttonAcceptHi" })
						{
							Assert.Equal(name, Find(form, name).Text);
							LayoutUseJobTests.AssertTextFits(Find(form, name));
						}
						JobSteps.Click(form, "buttonAcceptHi");
					}));
				// The client is saved before the end fitting screen is opened and its serial
				// labels checked.
				JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdSave].Execute(), Reply.To<FormSave>(form => JobSteps.Click(form, "buttonOK")));

				Control end = MainFormManager.Instance.SelectForm(typeof(FormEndFitting)).Control;
				// DoEvents lets the newly selected screen finish its layout before any bounds are
				// read.
				Application.DoEvents();
				foreach (string name in new[] { "labelSerialRight", "labelSerialLeft" })
				{
					Control label = Find(end, name);
					Assert.EndsWith(name == "labelSerialRight" ? "R0000001" : "L0000001", label.Text);
					LayoutUseJobTests.AssertTextFits(label);
					LayoutUseJobTests.AssertShownIn(Find(end, "captionPanelHI"), label);
				}
				MainFormManager.Instance.SelectForm(typeof(FormClientData));

				JobSteps.Answer<FormReportingDialog>(() => JobSteps.Click("barButtonItemPrint"), form =>
				{
					// The Junior page is selected by setting the selector's public SelectedPage
					// property through reflection.
					Find(form, "featureSelector").GetType().GetProperty("SelectedPage").SetValue(Find(form, "featureSelector"), Find(form, "featurePageJunior"));
					Control group = Find(form, "groupBoxJuniorCommunication");
					Control title = Find(group, "labelJuniorDevelopmentTitle"), picture = Find(group, "pictureBox2");
					MultiCheckBox months = (MultiCheckBox)Find(group, "multiCheckJuniorDevelopment1"), years = (MultiCheckBox)Find(group, "multiCheckJuniorDevelopment2");
					// For each row, the label's vertical middle must be within 4 pixels of the
					// middle of the list's first item. For example, a label from 100 to 120 has
					// its middle at 110, and a list at 102 with an ItemHeight of 16 has 102 + 8 =
					// 110, a difference of 0.
					foreach (var row in new[] { Tuple.Create(Find(group, "labelJuniorDevelopmentMonths"), months), Tuple.Create(Find(group, "labelJuniorDevelopmentYears"), years) })
					{
						// the row beside its label, to the right of it
						Assert.True(Math.Abs((row.Item1.Top + row.Item1.Bottom) / 2 - (row.Item2.Top + (int)row.Item2.ItemHeight / 2)) <= 4, row.Item1.Name + " " + row.Item1.Bounds + " is not beside " + row.Item2.Name + " " + row.Item2.Bounds);
						Assert.True(row.Item2.Left >= row.Item1.Right, row.Item2.Name + " overlaps " + row.Item1.Name);
						AssertApart(title, row.Item2);
						AssertApart(picture, row.Item2);
						// Each check box must be at least 20 pixels wider than its measured text.
						foreach (System.Windows.Forms.CheckBox item in row.Item2.Items)
							Assert.True(TextRenderer.MeasureText(item.Text, item.Font).Width + 20 <= item.Width, item.Text + " is cut: " + item.Width);
						// The list bounds are in the group's client coordinates, so the whole list
						// must lie inside the group box's client area.
						Assert.True(group.ClientRectangle.Contains(row.Item2.Bounds), row.Item2.Name + " " + row.Item2.Bounds + " is cut off by its box");
					}
					Assert.True(months.Top < years.Top, "the years row is above the months row");
					AssertApart(picture, title);
					JobSteps.Click(form, "buttonClose");
				});

				// The Outlook setting is kept as a string and switched off so that sending leads
				// to the mail form checked below. It is restored in finally.
				string outlook = ChinookConfig.GetValue(ChinookConfigurationConst.EMailOutlook, "true");
				ChinookConfig.SetValue(ChinookConfigurationConst.EMailOutlook, false);
				try
				{
					JobSteps.Answer(() => JobSteps.Click("barButtonItemSendFittingStatusNotAnonymized"),
						Reply.To<FormSendFitting>(send =>
						{
							Find(send, "txtSender").Text = "hoortoestel@audiocentrum.test";
							JobSteps.Click(send, "buttonOK");
						}),
						Reply.To<FormEMail>(mail =>
						{
							Control panel = Find(mail, "captionPanel1");
							// Exactly one link label is visible in the panel, and its text ends
							// with the .iPFG attachment name.
							LinkLabel link = panel.Controls.OfType<LinkLabel>().Single(l => l.Visible);
							Assert.EndsWith(".iPFG", link.Text);
							Assert.True(TextRenderer.MeasureText(link.Text, link.Font).Width <= link.Width, link.Text + " is cut: " + link.Width);
							LayoutUseJobTests.AssertShownIn(panel, link);
							// The link must not overlap any other visible control in the panel.
							foreach (Control other in panel.Controls.Cast<Control>().Where(c => c.Visible && c != link))
								AssertApart(link, other);
							JobSteps.Click(mail, "buttonCancel");
						}));
				}
				finally
				{
					ChinookConfig.SetValue(ChinookConfigurationConst.EMailOutlook, outlook);
				}
			}), 90);
		}
	}
}
