// Stand-in for the platform's description of the sound of a voice message.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IVoiceMessageSoundInfo
	{
		string MsgText { get; }
	}
}
