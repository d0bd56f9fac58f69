// Stand-in for the platform's catalog of voice messages: languages, voices and the texts of the messages.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IVoiceMessageInfo
	{
		string[] Languages { get; }
		int GetMsgKey(string language, string sex);
		IVoiceMessageSoundInfo GetSoundEventInfo(string soundEventName, int msgKey);
	}
}
