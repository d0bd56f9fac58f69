// Stand-in for how an imported client record differs from the one already stored.
namespace ZalleRo.AppPlatform.Patients
{
	public enum PatientRecordConflictType
	{
		ClientDataNewer,
		ClientDataOlder,
		ClientDataSame
	}
}
