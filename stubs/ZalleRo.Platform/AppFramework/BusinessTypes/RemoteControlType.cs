// Stand-in for the platform's remote control types; flags, as an instrument accepts several.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	[Flags]
	public enum RemoteControlType
	{
		None = 0,
		RemoteControl = 0x1,
		RemoteControlHearCarrierControl = 0x2,
		SoundScenesEnabled = 0x4,
		SoundScenesHmaEnabled = 0x8,
	}
}
