// Stand-in for the facade's hearing instrument selection: queries on the product data.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IHiSelectionNode
	{
		IHiSelectionInfo QueryHISelectionInfo(string productId);
		IHiSelectionInfo QueryHISelectionInfoByHIID(string hiid);

		/// <summary>The models matching every given criterion; a null criterion matches all.</summary>
		IHiSelectionInfo[] QueryHISelectionInfo(FamilyInfo[] families, ZalleRo.AppFramework.BusinessTypes.Style[] styles, HiCategory[] categories, SelectionFeatureInfo[] features, string[] productIds, string[] modelNames);

		/// <summary>True if the two models can be fitted as a pair.</summary>
		bool QueryHICompatibility(string productIdLeft, string productIdRight);

		/// <summary>True if the audiogram lies within the model's fitting range; deviation is the largest distance outside it (dB).</summary>
		bool IsAudiologicalAppropriate(ZalleRo.AppPlatform.Hipi.ITwoAssociationArray audiogram, IHiSelectionInfo model, out double deviation);
	}
}
