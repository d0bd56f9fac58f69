// Stand-in for the facade's product tool tip data: keys made from the product catalog entries.
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class HIInfoToolTip : IHIInfoToolTip
	{
		private static readonly SelectionFeatureInfo[] Options =
		{
			SelectionFeatureInfo.T_Coil, SelectionFeatureInfo.FM, SelectionFeatureInfo.FMIntegration, SelectionFeatureInfo.Remote,
			SelectionFeatureInfo.CordlessFMAccessory, SelectionFeatureInfo.ExternalReceiver, SelectionFeatureInfo.RemovableBooster
		};

		private static HiSelectionInfo Model(string productId)
		{
			return ProductCatalog.FindByProductId(productId) as HiSelectionInfo;
		}

		public string GetDescriptionKey(string productId)
		{
			HiSelectionInfo model = Model(productId);
			return model == null ? string.Empty : "HiDescription." + model.ProductID;
		}

		/// <summary>Every model of the catalog is built on the core system ("CoreSystem"); then its features.</summary>
		public string[] GetFeatureKeys(string productId)
		{
			HiSelectionInfo model = Model(productId);
			return model == null ? new string[0] : new[] { "CoreSystem" }.Concat(model.Features.Where(f => !Options.Contains(f)).Select(f => "Feature." + f)).ToArray();
		}

		public string[] GetOptionKeys(string productId)
		{
			HiSelectionInfo model = Model(productId);
			return model == null ? new string[0] : model.Features.Where(f => Options.Contains(f)).Select(f => "Option." + f).ToArray();
		}
	}
}
