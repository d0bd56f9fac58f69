// Stand-in for the warning that voice messages could not be saved to the instrument.
namespace ZalleRo.AppPlatform.Facade
{
	public class VoiceMessageWarning : Warning
	{
		public VoiceMessageWarning(string id, string[] notSavedSoundMessages)
			: base(id)
		{
			NotSavedSoundMessages = notSavedSoundMessages;
		}

		public string[] NotSavedSoundMessages { get; private set; }
	}
}
