// Stand-in for the platform's provider of the data logging alerts of the current client.
using System;

namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface IDataLoggingAlertProvider
	{
		IDataLoggingAlert[] GetAlerts(bool onlyEnabled);
		IDataLoggingAlert GetAlert(Type alertType, bool onlyEnabled);
	}
}
