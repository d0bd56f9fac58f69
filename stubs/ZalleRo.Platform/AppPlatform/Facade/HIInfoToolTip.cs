// Stand-in for the facade's product tool tip data: the feature keys come from the product catalog.
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class HIInfoToolTip : IHIInfoToolTip
	{
		public string[] GetFeatureKeys(string productId)
		{
			HiSelectionInfo model = ProductCatalog.FindByProductId(productId) as HiSelectionInfo;
			return model == null ? new string[0] : model.Features.Select(f => "Feature." + f).ToArray();
		}
	}
}
