/*
 * Checks that changes made in the system setup and fitting preferences dialogs reach the stored
 * preferences and the settings file. Also checks that the start questionnaire opens only once
 * after it is switched on. Each test reads the original value first and writes it back, with a
 * save, in finally.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using Xunit;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class PreferenceJobTests
	{
		[Fact]
		public void MuteAsDefaultOfSystemSetupIsInTheSettingsFile()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				IPreferenceCollection prefs = CommonData.FacadeRoot.GetPreferencesNode().GetFittingPreferences();
				// The value is read before the dialog opens, so the test flips it whichever way it
				// stands and can restore it.
				bool mute = prefs.GetBoolPreference(PreferenceIdHiOption.MuteInToggleSequence).Value;
				try
				{
					JobSteps.Answer<FormSystemSetup>(() => Commands.Execute(Commands.CmdEditConfig), form =>
					{
						((CheckBox)JobSteps.Find(form, "checkBoxEnableMuteAsDefault")).Checked = !mute;
						ZalleRo.AppPlatform.Gui.MsgBox.AutoExporting = true; // the setup's notices take their default answers
						JobSteps.Click(form, "buttonOK");
					});
					// The key is built from the active fitting mode's name. For example, with mute
					// false the file must hold the line key=True, because bool.ToString
					// capitalises.
					string key = "Preference." + CommonData.FacadeRoot.GetPreferencesNode().ActiveFittingMode.Name + ".PreferenceIdHiOption.MuteInToggleSequence";
					Assert.Contains(key + "=" + !mute, File.ReadAllLines(ChinookConfig.FileName));
				}
				finally
				{
					// The preference is set back directly and saved, so the file matches the
					// original value again.
					prefs.SetPreferenceValue(PreferenceIdHiOption.MuteInToggleSequence, mute);
					ChinookConfig.Save();
				}
			});
		}

		[Fact]
		public void AutomaticProgramInToggleSequenceChangedInFittingPreferencesIsSaved()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				IBusinessAwarePreferenceCollection baby = CommonData.FacadeRoot.GetPreferencesNode().GetBusinessAwareFittingPreferences(FittingMode.JuniorBaby);
				// Opens the fitting preferences and focuses the JuniorBaby column on the row of
				// the automatic-program preference. It then picks the combo entry with the given
				// text, as a click in the list would, and confirms.
				void Choose(string entry) => JobSteps.Answer<FormFittingPreferences>(() => JobSteps.Click("barButtonItemFittingPreferences"), form =>
				{
					DevExpress.XtraTreeList.TreeList list = (DevExpress.XtraTreeList.TreeList)JobSteps.Find(form, "treeListPrefs");
					TreeListColumn column = list.Columns.Cast<TreeListColumn>().Single(c => c.Caption == "FittingMode.JuniorBaby");
					// All flattens the tree's nodes; Single fails if there is no such row or there
					// are several.
					list.FocusedNode = AccessoryAndExitJobTests.All(list.Nodes).Single(n => n.GetValue(column.AbsoluteIndex) is FittingPreferencesControl.PreferenceEntry
						&& ((FittingPreferencesControl.PreferenceEntry)n.GetValue(column.AbsoluteIndex)).Preference.Id == PreferenceIdHiOption.AutomaticProgramInToggleSequence);
					list.FocusedColumn = column;
					list.ShowEditor();
					DevExpress.XtraEditors.ComboBoxEdit edit = (DevExpress.XtraEditors.ComboBoxEdit)list.ActiveEditor;
					edit.ShowPopup();
					edit.SelectedIndex = edit.Properties.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == entry); // as a click in the list
					edit.ClosePopup();
					JobSteps.Click(form, "buttonOK");
				});
				try
				{
					Choose("Text.Disabled");
					// Turning the option off must also leave the start-up program at Universal.
					Assert.Equal(false, baby.GetPreference(PreferenceIdHiOption.AutomaticProgramInToggleSequence).NullableValue);
					Assert.Equal(new[] { "Universal" }, baby.GetPreference(PreferenceIdProgramManagement.StartUpProgram).NullableValue);
					Choose("Text.Enabled");
					Assert.Equal(true, baby.GetPreference(PreferenceIdHiOption.AutomaticProgramInToggleSequence).NullableValue);
				}
				finally
				{
					// Sets the option back to true, the value the test ends with on success, and
					// writes it to the config files.
					baby.SetPreferenceValue(PreferenceIdHiOption.AutomaticProgramInToggleSequence, true);
					baby.SavePreferenceChangesToConfigFiles();
				}
			});
		}

		[Fact]
		public void StartQuestionnaireSwitchedOnInSystemSetupOpensOnceAndKeepsTheAnswer()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				HashSet<Form> questionnaires = new HashSet<Form>();
				// notes each questionnaire shown and closes any after the first, which the steps answer
				Timer watch = new Timer { Interval = 20 };
				watch.Tick += delegate
				{
					foreach (AssessmentWizardDialog shown in Application.OpenForms.OfType<AssessmentWizardDialog>().Where(f => f.Visible).ToList())
						if (questionnaires.Add(shown) && questionnaires.Count > 1)
							shown.Close();
				};
				try
				{
					JobSteps.NewClient();
					Commands.Execute(Commands.CmdSelectForm, typeof(FormAudiogram));
					// The watch starts only after the audiogram is selected, right before the
					// setup change that switches the questionnaire on.
					watch.Start();
					JobSteps.Answer(() => Commands.Execute(Commands.CmdEditConfig),
						JobSteps.Reply.To<FormSystemSetup>(form =>
						{
							((CheckBox)JobSteps.Find(form, "checkBoxLogAllFittingActions")).Checked = true;
							((CheckBox)JobSteps.Find(form, "checkBoxEnableFittingAssessment")).Checked = true;
							JobSteps.Click(form, "buttonOK");
						}),
						JobSteps.Reply.To<AssessmentWizardDialog>(form =>
						{
							((RadioButton)JobSteps.Find(form, "q1a3")).PerformClick(); // High
							JobSteps.Click(form, "buttonNext");
						}));
					Assert.Single(questionnaires);
					// Files are ordered by last write time, so the newest start-questionnaire
					// answers are the ones checked.
					string answers = Directory.GetFiles(Path.Combine(AppFramework.Utils.AppEnvironment.ApplicationEnvironment.Instance.LogDirectory, "FLog"), "*FAS_Start.xml", SearchOption.AllDirectories)
						.OrderBy(File.GetLastWriteTimeUtc).Select(File.ReadAllText).Last();
					System.Xml.Linq.XElement high = System.Xml.Linq.XElement.Parse(answers).Descendants("Answer").Single(a => (string)a.Element("ID") == "a3");
					Assert.Equal("true", ((string)high.Element("Value")).ToLowerInvariant());
				}
				finally
				{
					// Disposing the timer stops it, so it cannot close dialogs in later tests.
					watch.Dispose();
					ModuleFaultUseTests.SetQuestionnaire(false);
					Commands.Execute(Commands.CmdSelectForm, typeof(FormClientData));
					ClientTools.UnSelectPatient();
				}
			}, 60);
		}
	}
}
