// Stand-in for the platform's product features used to select a hearing instrument.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum SelectionFeatureInfo
	{
		AOV,
		BassBoost,
		Bass_Boost,
		Boostone,
		COSOForBinaural,
		CordlessFMAccessory,
		D_Zoom,
		ExternalReceiver,
		FM,
		FMIntegration,
		HIDiagnostic,
		Lithium_ion_Battery_13,
		Lithium_ion_Battery_312_10A,
		Lithium_ion_Battery_675,
		OpenDesign,
		Oticon,
		Power,
		Receiver2,
		Remote,
		Remote_Control,
		RemovableBooster,
		SaviaInsight,
		SlimUnit,
		T_Coil,
		TimeDomain
	}
}
