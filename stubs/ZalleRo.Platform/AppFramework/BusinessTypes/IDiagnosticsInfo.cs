// Stand-in for the platform's audiometric reference data.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IDiagnosticsInfo
	{
		/// <summary>The hearing threshold of normal hearing, as ear-referenced level over frequency.</summary>
		FrequencyResponse NormHearingThresholdRE { get; }
	}
}
