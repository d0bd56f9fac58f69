// Stand-in for the platform's reporting component: printer choice, report language and the window
// that owns its dialogs; it prints and previews the pages that a module's report builder draws.
// A printer is a device that this stand-in doesn't drive: the pages are drawn to images, shown in a
// preview window of its own, and printed as PNG files to the folder named by the setting
// "ZalleRo.PrintFolder" (environment variable or appSettings; below the temporary directory unless rooted).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Reflection;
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

		public const string PrintFolderSettingName = "ZalleRo.PrintFolder";

		/// <summary>The folder the printed pages are written to.</summary>
		public static string PrintFolder
		{
			get { return ZalleRo.AppServices.ServiceAccess.ServiceSettings.Folder(PrintFolderSettingName, "ZalleRo.Printer"); }
		}

		/// <summary>Prints the document's pages as image files to the print folder.</summary>
		protected void PrintDocument(PrintDocument document)
		{
			SavePages(RenderOnOwner(document), document.DocumentName);
		}

		/// <summary>Writes the pages as "name_time_page.png" to the print folder; returns the files.</summary>
		public static string[] SavePages(List<Bitmap> pages, string documentName)
		{
			string folder = PrintFolder;
			Directory.CreateDirectory(folder);
			string name = string.Concat((documentName ?? "Report").Split(Path.GetInvalidFileNameChars())) + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff", CultureInfo.InvariantCulture);
			string[] files = new string[pages.Count];
			for (int i = 0; i < pages.Count; i++)
			{
				files[i] = Path.Combine(folder, name + "_" + (i + 1) + ".png");
				pages[i].Save(files[i], ImageFormat.Png);
				pages[i].Dispose();
			}
			return files;
		}

		/// <summary>Shows the document's pages in a preview window owned by WindowsHandle's window.</summary>
		protected void PreviewDocument(PrintDocument document)
		{
			List<Bitmap> pages = RenderOnOwner(document);
			RunOnOwner(delegate
			{
				using (ReportPreviewForm dialog = new ReportPreviewForm(pages, document.DocumentName))
					dialog.ShowDialog(Owner);
			});
		}

		/// <summary>The document's pages, drawn on the owner's thread in the calling thread's culture: Mono's libgdiplus
		/// can't draw text on two threads at once (Windows' GDI+ can), and the owner's thread draws its windows meanwhile.</summary>
		private List<Bitmap> RenderOnOwner(PrintDocument document)
		{
			List<Bitmap> pages = null;
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			RunOnOwner(delegate
			{
				CultureInfo own = System.Threading.Thread.CurrentThread.CurrentCulture;
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
				try { pages = RenderPages(document); }
				finally { System.Threading.Thread.CurrentThread.CurrentCulture = own; }
			});
			return pages;
		}

		/// <summary>Page size A4 in hundredths of an inch, as a printer's page is given to the document.</summary>
		private static readonly Rectangle _pageBounds = new Rectangle(0, 0, 827, 1169);

		/// <summary>The pages that the document draws, each on an image of the page's size.</summary>
		public static List<Bitmap> RenderPages(PrintDocument document)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
			Type type = typeof(PrintDocument);
			List<Bitmap> pages = new List<Bitmap>();
			PrintEventArgs print = new PrintEventArgs();
			type.GetMethod("OnBeginPrint", flags).Invoke(document, new object[] { print });
			if (print.Cancel)
				return pages;
			Rectangle margins = Rectangle.Inflate(_pageBounds, -100, -100);
			bool more = true;
			while (more && pages.Count < 500)
			{
				Bitmap page = new Bitmap(_pageBounds.Width, _pageBounds.Height);
				page.SetResolution(100, 100);
				using (Graphics g = Graphics.FromImage(page))
				{
					g.Clear(Color.White);
					PrintPageEventArgs e = new PrintPageEventArgs(g, margins, _pageBounds, null);
					type.GetMethod("OnPrintPage", flags).Invoke(document, new object[] { e });
					more = e.HasMorePages && !e.Cancel;
				}
				pages.Add(page);
			}
			type.GetMethod("OnEndPrint", flags).Invoke(document, new object[] { print });
			return pages;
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
