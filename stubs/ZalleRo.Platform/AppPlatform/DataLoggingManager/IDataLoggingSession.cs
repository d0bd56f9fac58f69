// Stand-in for the platform's session (visit) of the data logging history.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface IDataLoggingSession
	{
		DateTime Timestamp { get; }
		IDataLoggingData GetDataLoggingData(Side side);
	}
}
