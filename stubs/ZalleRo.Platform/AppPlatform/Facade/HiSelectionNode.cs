// Stand-in for the facade's hearing instrument selection over the product catalog.
using System;
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class HiSelectionNode : IHiSelectionNode
	{
		public IHiSelectionInfo QueryHISelectionInfo(string productId)
		{
			return ProductCatalog.FindByProductId(productId);
		}

		public IHiSelectionInfo QueryHISelectionInfoByHIID(string hiid)
		{
			return ProductCatalog.FindByHiid(hiid);
		}

		public IHiSelectionInfo[] QueryHISelectionInfo(FamilyInfo[] families, ZalleRo.AppFramework.BusinessTypes.Style[] styles, HiCategory[] categories, SelectionFeatureInfo[] features, string[] productIds, string[] modelNames)
		{
			// A null or empty list is no filter; the features asked for must all be there.
			return ProductCatalog.All.Where(p =>
				(families == null || families.Length == 0 || families.Contains(p.Family))
				&& (styles == null || styles.Length == 0 || styles.Contains(p.Style))
				&& (categories == null || categories.Length == 0 || categories.Contains(p.Category))
				&& (features == null || features.All(p.HasFeature))
				&& (productIds == null || productIds.Length == 0 || productIds.Contains(p.ProductID))
				&& (modelNames == null || modelNames.Length == 0 || modelNames.Contains(p.ModelName))).ToArray();
		}

		/// <summary>A pair is of one family; a side without a model goes with anything.</summary>
		public bool QueryHICompatibility(string productIdLeft, string productIdRight)
		{
			IHiSelectionInfo left = ProductCatalog.FindByProductId(productIdLeft);
			IHiSelectionInfo right = ProductCatalog.FindByProductId(productIdRight);
			return left == null || right == null || left.Family == right.Family;
		}

		public bool IsAudiologicalAppropriate(ZalleRo.AppPlatform.Hipi.ITwoAssociationArray audiogram, IHiSelectionInfo model, out double deviation)
		{
			deviation = 0;
			if (audiogram == null || model == null || model.MinHL == null || model.MaxHL == null)
				return false;
			for (int i = 0; i < audiogram.Count; i++)
			{
				double f = audiogram.Key[i], level = audiogram.Value[i];
				double below = model.MinHL.ValueFromKey(f) - level;
				double above = level - model.MaxHL.ValueFromKey(f);
				deviation = Math.Max(deviation, Math.Max(below, above));
			}
			return deviation <= 0;
		}
	}
}
