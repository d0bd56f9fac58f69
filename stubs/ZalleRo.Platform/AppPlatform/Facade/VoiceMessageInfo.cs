// Stand-in for the platform's voice message catalog: message sets in a few languages, each spoken by a
// female and a male voice; a sound's text is the key of the event in its language.
using System;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public class VoiceMessageInfo : IVoiceMessageInfo
	{
		private static readonly string[] _languages = { "en", "de", "fr", "it", "es" };
		private static readonly string[] _sexes = { "Female", "Male" };

		public string[] Languages
		{
			get { return (string[])_languages.Clone(); }
		}

		public string[] Sexes
		{
			get { return (string[])_sexes.Clone(); }
		}

		public int GetMsgKey(string language, string sex)
		{
			int l = Array.IndexOf(_languages, language), s = Array.IndexOf(_sexes, sex);
			return l < 0 || s < 0 ? -1 : l * _sexes.Length + s;
		}

		public IVoiceMessageSoundInfo GetSoundEventInfo(string soundEventName, int msgKey)
		{
			if (msgKey < 0 || msgKey >= _languages.Length * _sexes.Length)
				return null;
			return new SoundInfo("VoiceMessage." + soundEventName + "." + _languages[msgKey / _sexes.Length]);
		}

		private class SoundInfo : IVoiceMessageSoundInfo
		{
			public SoundInfo(string msgText)
			{
				MsgText = msgText;
			}

			public string MsgText { get; private set; }
		}
	}
}
