/*
 * Tests AcousticalCouplingCodePanel on its own for a new patient's left ear. Each code string that
 * is set reports a state for the side given to Init, and only a valid code gives a CouplingCode.
 * Init without selection info makes even a valid code CannotApplyToHi.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class AcousticalCouplingCodePanelTests
	{
		[Fact]
		public void EnteredCodeIsValidatedAndEachStateReportedForTheEar()
		{
			UiThread.Run(() =>
			{
				FittingUtils.PatientNode.CreateNewPatient();
				using (AcousticalCouplingCodePanel panel = new AcousticalCouplingCodePanel())
				{
					List<CouplingCodeState> reported = new List<CouplingCodeState>();
					panel.CouplingCodeChanged += (s, e) => { reported.Add(e.State); Assert.Equal(Side.Left, e.Side); };
					panel.Init(FittingUtils.GetCurrentHiSelectionInfo(Side.Left), Side.Left, null);
					Assert.Equal(CouplingCodeState.NoCodeUsed, panel.CouplingCodeState);

					// Four strings give four events, in order. The third string differs from the
					// valid fourth only in its first group.
					foreach (string text in new[] { "03-0x", "03-02", "01-02-125", "03-02-125" })
						panel.CouplingCodeString = text;

					Assert.Equal(new[] { CouplingCodeState.InvalidCode, CouplingCodeState.NotComplete,
						CouplingCodeState.InvalidCode, CouplingCodeState.Valid }, reported.ToArray());
					// The unformatted code drops the dashes: 03-02-125 gives 0302125.
					Assert.Equal("0302125", panel.CouplingCode.GetUnformattedCode());

					panel.Init(null, Side.Left, null);
					panel.CouplingCodeString = "03-02-125";
					Assert.Equal(CouplingCodeState.CannotApplyToHi, panel.CouplingCodeState);
					Assert.Null(panel.CouplingCode);
				}
			});
		}
	}
}
