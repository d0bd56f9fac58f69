// Stand-in for the platform's program pictures (one per kind of listening situation).
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum ProgramPictureId
	{
		Automatic,
		Calm,
		Speech,
		SpeechInNoise,
		Comfort,
		Music,
		Phone,
		Car,
		Outdoor,
		TV,
		Hearing
	}
}
