// Stand-in for the platform's remote control types.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum RemoteControlType
	{
		None,
		RemoteControl,
		RemoteControlHearCarrierControl,
		SoundScenesEnabled,
		SoundScenesHmaEnabled,
	}
}
