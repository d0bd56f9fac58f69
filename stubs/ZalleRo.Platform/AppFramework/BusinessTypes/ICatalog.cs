// Stand-in for the platform's product catalog component interface.
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial interface ICatalog
	{
		IHIInfoToolTip GetHIInfoToolTip();
	}
}
