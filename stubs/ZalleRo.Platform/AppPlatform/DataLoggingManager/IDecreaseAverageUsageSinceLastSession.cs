// Stand-in for the platform's data logging alert: the instruments are worn less than at the last session.
namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface IDecreaseAverageUsageSinceLastSession : IDataLoggingAlert
	{
	}
}
