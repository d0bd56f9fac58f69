/*
 * Checks that the global compression modifier changes the degree of compression only for its
 * program's side and keeps it at 100 at most: 50 minus 3 gives 47 on the right while the left
 * stays 50, and 98 plus 5 gives 100, after which only a lowering is possible.
 */
using Xunit;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class FineTuningCompressionTests
	{
		[Fact]
		public void CompressionStepsAreStoredForTheProgramsSideAndKeptWithinTheRange()
		{
			UiThread.Run(() =>
			{
				ICurrentPatient patient = FittingUtils.PatientNode.CreateNewPatient();
				IProgramNode program = FittingUtils.GetCurrentFitting(Side.Right).BaseProgramNode;
				patient.SetGlobalDegreeOfCompression(Side.Both, 50);
				MFTGlobalCompressionModifier modifier = new MFTGlobalCompressionModifier(program);

				modifier.AddModification(-3);
				Assert.Equal(47, patient.GetGlobalDegreeOfCompression(Side.Right));
				Assert.Equal(50, patient.GetGlobalDegreeOfCompression(Side.Left));

				patient.SetGlobalDegreeOfCompression(Side.Right, 98);
				Assert.False(modifier.IsModificationPossible(5));
				modifier.AddModification(5);
				Assert.Equal(100, patient.GetGlobalDegreeOfCompression(Side.Right));
				Assert.False(modifier.IsModificationPossible(true));
				Assert.True(modifier.IsModificationPossible(false));
			});
		}
	}
}
