// Stand-in for the platform's product data of one hearing instrument model.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial interface IHiSelectionInfo
	{
		string ProductID { get; }
		string HIID { get; }
		string ModelName { get; }
		FamilyInfo Family { get; }
		Style Style { get; }
		HiCategory Category { get; }
		Qualification Qualification { get; }
		int DisplayRanking { get; }
		string SAPPartNumber { get; }
		bool IsHISupportedInFENTANIX { get; }
		bool HasFeature(SelectionFeatureInfo feature);

		/// <summary>The vents, tubes, hooks, shells and receivers the model can be fitted with.</summary>
		AcousticalCouplingParametersInfo AcousticalCouplingParametersInfo { get; }

		/// <summary>Shell colour codes.</summary>
		IEnumValueRange Colors { get; }
		IEnumValueRange BatterySizes { get; }
		IEnumValueRange RemoteControls { get; }
		IEnumValueRange RemoteControlsHiban { get; }
		IEnumValueRange FMTransmitters { get; }
		IEnumValueRange FMReceivers { get; }
		IEnumValueRange BridgesHiban { get; }
		IEnumValueRange AccessoriesHiban { get; }

		/// <summary>Hearing loss range the model fits (dB HL over Hz).</summary>
		ITwoAssociationArray MinHL { get; }
		ITwoAssociationArray MaxHL { get; }
		ITwoAssociationArray MinFittingCurve { get; }
		ITwoAssociationArray MaxFittingCurve { get; }

		/// <summary>Peak output and gain (2 cc coupler, real ear), first value at 1.6 kHz.</summary>
		short[] MPO2CC { get; }
		short[] MPORealEar { get; }
		short[] Gain2CC { get; }
		short[] GainRealEar { get; }
	}
}
