// Stand-in for the platform's event that an instrument announces with a voice message.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IVoiceMessageEvent
	{
		string Name { get; }
		bool Enabled { get; set; }
	}
}
