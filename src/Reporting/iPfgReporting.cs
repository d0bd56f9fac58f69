using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Reporting;

namespace ZalleRo.FittingApp.Fentanix.Reporting
{
	/// <summary>
	/// The module's reports on the platform's reporting component: which reports there are, and
	/// printing, previewing and designing a selection of them. Each report is one page with its
	/// title, the client, the date and, where asked for, the fitting comment.
	/// </summary>
	public class iPfgReporting : ZalleRo.AppPlatform.Reporting.Reporting
	{
		#region Fields

		private const string _paragraphsResource = "CustomReportResource";

		private readonly IReportType[] _availableReports;
		private IReportType _currentReport;

		#endregion

		public iPfgReporting()
		{
			IPfgReportId[] ids = (IPfgReportId[])Enum.GetValues(typeof(IPfgReportId));
			_availableReports = new IReportType[ids.Length];
			for (int i = 0; i < ids.Length; i++)
				_availableReports[i] = new IPfgReportType(ids[i]);
		}

		#region Properties

		/// <summary>The report being built, null when none is.</summary>
		public IReportType CurrentReport
		{
			get { return _currentReport; }
		}

		#endregion

		#region Reports

		public IReportType[] GetAvailableReports()
		{
			return _availableReports;
		}

		/// <summary>
		/// Prints the reports. The first-level reports come first, each with its page number
		/// (currentPages[i] of totalPages[i]); then the other reports.
		/// </summary>
		public void Print(IReportType[] reports, List<IReportType> firstLevelReports, List<int> currentPages, List<int> totalPages)
		{
			PrintDocument(CreateDocument(reports, firstLevelReports, currentPages, totalPages, false));
		}

		public void Preview(IReportType[] reports, List<IReportType> firstLevelReports, List<int> currentPages, List<int> totalPages)
		{
			PreviewDocument(CreateDocument(reports, firstLevelReports, currentPages, totalPages, false));
		}

		public void Preview(IReportType[] reports)
		{
			Preview(reports, new List<IReportType>(), new List<int>(), new List<int>());
		}

		/// <summary>Shows the reports' layout: each page with the names of the fields it prints.</summary>
		public void Design(IReportType[] reports, int currentPage, int totalPages)
		{
			PreviewDocument(CreateDocument(reports, new List<IReportType>(), new List<int>(), new List<int>(), true));
		}

		#endregion

		#region Customisation

		/// <summary>The customisable report paragraphs; the owner is given again with each lookup.</summary>
		public ICustomResources GetCustomisableParagraphs(DictionaryOwner owner)
		{
			return CustomResources.InstanceFor(_paragraphsResource);
		}

		/// <summary>Writes the fitter's report customisation (header logo and text) to a zip file.</summary>
		public void FitterCustomizationExport(string zipFile)
		{
			Directory.CreateDirectory(CustomizationFolder);
			if (File.Exists(zipFile))
				File.Delete(zipFile);
			ZipFile.CreateFromDirectory(CustomizationFolder, zipFile);
		}

		/// <summary>Replaces the fitter's report customisation with the one in a zip file.</summary>
		public void FitterCustomizationImport(string zipFile)
		{
			Directory.CreateDirectory(CustomizationFolder);
			using (ZipArchive archive = ZipFile.OpenRead(zipFile))
			{
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					if (entry.Name.Length == 0)
						continue;
					string target = Path.GetFullPath(Path.Combine(CustomizationFolder, entry.FullName));
					if (!target.StartsWith(Path.GetFullPath(CustomizationFolder), StringComparison.OrdinalIgnoreCase))
						continue;
					Directory.CreateDirectory(Path.GetDirectoryName(target));
					entry.ExtractToFile(target, true);
				}
			}
		}

		#endregion

		#region Building the pages

		private class Page
		{
			public IPfgReportType Report;
			public string PageNumber;
		}

		private PrintDocument CreateDocument(IReportType[] reports, List<IReportType> firstLevelReports, List<int> currentPages, List<int> totalPages, bool design)
		{
			List<Page> pages = new List<Page>();
			for (int i = 0; i < firstLevelReports.Count; i++)
			{
				IPfgReportType report = firstLevelReports[i] as IPfgReportType;
				if (report == null)
					continue;
				string number = i < currentPages.Count && i < totalPages.Count ? currentPages[i] + " / " + totalPages[i] : String.Empty;
				pages.Add(new Page { Report = report, PageNumber = number });
			}
			if (reports != null)
			{
				foreach (IReportType type in reports)
				{
					IPfgReportType report = type as IPfgReportType;
					if (report != null && !firstLevelReports.Contains(report))
						pages.Add(new Page { Report = report, PageNumber = String.Empty });
				}
			}

			string client = String.Empty;
			string comment = String.Empty;
			ICurrentPatient patient = FittingUtils.CurrentPatient;
			if (patient != null)
			{
				IPersonalData data = patient.GetPersonalData();
				if (data != null)
					client = (data.FirstName + " " + data.LastName).Trim();
				comment = patient.FittingComment ?? String.Empty;
			}
			string date = DateTime.Now.ToString("d", CultureInfo ?? System.Globalization.CultureInfo.CurrentCulture);

			PrintDocument document = new PrintDocument();
			document.DocumentName = pages.Count > 0 ? iPfgReportBuilderBase.GetReportTitle(pages[0].Report.ReportId) : "Report";
			int index = 0;
			document.BeginPrint += delegate { index = 0; };
			document.EndPrint += delegate { _currentReport = null; };
			document.PrintPage += delegate(object sender, PrintPageEventArgs e)
			{
				if (pages.Count == 0)
				{
					e.HasMorePages = false;
					return;
				}
				Page page = pages[index];
				_currentReport = page.Report;
				DrawPage(e, page, client, date, comment, design);
				index++;
				e.HasMorePages = index < pages.Count;
			};
			return document;
		}

		private static void DrawPage(PrintPageEventArgs e, Page page, string client, string date, string comment, bool design)
		{
			Rectangle bounds = e.MarginBounds;
			float y = bounds.Top;
			using (Font titleFont = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Bold))
			using (Font textFont = new Font(FontFamily.GenericSansSerif, 10f))
			{
				// The fitter's header (system setup, customise reports) above the title: the logo, right, or the text.
				ReportingLogo header = new ReportingLogo();
				if (header.Selection == ReportingLogoSelection.Logo && header.Logo != null)
				{
					float scale = Math.Min(1f, 80f / header.Logo.Height);
					e.Graphics.DrawImage(header.Logo, bounds.Right - header.Logo.Width * scale, y, header.Logo.Width * scale, header.Logo.Height * scale);
					y += header.Logo.Height * scale + textFont.GetHeight(e.Graphics);
				}
				else if (header.Selection == ReportingLogoSelection.Text && header.CustomLogoText.DisplayText != null)
				{
					e.Graphics.DrawString(header.CustomLogoText.DisplayText, textFont, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, bounds.Bottom - y));
					y += e.Graphics.MeasureString(header.CustomLogoText.DisplayText, textFont, bounds.Width).Height + textFont.GetHeight(e.Graphics);
				}

				string title = iPfgReportBuilderBase.GetReportTitle(page.Report.ReportId);
				e.Graphics.DrawString(title, titleFont, Brushes.Black, bounds.Left, y);
				y += titleFont.GetHeight(e.Graphics) * 2;

				string[] lines = design
					? new string[] { "[Client]", "[Date]", page.Report.ShowComment ? "[FittingComment]" : null }
					: new string[] { client, date, page.Report.ShowComment ? comment : null };
				foreach (string line in lines)
				{
					if (String.IsNullOrEmpty(line))
						continue;
					RectangleF area = new RectangleF(bounds.Left, y, bounds.Width, bounds.Bottom - y);
					e.Graphics.DrawString(line, textFont, Brushes.Black, area);
					y += e.Graphics.MeasureString(line, textFont, bounds.Width).Height + textFont.GetHeight(e.Graphics) / 2;
				}

				if (page.PageNumber.Length > 0)
				{
					SizeF size = e.Graphics.MeasureString(page.PageNumber, textFont);
					e.Graphics.DrawString(page.PageNumber, textFont, Brushes.Black, bounds.Right - size.Width, bounds.Bottom - size.Height);
				}
			}
		}

		#endregion
	}
}
