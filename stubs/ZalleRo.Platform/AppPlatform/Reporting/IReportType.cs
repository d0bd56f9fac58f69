// Stand-in for the platform's report type (a report that the reporting component can print).
namespace ZalleRo.AppPlatform.Reporting
{
	public interface IReportType
	{
	}
}
