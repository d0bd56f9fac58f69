// Stand-in for the platform's firmware upgrade states of a hearing instrument.
namespace ZalleRo.AppPlatform.Hipi
{
	public enum HiUpgradeState
	{
		NotSet,
		UpToDate,
		SystemNewer,
		SystemAndRecoveryNewer,
		PossibleRecovery,
		NoRecovery,
		Format,
		DeltaImageNotInDatabase,
	}
}
