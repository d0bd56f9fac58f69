// Stand-in for the instrument side of the platform's product catalog: voice messages and sound types.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial interface ICatalog
	{
		IVoiceMessageInfo GetVoiceMessageInfo();
		ISTTCatalog GetSTTInfo(ComposedHiid hiid);
	}
}
