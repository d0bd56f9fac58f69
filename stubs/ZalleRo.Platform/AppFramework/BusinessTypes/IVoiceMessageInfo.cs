// Stand-in for the platform's catalog of the voice messages an instrument can play.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IVoiceMessageInfo
	{
		string[] Languages { get; }
		string[] Sexes { get; }

		/// <summary>The key of the message set in a language spoken by a voice of a sex, -1 when there is none.</summary>
		int GetMsgKey(string language, string sex);
		IVoiceMessageSoundInfo GetSoundEventInfo(string soundEventName, int msgKey);
	}
}
