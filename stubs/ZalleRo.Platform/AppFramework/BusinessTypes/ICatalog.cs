// Stand-in for the platform's product catalog component interface.
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial interface ICatalog
	{
		IHIInfoToolTip GetHIInfoToolTip();
		IVoiceMessageInfo GetVoiceMessageInfo();

		/// <summary>The sound types (listening situations) of a model.</summary>
		ISTTCatalog GetSTTInfo(ZalleRo.AppPlatform.Hipi.ComposedHiid hiid);
		IAudiologicalInfo GetAudiologicalInfo(ZalleRo.AppPlatform.Hipi.ComposedHiid hiid);
	}
}
