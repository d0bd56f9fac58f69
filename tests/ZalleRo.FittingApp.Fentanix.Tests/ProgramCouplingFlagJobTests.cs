/*
 * Checks that a client saved with the program coupling unticked keeps that flag through save and
 * restart, and afterwards reports no unsaved data. xUnit disposes each test's class instance after
 * that test, so Dispose restores the default instruments even when an assertion fails.
 */
using System;
using System.Linq;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The fine-tuning program coupling flag, which the module sets on each program and client
	/// selection, leaves a client only loaded and looked at with nothing to save.</summary>
	public class ProgramCouplingFlagJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		[Fact]
		public void AClientSavedWithTheCouplingUntickedAsksNothingWhenLoadedAndLeft()
		{
			ModuleHost.Start();
			UiThread.Run(() => InstrumentOptionsJobTests.WithNotices(() =>
			{
				IProgramManagerNode programs = InstrumentOptionsJobTests.Fit("MicroPower_IX").ProgramManagerNode;
				// Program 1 becomes a music program, and the change is applied before the
				// fine-tuning screen opens.
				programs.SetProgramItem(ProgramSelectorID.Program1, new ProgramItem(ProgramTypeBaseType.Music, ProgramTypeBaseType.Base));
				programs.ApplyChanges();
				FormMFT mft = (FormMFT)MainFormManager.Instance.SelectForm(typeof(FormMFT));
				ProgramSelector selector = JobSteps.Field<ProgramSelector>(mft, "programSelector");
				// Selecting the last program of the right fitting must leave the coupling
				// unticked.
				selector.SelectedProgramID = FittingUtils.GetCurrentFitting(Side.Right).ProgramNodes.Last().ProgramID;
				Assert.False(FittingUtils.CurrentPatient.FineTuningProgramCouplingChecked, "the coupling is still ticked");
				Guid id = FittingUtils.CurrentPatient.GetPersonalData().PatientID;
				// Saving and restarting reloads the client. The stored record must keep the flag
				// false, and the reloaded client must not count as changed.
				ClientStoreJobTests.SaveAndRestart();
				Assert.False(PatientStore.ReadFile(PatientStore.DefaultFileName).Single(r => r.PersonalData.PatientID == id).FineTuningProgramCouplingChecked, "the flag was not saved");
				Assert.False(CommonData.HasUnsavedData(), "a client only loaded would ask to be saved");
				MainFormManager.Instance.SelectForm(typeof(FormClientData));
			}), 60);
		}
	}
}
