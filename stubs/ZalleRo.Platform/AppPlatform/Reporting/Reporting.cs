// Stand-in for the platform's reporting component: printer choice, report language and the window
// that owns its dialogs; it prints and previews the pages that a module's report builder draws.
using System;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Reporting
{
	public class Reporting
	{
		private readonly PrinterSettings _printerSettings = new PrinterSettings();

		public CultureInfo CultureInfo { get; set; }

		/// <summary>Handle of the window that owns the print dialogs.</summary>
		public IntPtr WindowsHandle { get; set; }

		public PrinterSettings PrinterSettings
		{
			get { return _printerSettings; }
		}

		/// <summary>Folder of the fitter's report customisation (header logo and text).</summary>
		public static string CustomizationFolder
		{
			get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZalleRo"), "Reporting"); }
		}

		/// <summary>Lets the user choose the printer and its settings for the next reports.</summary>
		public void PrintSetup()
		{
			RunOnOwner(delegate
			{
				using (PrintDialog dialog = new PrintDialog())
				{
					dialog.PrinterSettings = _printerSettings;
					dialog.UseEXDialog = true;
					dialog.ShowDialog(Owner);
				}
			});
		}

		/// <summary>Sends the document to the chosen printer.</summary>
		protected void PrintDocument(PrintDocument document)
		{
			document.PrinterSettings = _printerSettings;
			document.Print();
		}

		/// <summary>Shows the document in a print preview owned by WindowsHandle's window.</summary>
		protected void PreviewDocument(PrintDocument document)
		{
			document.PrinterSettings = _printerSettings;
			RunOnOwner(delegate
			{
				using (PrintPreviewDialog dialog = new PrintPreviewDialog())
				{
					dialog.Document = document;
					dialog.ShowDialog(Owner);
				}
			});
		}

		private Control Owner
		{
			get { return WindowsHandle == IntPtr.Zero ? null : Control.FromHandle(WindowsHandle); }
		}

		/// <summary>Dialogs run on the owner's thread, also when a report is built on a worker thread.</summary>
		private void RunOnOwner(MethodInvoker action)
		{
			Control owner = Owner;
			if (owner != null && owner.InvokeRequired)
				owner.Invoke(action);
			else
				action();
		}
	}
}
