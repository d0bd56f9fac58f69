// Stand-in for the platform's product catalog component: product tool tips from the product catalog.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class Catalog : ICatalog
	{
		private readonly HIInfoToolTip _toolTip = new HIInfoToolTip();

		public IHIInfoToolTip GetHIInfoToolTip()
		{
			return _toolTip;
		}
	}
}
