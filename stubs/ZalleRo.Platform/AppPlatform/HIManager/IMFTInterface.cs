// Stand-in for the platform's fine tuning of a program: its modifiers by kind and level of detail.
using System;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public interface IMFTInterface
	{
		IMFTModifier[] GetModifiers(Type modifierType, int level);
		IMFTModifier GetModifier(Type modifierType, MFTModifierFrequencyArea area);
	}
}
