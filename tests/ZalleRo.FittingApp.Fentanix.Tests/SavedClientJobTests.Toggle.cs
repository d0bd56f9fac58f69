/*
 * Drives the HI options dialog of a saved client through its toolbar button and checks that voice
 * messages, the service interval, the program toggle, the start-up program and data logging each
 * count as a change to save and survive a save and restart. Each edit goes through
 * ChangedInHiOptionsIsOfferedAndSaved, which OKs the dialog, asserts the change is offered for
 * saving and then saves, so every edit is judged against a freshly saved client. The second test
 * checks that Cancel drops the same edits that OK keeps.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ListEntry = ZalleRo.AppPlatform.Gui.ListEntry;
using MultiCheckBox = ZalleRo.AppPlatform.Gui.MultiCheckBox;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public partial class SavedClientJobTests
	{
		/// <summary>Opens HI options and runs answer on them.</summary>
		private static void HiOptions(Action<Form> answer)
		{
			// JobSteps.Answer fails the test if no FormHiOptionsDialog shows, and closes the
			// dialog itself if answer leaves it open.
			JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), answer);
		}

		/// <summary>HI options changed by change and OK'd: the change is offered for saving and saved.</summary>
		private static void ChangedInHiOptionsIsOfferedAndSaved(Action<Form> change)
		{
			HiOptions(form =>
			{
				change(form);
				// Only an OK'd dialog is expected to count as a change, as the Cancel test below
				// shows.
				JobSteps.Click(form, "buttonOK");
			});
			OfferedAndSaved();
		}

		/// <summary>The voice messages' box of that name.</summary>
		private static ComboBox VoiceBox(Form form, string name)
		{
			return (ComboBox)JobSteps.Find(form, name);
		}

		/// <summary>The control of that name (its check box, its duration list) in the service interval's voice message.</summary>
		private static Control ServiceInterval(Form form, string name)
		{
			// Controls[name] looks only at the selector's direct children, not deeper, and gives
			// null for a name it lacks.
			return ((Control)JobSteps.Find(form, "VoiceMessageSelectorService")).Controls[name];
		}

		/// <summary>The program toggle's check box of the program (or mute) of that text.</summary>
		private static CheckBox InToggle(Form form, string text)
		{
			// Single throws unless exactly one check box carries that text, so each program named
			// must first be placed on the fitting.
			return ((MultiCheckBox)JobSteps.Find(form, "multiCheckActiveProgs")).Items.Single(c => c.Text == text);
		}

		/// <summary>HI options' voice messages and the program toggle's programs come back. Opening
		/// HI options changes nothing; an event switched off comes back, its duration list with it.</summary>
		private static void VoiceMessagesAndProgramToggleComeBack()
		{
			IProgramManagerNode programs = InstrumentOptionsJobTests.Fit("SIM.BTE.02").ProgramManagerNode;
			// Telephone and Music go on two program slots so that both appear in the program
			// toggle for the edits below.
			programs.SetProgramItem(ProgramSelectorID.P1, new ProgramItem(ProgramTypeBaseType.Telephone, ProgramTypeBaseType.Base));
			programs.SetProgramItem(ProgramSelectorID.P2, new ProgramItem(ProgramTypeBaseType.Music, ProgramTypeBaseType.Base));
			programs.ApplyChanges();
			// Saving first gives the baseline: the OK with no edit must then leave nothing to
			// save.
			ClientStoreJobTests.Save();
			HiOptions(form => JobSteps.Click(form, "buttonOK"));
			Assert.False(FittingUtils.CurrentPatient.QuerySave().Db, "opening HI options with nothing changed is offered for saving");
			// The service interval's duration (3 months), set through the fitting of both ears.
			ChangedInHiOptionsIsOfferedAndSaved(form => ((ComboBox)ServiceInterval(form, "comboBox")).SelectedIndex = 0);
			// Unticking the service interval's message is checked at the end by its duration list
			// being disabled.
			ChangedInHiOptionsIsOfferedAndSaved(form => ((CheckBox)ServiceInterval(form, "checkBox")).Checked = false);
			ChangedInHiOptionsIsOfferedAndSaved(form =>
			{
				// Only the left intensity changes; the right one is later expected to still read
				// Medium.
				ComboBox left = VoiceBox(form, "comboBoxVoiceMsgIntensityLeft");
				left.SelectedItem = left.Items.Cast<ListEntry>().Single(e => "Loud".Equals(e.Value));
			});
			ChangedInHiOptionsIsOfferedAndSaved(form =>
			{
				ComboBox sex = VoiceBox(form, "comboBoxVoiceMsgSex");
				sex.SelectedItem = sex.Items.Cast<ListEntry>().Single(e => "Male".Equals(e.Value));
			});
			ChangedInHiOptionsIsOfferedAndSaved(form =>
			{
				// The four toggle edits run Music ticked, Telephone ticked, Music unticked, Mute
				// ticked, leaving Music off, Telephone on and Mute on, as the checks after the
				// restart expect.
				InToggle(form, "ProgramType.Music.Base").Checked = true;
			});
			ChangedInHiOptionsIsOfferedAndSaved(form =>
			{
				InToggle(form, "ProgramType.Telephone.Base").Checked = true;
			});
			ChangedInHiOptionsIsOfferedAndSaved(form =>
			{
				InToggle(form, "ProgramType.Music.Base").Checked = false;
			});
			ChangedInHiOptionsIsOfferedAndSaved(form =>
			{
				InToggle(form, "ProgramType.Mute").Checked = true;
			});
			// The start-up program changed alone.
			ChangedInHiOptionsIsOfferedAndSaved(form =>
			{
				ComboBox startUp = (ComboBox)JobSteps.Find(form, "comboBoxStartUp");
				// The entry is picked by its Key, while the check after the restart compares the
				// selected item's ToString with the same text.
				startUp.SelectedItem = startUp.Items.Cast<ListEntry>().Single(e => e.Key == "ProgramType.Music.Base");
			});
			// and the data logging's learning (Tuning) and on/off, each alone.
			ChangedInHiOptionsIsOfferedAndSaved(form => ((RadioButton)JobSteps.Find(form, "radioButtonUserPrefTuning")).Checked = true);
			ChangedInHiOptionsIsOfferedAndSaved(form => ((CheckBox)JobSteps.Find(form, "checkBoxDataLogging")).Checked = false);
			ClientStoreJobTests.SaveAndRestart();
			// The checks from here on follow the save and restart, and a client only loaded must
			// have nothing to save.
			Assert.False(CommonData.HasUnsavedData(), "a client only loaded would ask to be saved");
			foreach (Side side in new[] { Side.Left, Side.Right })
				Assert.Equal(90, ((IServiceIntervalA)FittingTools.GetCurrentFitting(side).GetFeature(typeof(IServiceIntervalA))).Duration.Value); // the service interval's duration set above
			HiOptions(form =>
			{
				Assert.Equal("Loud", ((ListEntry)VoiceBox(form, "comboBoxVoiceMsgIntensityLeft").SelectedItem).Value);
				Assert.Equal("Medium", ((ListEntry)VoiceBox(form, "comboBoxVoiceMsgIntensityRight").SelectedItem).Value);
				Assert.Equal("Male", ((ListEntry)VoiceBox(form, "comboBoxVoiceMsgSex").SelectedItem).Value);
				Assert.False(InToggle(form, "ProgramType.Music.Base").Checked, "Music is in the program toggle");
				Assert.True(InToggle(form, "ProgramType.Telephone.Base").Checked, "Telephone is not in the program toggle");
				Assert.True(InToggle(form, "ProgramType.Mute").Checked, "mute is not in the program toggle");
				Assert.False(((CheckBox)ServiceInterval(form, "checkBox")).Checked, "the service interval's voice message is on");
				Assert.False(ServiceInterval(form, "comboBox").Enabled, "the service interval's duration can be chosen");
				Assert.Equal("ProgramType.Music.Base", ((ComboBox)JobSteps.Find(form, "comboBoxStartUp")).SelectedItem.ToString()); // the start-up program
				Assert.False(((CheckBox)JobSteps.Find(form, "checkBoxDataLogging")).Checked, "the data logging is on");
				JobSteps.Click(form, "buttonOK");
			});
			// Opening the dialog and pressing OK without edits must again leave nothing to save.
			Assert.False(CommonData.HasUnsavedData(), "looking at HI options would ask to save");
			MainFormManager.Instance.SelectForm(typeof(FormClientData));
		}

		/// <summary>HI options' Cancel takes back a program toggle tick and a voice message; OK keeps them.</summary>
		[Fact]
		public void HiOptionsCancelTakesBackTheToggleAndTheVoiceMessages()
		{
			ModuleHost.Start();
			UiThread.Run(() => InstrumentOptionsJobTests.WithNotices(() =>
			{
				// A different model with Comfort on its first program slot, so that Comfort can be
				// ticked in the toggle.
				IProgramManagerNode programs = InstrumentOptionsJobTests.Fit("PlatformB_V").ProgramManagerNode;
				programs.SetProgramItem(ProgramSelectorID.Program1, new ProgramItem(ProgramTypeBaseType.Comfort, ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				ClientStoreJobTests.Save();
				// The same edits go to the Cancel and the OK passes, so any difference seen comes
				// only from the button.
				Action<Form> change = form =>
				{
					InToggle(form, "ProgramType.Comfort.Base").Checked = true;
					ComboBox sex = VoiceBox(form, "comboBoxVoiceMsgSex");
					sex.SelectedItem = sex.Items.Cast<ListEntry>().Single(e => "Male".Equals(e.Value));
				};
				HiOptions(form =>
				{
					change(form);
					JobSteps.Click(form, "buttonCancel");
				});
				// After Cancel nothing is to be saved, and the reopened dialog must show Comfort
				// unticked and the voice still Female.
				Assert.False(CommonData.HasUnsavedData(), "a cancelled change would ask to be saved");
				HiOptions(form =>
				{
					Assert.False(InToggle(form, "ProgramType.Comfort.Base").Checked, "Comfort is in the program toggle");
					Assert.Equal("Female", ((ListEntry)VoiceBox(form, "comboBoxVoiceMsgSex").SelectedItem).Value);
					change(form);
					JobSteps.Click(form, "buttonOK");
				});
				// Reopening after OK shows both edits kept; the Cancel here closes an unchanged
				// dialog.
				HiOptions(form =>
				{
					Assert.True(InToggle(form, "ProgramType.Comfort.Base").Checked, "Comfort is not in the program toggle");
					Assert.Equal("Male", ((ListEntry)VoiceBox(form, "comboBoxVoiceMsgSex").SelectedItem).Value);
					JobSteps.Click(form, "buttonCancel");
				});
				// The OK'd edits are still offered for saving, so the later Cancel did not take
				// them back.
				OfferedAndSaved();
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}), 120);
		}
	}
}
