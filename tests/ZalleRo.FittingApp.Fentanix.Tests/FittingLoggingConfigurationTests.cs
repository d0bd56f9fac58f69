/*
 * Checks how the current client's fitting logging settings combine with the global ones: a client
 * setting can turn one item off while the global ones are on, and the global overall switch turns
 * the client's action logging off.
 */
using System;
using Xunit;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class FittingLoggingConfigurationTests
	{
		private static void EnableAllGlobally()
		{
			GuiConfig.LogAllFittingActions = true;
			GuiConfig.LogFittingActions = true;
			GuiConfig.LogFittingStatus = true;
			GuiConfig.EnableFittingAssessment = true;
		}

		[Fact]
		public void ClientNarrowsTheGlobalLoggingAndTheGlobalSwitchTurnsAllOff()
		{
			EnableAllGlobally();
			ICurrentPatient patient = FittingUtils.PatientNode.CreateNewPatient();
			FLogCfgEventArgs changed = null;
			// Changed is a static event, so the handler is removed in finally; it keeps the
			// arguments of the last change.
			EventHandler handler = (s, e) => changed = (FLogCfgEventArgs)e;
			FLogConfiguration.Changed += handler;
			try
			{
				CurPatFLogConfig.LogFittingStatus = false;

				Assert.Equal(FLogConfigItem.LogFittingStatus, changed.ConfigItem);
				Assert.False(changed.IsGlobal);
				// The client change is stored as a one-byte blob under FLogStatus and is reported
				// as not global.
				Assert.Equal(new byte[] { 0 }, patient.GetExtraBlobNode().GetExtraBlob("FLogStatus"));
				Assert.False(CurPatFLogConfig.LogFittingStatus);
				Assert.True(CurPatFLogConfig.LogFittingActions);
				Assert.True(CurPatFLogConfig.IsNoahActionDumpEnabled());

				GuiConfig.LogAllFittingActions = false;
				Assert.False(CurPatFLogConfig.LogFittingActions);
				Assert.False(CurPatFLogConfig.LogAllFittingActions);
			}
			finally
			{
				FLogConfiguration.Changed -= handler;
			}
		}

		[Fact]
		public void ClientWithTheOldOverallSwitchOffHasEachLoggingTurnedOff()
		{
			EnableAllGlobally();
			ICurrentPatient patient = FittingUtils.PatientNode.CreateNewPatient();
			// An FLog blob of 0 turns the client's overall logging off, is gone afterwards, and
			// leaves assessment and action logging off.
			patient.GetExtraBlobNode().SetExtraBlob("FLog", 1, new byte[] { 0 });

			Assert.False(CurPatFLogConfig.LogAllFittingActions);
			Assert.Null(patient.GetExtraBlobNode().GetExtraBlob("FLog"));
			Assert.False(CurPatFLogConfig.EnableFittingAssessment);
			Assert.False(CurPatFLogConfig.LogFittingActions);
		}
	}
}
