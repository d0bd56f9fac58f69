using System;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>Each change to a saved client is offered for saving, kept in the client file and back on its
	/// screen after a restart, and a client only loaded and looked at has nothing to save.</summary>
	public partial class SavedClientJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		/// <summary>The change just made ticks FormSave's database box; saves it.</summary>
		private static void OfferedAndSaved()
		{
			Assert.True(FittingUtils.CurrentPatient.QuerySave().Db, "the change is not offered for saving");
			ClientStoreJobTests.Save();
		}

		[Fact]
		public void ASavedClientComesBackAsSavedAfterARestart()
		{
			ModuleHost.Start();
			UiThread.Run(() => InstrumentOptionsJobTests.WithNotices(() =>
			{
				CouplingRecdAndInSituAudiogramComeBack();
				HiOptionsProgramFeaturesAndStrategyComeBack();
				AutoPilotPreferencesFeedbackResultAndExtraDataComeBack();
				VoiceMessagesAndProgramToggleComeBack();
			}), 180);
		}
	}
}
