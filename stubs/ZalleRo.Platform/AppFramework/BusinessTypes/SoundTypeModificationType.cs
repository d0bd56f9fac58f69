// Stand-in for the platform's sound type modification rules.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum SoundTypeModificationType
	{
		STMR10,
		STMR11,
		STMR20,
		STMR21,
		STMR30,
		STMR31,
		STMR40,
		STMR41,
	}
}
