using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ListEntry = ZalleRo.AppPlatform.Gui.ListEntry;
using MultiCheckBox = ZalleRo.AppPlatform.Gui.MultiCheckBox;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Issue 44 item 3: HI options' program toggle list holds the client's programs and mute, not the free program slots.</summary>
	public class ToggleListJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		[Fact]
		public void ProgramToggleListsTheProgramsOfTheProgramManagerAndMute()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				InstrumentOptionsJobTests.Fit("SIM.BTE.02");
				Control initialFit = MainFormManager.Instance.SelectForm(typeof(FormInitialFit)).Control;
				JobSteps.Answer(() => JobSteps.Click(initialFit, "buttonProgramManager"), JobSteps.Reply.To<FormProgramManager>(form =>
				{
					((RadioButton)((Control)JobSteps.Find(form, "modeSelector")).Controls[1]).PerformClick();
					foreach (var choice in new[] { Tuple.Create("comboP1", ProgramTypeBaseType.Speech), Tuple.Create("comboP2", ProgramTypeBaseType.HP) })
					{
						ComboBox slot = (ComboBox)JobSteps.Find(form, choice.Item1);
						slot.SelectedItem = slot.Items.Cast<ListEntry>().First(i => ((IProgramItem)i.Value).Type == choice.Item2);
					}
					JobSteps.Click(form, "buttonOK");
				}), JobSteps.Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				TickTheSecondAndReopen("ProgramType.Speech.Base", "ProgramType.HP.Base");
			}, 120);
		}

		[Fact]
		public void ProgramToggleListsTheProgramsOfAFamilyNamingItsSlotsProgram1To5()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				IProgramManagerNode programs = InstrumentOptionsJobTests.Fit("PlatformB_V").ProgramManagerNode;
				programs.SetProgramItem(ProgramSelectorID.Program1, new ProgramItem(ProgramTypeBaseType.Comfort, ProgramTypeBaseType.Base));
				programs.SetProgramItem(ProgramSelectorID.Program2, new ProgramItem(ProgramTypeBaseType.Music, ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				TickTheSecondAndReopen("ProgramType.Comfort.Base", "ProgramType.Music.Base");
			}, 120);
		}

		/// <summary>HI options' toggle list is the two programs and mute; the second ticked, OK, is ticked again on reopening.</summary>
		private static void TickTheSecondAndReopen(string first, string second)
		{
			Func<Form, CheckBox[]> list = form => ((MultiCheckBox)JobSteps.Find(form, "multiCheckActiveProgs")).Items.Cast<CheckBox>().ToArray();
			JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form =>
			{
				Assert.Equal(new[] { first, second, "ProgramType.Mute" }, list(form).Select(c => c.Text));
				list(form)[1].Checked = true;
				JobSteps.Click(form, "buttonOK");
			});
			JobSteps.Answer<FormHiOptionsDialog>(() => JobSteps.Click("tbHiOptions"), form =>
				Assert.Equal(new[] { false, true, false }, list(form).Select(c => c.Checked)));
			MainFormManager.Instance.SelectForm(typeof(FormClientData));
		}
	}
}
