// Stand-in for the platform's input sources and microphone modes of an input selector.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum InputSourceFlat
	{
		Omni,
		Adaptive,
		Fixed,
		Zoom,
		Microphone,
		TCoil,
		AudioInput,
	}
}
