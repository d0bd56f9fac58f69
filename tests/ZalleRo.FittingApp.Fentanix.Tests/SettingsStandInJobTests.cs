/*
 * Checks settings and controls kept and shown by system setup, the reporting dialog, the program
 * manager and the fitting mode popup. The cases are the sound samples language under the invariant
 * UI culture, every report box being reachable and tickable, a renamed program kept after the
 * custom resources are read again, ABR corrections written to the settings file, and a cancelled
 * fitting mode change. Member reads a property or field by reflection, Find gets the single
 * control of a name, and Descendants walks the control tree depth first. Tests that change the
 * culture, client type, resources or settings put them back in finally blocks.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>System setup's pages, the report lists, program names and the fitting mode popup, as the settings and controls they use keep and show them.</summary>
	public class SettingsStandInJobTests
	{
		private static object Member(object owner, string name)
		{
			// A property is tried first, then a field of the same name, public or not; when
			// neither exists GetField returns null and the call throws.
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			PropertyInfo property = owner.GetType().GetProperty(name, flags);
			return property != null ? property.GetValue(owner) : owner.GetType().GetField(name, flags).GetValue(owner);
		}

		private static T Find<T>(Control root, string name) where T : Control
		{
			// Searches every level; Single throws when the name is missing or appears twice, so a
			// duplicate name fails the test.
			return (T)root.Controls.Find(name, true).Single();
		}

		private static System.Collections.Generic.IEnumerable<Control> Descendants(Control root)
		{
			// Yields each child before its own children, so a parent always comes before what it
			// contains.
			foreach (Control child in root.Controls)
			{
				yield return child;
				foreach (Control c in Descendants(child))
					yield return c;
			}
		}

		[Fact]
		public void LanguagesPageOfSystemSetupOpensUnderTheInvariantUiCulture()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				// The thread's UI culture is kept and restored in finally, since the test switches
				// it for the whole UI thread.
				CultureInfo ui = Thread.CurrentThread.CurrentUICulture;
				Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture; // LANG=C.UTF-8
				try
				{
					// the media language follows the UI language, as at the module's start
					typeof(FormSystemSetup).Assembly.GetType("ZalleRo.FittingApp.Fentanix.SoundScenesHelper").GetMethod("InitSoundScenes").Invoke(null, null);
					JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
					{
						Find<FeatureSelector>(form, "featureSelectorSystemSetup").SelectedPage = Find<FeaturePage>(form, "featurePageLanguages");
						ListEntry samples = (ListEntry)Find<System.Windows.Forms.ComboBox>(form, "comboBoxSoundSamplesLanguage").SelectedItem;
						// The selected sound samples entry must carry the culture named en.
						Assert.Equal("en", ((CultureInfo)samples.Value).Name);
						JobSteps.Click(form, "buttonCancel");
					});
				}
				finally { Thread.CurrentThread.CurrentUICulture = ui; }
			});
		}

		[Fact]
		public void EveryReportOfTheFittingPageCanBeTicked()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				JobSteps.Answer<FormReportingDialog>(() => JobSteps.Click("barButtonItemPrint"), form =>
				{
					foreach (string name in new[] { "multiCheckFittingReport", "multiCheckiCOSI", "multiCheckDataLogging" })
					{
						MultiCheckBox list = Find<MultiCheckBox>(form, name);
						foreach (System.Windows.Forms.CheckBox item in list.Items)
						{
							// the item lies within its list and the list's group box, where a click reaches it
							Assert.True(item.Bottom <= list.ClientSize.Height, name + ": " + item.Text + " is below its list");
							// list.Top plus item.Bottom places the item in the group box's
							// coordinates: an item ending at 80 in a list at top 20 must fit a box
							// at least 100 high.
							Assert.True(list.Top + item.Bottom <= list.Parent.ClientSize.Height, name + ": " + item.Text + " is below its group box");
						}
					}
					// Ticks the item at index 4 of the fitting report list; ticking it must enable
					// the print button.
					System.Windows.Forms.CheckBox miso = Find<MultiCheckBox>(form, "multiCheckFittingReport").Items[4];
					miso.Checked = true;
					Assert.True(form.Controls.Find("buttonPrint", true)[0].Enabled);
					JobSteps.Click(form, "buttonClose");
				});
			});
		}

		[Fact]
		public void EveryReportOfTheJuniorInstructionsAndHearingPagesCanBeTicked()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				ZalleRo.AppPlatform.Facade.FittingUtils.CurrentPatient.ClientType = ZalleRo.AppFramework.BusinessTypes.ClientType.Child; // the junior page is shown for a child
				try
				{
					JobSteps.Answer<FormReportingDialog>(() => JobSteps.Click("barButtonItemPrint"), form =>
					{
						foreach (string name in new[] { "featurePageJunior", "featurePageInstructions", "featurePageHearing" })
						{
							FeaturePage page = Find<FeaturePage>(form, name);
							Find<FeatureSelector>(form, "featureSelector").SelectedPage = page;
							// Each page holds a single user control, and its tree is the one
							// searched.
							Control content = page.Controls.OfType<UserControl>().Single();
							// Prepend adds the content itself, so its own direct group boxes and
							// panels are checked too.
							foreach (Control box in Descendants(content).Prepend(content))
							{
								// the group boxes, panels and lists of a box lie within it (or its scrolled area), one beside or below the other
								Control[] parts = box.Controls.Cast<Control>().Where(c => c is System.Windows.Forms.GroupBox || c is System.Windows.Forms.Panel).ToArray();
								foreach (Control part in parts)
								{
									Assert.True(part.Bottom <= box.DisplayRectangle.Bottom, name + ": " + part.Name + " is below " + box.Name);
									// Any two parts of the same box whose bounds overlap fail the
									// test, whichever of them lies on top.
									Assert.DoesNotContain(parts, other => other != part && other.Bounds.IntersectsWith(part.Bounds));
								}
							}
							// Lists without items are skipped, since they have no last item to
							// tick.
							foreach (MultiCheckBox list in Descendants(content).OfType<MultiCheckBox>().Where(l => l.Items.Count > 0))
							{
								foreach (System.Windows.Forms.CheckBox item in list.Items)
									Assert.True(item.Bottom <= list.ClientSize.Height, name + ": " + item.Text + " is below its list");
								System.Windows.Forms.CheckBox last = list.Items[list.Items.Count - 1];
								// Disabled items are left alone, so the print button must be
								// enabled by what the page's lists allow ticking.
								if (last.Enabled) last.Checked = true;
							}
							// Checked after each page, so a failure names the page that left print
							// disabled.
							Assert.True(form.Controls.Find("buttonPrint", true)[0].Enabled, name);
						}
						JobSteps.Click(form, "buttonClose");
					});
				}
				finally { ZalleRo.AppPlatform.Facade.FittingUtils.CurrentPatient.ClientType = ZalleRo.AppFramework.BusinessTypes.ClientType.Adult; }
			});
		}

		[Fact]
		public void RenamedProgramShowsOnTheProgramManagersTilesAfterARestart()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure("PlatformA_V", "PlatformA_V");
				// the notice that the instruments' learnt preferences were applied, shown on each activation, is confirmed
				System.Windows.Forms.Timer notices = new System.Windows.Forms.Timer { Interval = 50 };
				// Every 50 ms, presses OK on each visible notice; ToList copies the open forms
				// first, because a click can close one while they are being enumerated.
				notices.Tick += delegate
				{
					foreach (FormDataLoggingUPLWarning notice in Application.OpenForms.OfType<FormDataLoggingUPLWarning>().Where(f => f.Visible).ToList())
						JobSteps.Click(notice, "buttonOK");
				};
				notices.Start();
				try
				{
					JobSteps.NewClient();
					Func<Form, string> comfortName = pm =>
					{
						// The Comfort tile is found through its ProgramItemInfo, read by
						// reflection, whose ProgramItem text contains Comfort; CustomText is the
						// name the tile shows.
						ProgramTypeControl tile = Descendants(pm).OfType<ProgramTypeControl>()
							.First(t => Member(t, "ProgramItemInfo") != null && Member(Member(t, "ProgramItemInfo"), "ProgramItem").ToString().Contains("Comfort"));
						return (string)Member(Member(tile, "ProgramItemInfo"), "CustomText");
					};
					JobSteps.Answer<FormNewProgramManager>(() => Commands.Execute(Commands.CmdProgramManager), pm =>
					{
						JobSteps.Answer<FormResourceCustomization>(() => JobSteps.Click(pm, "buttonCustomization"), names =>
						{
							TreeList tree = Find<TreeList>(names, "treeListDefaultHeader");
							// Focuses the child of the first node whose first column contains
							// .Comfort.; Single fails when none or several match.
							tree.FocusedNode = tree.Nodes.FirstNode.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()
								.Single(n => n.GetValue(0).ToString().Contains(".Comfort."));
							Find<Control>(names, "textBoxCustomizedHeader").Text = "Quiet home";
							JobSteps.Click(names, "buttonOK");
						});
						Assert.Equal("Quiet home", comfortName(pm));
						JobSteps.Click(pm, "buttonCancel");
					});

					// a new start reads the customisation dictionary again
					((IDictionary)typeof(ZalleRo.AppFramework.CustomResources.CustomResources).GetField("_instances", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
					JobSteps.Answer<FormNewProgramManager>(() => Commands.Execute(Commands.CmdProgramManager), pm =>
					{
						Assert.Equal("Quiet home", comfortName(pm));
						JobSteps.Click(pm, "buttonCancel");
					});
				}
				finally
				{
					// The timer is disposed first, so no notice is clicked during clean-up.
					notices.Dispose();
					ZalleRo.AppFramework.CustomResources.CustomResources names = ZalleRo.AppFramework.CustomResources.CustomResources.InstanceFor("CustomReportResource");
					// The English program-name dictionary is cleared and committed, so the rename
					// does not carry into later tests.
					names.ClearDictionary(ZalleRo.AppFramework.CustomResources.DictionaryOwner.Program, new CultureInfo("en"));
					names.CommitChanges();
					SimulatedProgrammingInterface.Configure(SimulatedProgrammingInterface.DefaultModel, SimulatedProgrammingInterface.DefaultModel);
					ClientTools.UnSelectPatient();
					Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
				}
			}, 60);
		}

		[Fact]
		public void AbrCorrectionOfSystemSetupIsKeptInTheSettingsFile()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				try
				{
					JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
					{
						Find<FeatureSelector>(form, "featureSelectorSystemSetup").SelectedPage = Find<FeaturePage>(form, "featurePageCalculations");
						// 500 gets -12, and the 3000 entry is not a number; in the settings line
						// below, 3000 is the seventh frequency and carries its default of -5.
						Find<Control>(form, "textBoxABR_500").Text = "-12";
						Find<Control>(form, "textBoxABR_3000").Text = "x"; // not a number: the default comes back
						MsgBox.AutoExporting = true; // the setup's notices take their default answers
						JobSteps.Click(form, "buttonOK");
					});
					// The frequencies before the semicolon pair in order with the corrections
					// after it, so 500 carries -12.
					Assert.Contains("CustomNhl2EhlCorrection=250,500,750,1000,1500,2000,3000,4000,6000;-20,-12,-15,-10,-10,-5,-5,-5,-5",
						File.ReadAllLines(ChinookConfig.FileName));
					JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
					{
						Assert.Equal("-12", Find<Control>(form, "textBoxABR_500").Text);
						JobSteps.Click(form, "buttonCancel");
					});
				}
				finally
				{
					// The correction is reset to null and saved whether or not the test passed.
					ChinookConfig.CustomNhl2EhlCorrection = null;
					ChinookConfig.Save();
				}
			});
		}

		[Fact]
		public void AbrCorrectionTakesANegativeValueTypedFromItsSign()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				try
				{
					JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
					{
						Find<FeatureSelector>(form, "featureSelectorSystemSetup").SelectedPage = Find<FeaturePage>(form, "featurePageCalculations");
						Control box = Find<Control>(form, "textBoxABR_500");
						// Each step of typing -12 is set in turn and must stay as typed, so an
						// empty box or a lone sign is accepted along the way.
						foreach (string typed in new[] { "", "-", "-1", "-12" })
						{
							box.Text = typed;
							Assert.Equal(typed, box.Text);
						}
						Find<Control>(form, "textBoxABR_750").Text = "-"; // only the sign when OK is pressed: the default is kept
						MsgBox.AutoExporting = true; // the setup's notices take their default answers
						JobSteps.Click(form, "buttonOK");
					});
					// 750, the third frequency, was left at a lone sign and keeps its default of
					// -15 in the file.
					Assert.Contains("CustomNhl2EhlCorrection=250,500,750,1000,1500,2000,3000,4000,6000;-20,-12,-15,-10,-10,-5,-5,-5,-5",
						File.ReadAllLines(ChinookConfig.FileName));
				}
				finally
				{
					ChinookConfig.CustomNhl2EhlCorrection = null;
					ChinookConfig.Save();
				}
			});
		}

		[Fact]
		public void CancelledFittingModeChangeLeavesTheActiveModeTicked()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				JobSteps.NewClient();
				StdFormContainer std = Assert.IsType<StdFormContainer>(((FentanixGuiContainer)ModuleHost.Container).SelectedFormContainer);
				ContextMenuStrip popup = (ContextMenuStrip)Member(std, "popupMenuModes");
				Func<string, ToolStripMenuItem> item = name => popup.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == name);
				// Runs the idle update once before the mode button is clicked, as the
				// application's loop would.
				Commands.Manager.Idle();
				((System.Windows.Forms.Button)Member(std, "buttonFittingMode")).PerformClick();
				// The popup is closed right away; its items are still clicked in code below.
				popup.Close();
				// Choosing junior mode brings up the change dialog, which is cancelled.
				JobSteps.Answer<FormChangeFittingMode>(() => item("barButtonItemJuniorChildMode").PerformClick(), form => JobSteps.Click(form, "buttonCancel"));
				Commands.Manager.Idle(); // as the idle loop runs after the click
				// After the cancel, the stored mode must still be Standard, and the popup's ticks
				// must agree with it.
				Assert.Equal(ZalleRo.AppPlatform.FittingMode.Standard, CommonData.FacadeRoot.GetPreferencesNode().ActiveFittingMode);
				Assert.False(item("barButtonItemJuniorChildMode").Checked);
				Assert.True(item("barButtonItemStandardMode").Checked);
			});
		}
	}
}
