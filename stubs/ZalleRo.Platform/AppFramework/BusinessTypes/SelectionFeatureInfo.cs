// Stand-in for the platform's product features used to select a hearing instrument.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum SelectionFeatureInfo
	{
		AOV,
		Bass,
		BassBoost,
		Boostone,
		COSOForBinaural,
		CordlessFMAccessory,
		D,
		ExternalReceiver,
		FM,
		FMIntegration,
		HIDiagnostic,
		Lithium,
		OpenDesign,
		Oticon,
		Power,
		Receiver,
		Remote,
		RemovableBooster,
		SaviaInsight,
		SlimUnit,
		T,
		TimeDomain
	}
}
