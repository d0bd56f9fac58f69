using ZalleRo.AppPlatform.Reporting;

namespace ZalleRo.FittingApp.Fentanix.Reporting
{
	/// <summary>
	/// One of the module's reports as the reporting component prints it: the report and whether
	/// the fitting comment is printed with it.
	/// </summary>
	public class IPfgReportType : IReportType
	{
		private readonly IPfgReportId _reportId;
		private bool _showComment;

		public IPfgReportType(IPfgReportId reportId)
		{
			_reportId = reportId;
		}

		public IPfgReportId ReportId
		{
			get { return _reportId; }
		}

		public bool ShowComment
		{
			get { return _showComment; }
			set { _showComment = value; }
		}

		public override string ToString()
		{
			return iPfgReportBuilderBase.GetReportTitle(_reportId);
		}
	}
}
