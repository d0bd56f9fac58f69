// Stand-in for the platform's acoustic data of couplings: what a vent lets escape.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IAcousticalTransferInfo
	{
		/// <summary>The gain a vent loses (dB, negative) over frequency; an acoustic mass (AOV) in the vent lessens it.</summary>
		ITwoAssociationArray GetVentLoss(Vent vent, double? aovMass);
	}
}
