// Stand-in for the platform's sets of sound type modifications.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum SoundTypeModifierSet
	{
		Autopilot,
		Manual,
	}
}
