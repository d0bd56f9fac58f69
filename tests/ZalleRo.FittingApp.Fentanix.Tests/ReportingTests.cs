using System;
using System.IO;
using System.Linq;
using Xunit;
using ZalleRo.FittingApp.Fentanix.Reporting;

namespace ZalleRo.FittingApp.Fentanix.Tests
{
	public class ReportingTests
	{
		[Fact]
		public void EveryReportIdIsOffered()
		{
			iPfgReporting reporting = new iPfgReporting();
			Assert.Equal(Enum.GetValues(typeof(IPfgReportId)).Cast<IPfgReportId>().ToArray(),
				reporting.GetAvailableReports().Cast<IPfgReportType>().Select(r => r.ReportId).ToArray());
		}

		[Fact]
		public void FitterCustomizationExportedIsImportedBack()
		{
			iPfgReporting reporting = new iPfgReporting();
			string folder = ZalleRo.AppPlatform.Reporting.Reporting.CustomizationFolder;
			Assert.StartsWith(UiThread.HomeDir, folder);
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "header.txt"), "Hearing Office");
			string zip = Path.Combine(UiThread.HomeDir, "custom.zip");

			reporting.FitterCustomizationExport(zip);
			File.Delete(Path.Combine(folder, "header.txt"));
			reporting.FitterCustomizationImport(zip);

			Assert.Equal("Hearing Office", File.ReadAllText(Path.Combine(folder, "header.txt")));
		}
	}
}
