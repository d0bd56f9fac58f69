// Stand-in for the platform's voice messages of the instruments: which events speak, language, voice and loudness.
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.HIManager
{
	public interface IVoiceMessageProvider
	{
		bool IsVoiceMessageSupported { get; }
		bool Enabled { get; set; }
		string CurrentLanguage { get; set; }
		string CurrentSex { get; set; }
		IList<IVoiceMessageEvent> VoiceMessageEvents { get; }
		IVoiceMessageEvent GetVoiceMessageEvent(ProgramSelectorID programSelector);
		bool IsProgramEvent(IVoiceMessageEvent voiceMessageEvent);
		IEnumValueRange GetIntensityValueRange(Side side);
		string GetIntensity(Side side);
		void SetIntensity(Side side, string intensity);
		void Demonstrate(IVoiceMessageEvent voiceMessageEvent, Side side);
		void SetToDefault();
		void ApplyChanges();
	}
}
