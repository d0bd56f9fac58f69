// Stand-in for the platform's catalog of voice messages: each language has a female and a male voice; the
// text of a message is its event name, looked up as a string key.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class VoiceMessageInfo : IVoiceMessageInfo
	{
		private static readonly string[] _languages = { "en", "de", "fr", "it", "es" };

		public string[] Languages { get { return (string[])_languages.Clone(); } }

		/// <summary>The key of a voice: two per language, -1 for a language or voice that does not exist.</summary>
		public int GetMsgKey(string language, string sex)
		{
			int index = Array.IndexOf(_languages, language);
			if (index < 0)
				return -1;
			return index * 2 + (string.Equals(sex, "Male", StringComparison.OrdinalIgnoreCase) ? 1 : 0);
		}

		public IVoiceMessageSoundInfo GetSoundEventInfo(string soundEventName, int msgKey)
		{
			return msgKey < 0 || soundEventName == null ? null : new SoundInfo("VoiceMessage." + soundEventName);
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
