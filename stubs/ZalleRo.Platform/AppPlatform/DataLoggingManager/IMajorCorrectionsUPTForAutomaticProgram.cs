// Stand-in for the platform's data logging alert: the wearer turns the automatic program down a lot.
namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface IMajorCorrectionsUPTForAutomaticProgram : IDataLoggingAlert
	{
	}
}
