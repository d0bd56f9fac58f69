// Stand-in for the platform's product catalog component: product tool tips from the product catalog.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class Catalog : ICatalog
	{
		private readonly HIInfoToolTip _toolTip = new HIInfoToolTip();

		private readonly VoiceMessageInfo _voiceMessages = new VoiceMessageInfo();
		private readonly AudiologicalInfo _audiologicalInfo = new AudiologicalInfo();

		public IHIInfoToolTip GetHIInfoToolTip()
		{
			return _toolTip;
		}

		public IVoiceMessageInfo GetVoiceMessageInfo()
		{
			return _voiceMessages;
		}

		/// <summary>Every model knows the sound types of the sound type tuning (those its category supports); the catalog
		/// view changes no program.</summary>
		public ISTTCatalog GetSTTInfo(ZalleRo.AppPlatform.Hipi.ComposedHiid hiid)
		{
			IHiSelectionInfo model = hiid == null ? null : ProductCatalog.FindByHiid(hiid.Id);
			return new ZalleRo.AppPlatform.HIManager.SoundTypeTuning(0, gainChange => { }, () => model != null && model.Category == HiCategory.Premium);
		}

		/// <summary>The same audiological data for every model.</summary>
		public IAudiologicalInfo GetAudiologicalInfo(ZalleRo.AppPlatform.Hipi.ComposedHiid hiid)
		{
			return _audiologicalInfo;
		}
	}
}
