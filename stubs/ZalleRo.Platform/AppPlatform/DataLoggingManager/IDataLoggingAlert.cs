// Stand-in for the platform's data logging alert: a finding in the logged data that the fitter should look at.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.DataLoggingManager
{
	public interface IDataLoggingAlert
	{
		string Name { get; }
		bool Enabled { get; }
		int Ranking { get; }
		bool Resolved { get; set; }
		Side SideRaised { get; }
	}
}
