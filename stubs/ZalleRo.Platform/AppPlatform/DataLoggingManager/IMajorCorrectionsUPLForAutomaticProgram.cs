// Stand-in for the platform's data logging alert: the wearer turns the automatic program up a lot.
namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface IMajorCorrectionsUPLForAutomaticProgram : IDataLoggingAlert
	{
	}
}
