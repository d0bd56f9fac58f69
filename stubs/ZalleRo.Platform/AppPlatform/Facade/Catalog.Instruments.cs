// Stand-in for the instrument side of the platform's product catalog: voice messages and sound types.
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class Catalog
	{
		private readonly VoiceMessageInfo _voiceMessageInfo = new VoiceMessageInfo();

		public IVoiceMessageInfo GetVoiceMessageInfo()
		{
			return _voiceMessageInfo;
		}

		/// <summary>The sound types of a model; every model of this stand-in knows the same sound types.</summary>
		public ISTTCatalog GetSTTInfo(ComposedHiid hiid)
		{
			return new SoundTypeTuning(0, change => { });
		}
	}
}
