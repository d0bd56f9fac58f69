// Stand-in for the platform's data logging alert: the wearer turns a manual program down a lot.
namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface IMajorCorrectionsUPTForManualProgram : IDataLoggingAlert
	{
	}
}
