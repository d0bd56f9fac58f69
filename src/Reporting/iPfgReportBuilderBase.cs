using System;
using System.Threading;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix.Reporting
{
	/// <summary>
	/// What the module's report builders share: report titles, the keys of a paragraph's customised
	/// description and picture, and the accessories printed with the reports.
	/// </summary>
	public class iPfgReportBuilderBase
	{
		#region Fields

		private static IPatientAccessories _patientAccessories;

		#endregion

		#region Properties

		/// <summary>The accessories printed with the reports; set before the reports are built.</summary>
		public static IPatientAccessories PatientAccessories
		{
			get { return _patientAccessories; }
			set { _patientAccessories = value; }
		}

		#endregion

		#region Methods

		/// <summary>Name of the culture the GUI shows, e.g. "de-CH".</summary>
		public static string GetCurrentCultureGui()
		{
			return Thread.CurrentThread.CurrentUICulture.Name;
		}

		public static string GetReportTitle(IPfgReportId reportId)
		{
			return GuiStrings.GetString("Report." + reportId);
		}

		/// <summary>Key of the customised description that belongs to a paragraph header key.</summary>
		public static string GetDescriptionKey(string headerKey)
		{
			return headerKey + ".Description";
		}

		/// <summary>Key of the customised picture that belongs to a paragraph header key.</summary>
		public static string GetPictureKey(string headerKey)
		{
			return headerKey + ".Picture";
		}

		/// <summary>
		/// Brings every line break (CR, LF or CR LF) to the PC's CR LF, so that texts from the
		/// instruments and from the dictionaries compare and show alike.
		/// </summary>
		public static string ReplaceCrNl(string text)
		{
			if (text == null)
				return null;
			return text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", Environment.NewLine);
		}

		#endregion
	}
}
