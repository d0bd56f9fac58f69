/*
 * Checks WizProgramSelector against a new client's programs without starting the module host.
 * InitPrograms loads the programs, and SelectedProgramID then selects by program id, with -1
 * meaning no selection. The first test also counts change events and checks the coupling flag. The
 * second places a Telephone program on an enabled sniffer slot.
 */
using Xunit;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class ProgramSelectorTests
	{
		[Fact]
		public void ProgramsOfTheClientAreListedAndSelectedByIdAnUnknownIdSelectsNone()
		{
			UiThread.Run(() =>
			{
				FittingUtils.PatientNode.CreateNewPatient();
				IProgramManagerNode programs = FittingUtils.CurrentPatient.ProgramManagerNode;
				IProgramItem autoPilot = programs.GetAutoPilotProgramItems()[0];
				using (WizProgramSelector selector = new WizProgramSelector())
				{
					int changed = 0;
					selector.SelectedProgramIDChanged += (s, e) => changed++;
					selector.InitPrograms();
					Assert.Equal(-1, selector.SelectedProgramID);

					selector.SelectedProgramID = autoPilot.ProgramId;

					Assert.Equal(autoPilot.ProgramId, selector.SelectedProgramID);
					// The counter starts before InitPrograms, so exactly one event means
					// InitPrograms raised none and the selection raised one.
					Assert.Equal(1, changed);
					Assert.False(selector.CouplingChecked);
					// 999 is not an id of this client's programs, so the selection falls back to
					// -1.
					selector.SelectedProgramID = 999;
					Assert.Equal(-1, selector.SelectedProgramID);
				}
			});
		}

		[Fact]
		public void AProgramOnAnEnabledSnifferBesideAutoPilotIsSelectedById()
		{
			UiThread.Run(() =>
			{
				FittingUtils.PatientNode.CreateNewPatient();
				IProgramManagerNode programs = FittingUtils.CurrentPatient.ProgramManagerNode;
				programs.SetProgramItem(ProgramSelectorID.Sniffer1, new ProgramItem(ProgramTypeBaseType.Telephone, ProgramTypeBaseType.Base), false, false);
				programs.EnableSniffer(ProgramSelectorID.Sniffer1);
				// The id is read back from the node after the program is set, rather than being
				// fixed in the test.
				ushort telephone = programs.GetProgramItem(ProgramSelectorID.Sniffer1).ProgramId;
				using (WizProgramSelector selector = new WizProgramSelector())
				{
					selector.InitPrograms();
					selector.SelectedProgramID = telephone;
					Assert.Equal(telephone, selector.SelectedProgramID);
					Assert.False(selector.CouplingChecked);
				}
			});
		}
	}
}
