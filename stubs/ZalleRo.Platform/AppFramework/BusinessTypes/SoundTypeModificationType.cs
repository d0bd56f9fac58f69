// Stand-in for the platform's sound type modification rules.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum SoundTypeModificationType
	{
		STMR30,
		STMR31,
	}
}
