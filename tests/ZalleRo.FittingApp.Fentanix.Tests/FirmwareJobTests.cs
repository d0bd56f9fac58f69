using System;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	/// <summary>The firmware upgrade, asked for by the slim tube (a feature that needs the newer firmware).</summary>
	public class FirmwareJobTests : IDisposable
	{
		public void Dispose()
		{
			JobSteps.RestoreDefaultInstruments();
		}

		[Fact]
		public void SlimTubeAsksForTheUpgradeWhichBringsTheRightSideToTheNewerFirmware()
		{
			ModuleHost.Start();
			UiThread.Run(() =>
			{
				SimulatedProgrammingInterface.Configure("MicroPower_IX", "MicroPower_III");
				ICurrentPatient patient = JobSteps.NewClient();
				Assert.False(FittingTools.IsSlimTubeAvailable(Side.Right));
				JobSteps.Answer(() => Commands.Manager.Commands[Commands.CmdSetSlimTube].Execute(Side.Both, new[] { Vent.Open, Vent.Open }),
					JobSteps.Reply.To<FormResultUpgrade>(box => JobSteps.Click(box, "button1")),
					JobSteps.Reply.To<FormFirmwareUpgrade>(form =>
					{
						JobSteps.Click(form, "buttonStartRight");
						JobSteps.Click(form, "buttonTriggerUpgrade");
						Assert.Equal("FirmwareUpgrade.UpToDateState", ((System.Windows.Forms.Control)JobSteps.Find(form, "labelUpgradeStateRight")).Text);
					},
					// as a user, only once the right side's start is enabled: the form is visible while its load still
					// detects the sides (and lets the reply's timer tick), before it sets their state
					form => ((System.Windows.Forms.Control)JobSteps.Find(form, "buttonStartRight")).Enabled),
					JobSteps.Reply.To<FormDataLoggingUPLWarning>(warning => { }));
				Assert.Equal(ProductCatalog.NewerFirmwareVersion, SimulatedProgrammingInterface.Get(Side.Right).FirmwareVersion);
				Assert.Equal(ProductCatalog.FirmwareVersion, SimulatedProgrammingInterface.Get(Side.Left).FirmwareVersion);
				Assert.Equal(Hook.SlimTube, patient.GetAcousticalCoupling(Side.Right).Parameters.Hook);
			}, 60);
		}
	}
}
