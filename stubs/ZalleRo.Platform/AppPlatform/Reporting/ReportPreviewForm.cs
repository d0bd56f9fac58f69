// Stand-in for the platform's report preview window: the pages drawn by the report, one below the other,
// a button that prints them (to the print folder, see Reporting) and one that closes the window.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Reporting
{
	public class ReportPreviewForm : Form
	{
		private readonly List<Bitmap> _pages;
		private readonly string _documentName;

		public ReportPreviewForm(List<Bitmap> pages, string documentName)
		{
			_pages = pages;
			_documentName = documentName;
			Text = documentName;
			Size = new Size(900, 900);
			StartPosition = FormStartPosition.CenterParent;
			FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
			foreach (Bitmap page in pages)
				panel.Controls.Add(new PictureBox { Image = page, Size = page.Size, Margin = new Padding(10) });
			Button print = new Button { Text = "Print", Dock = DockStyle.Top };
			print.Click += delegate { Reporting.SavePages(CopyPages(), _documentName); };
			Button close = new Button { Text = "Close", Dock = DockStyle.Top, DialogResult = DialogResult.Cancel };
			CancelButton = close;
			Controls.Add(panel);
			Controls.Add(print);
			Controls.Add(close);
		}

		private List<Bitmap> CopyPages()
		{
			return _pages.ConvertAll(p => new Bitmap(p));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				foreach (Bitmap page in _pages)
					page.Dispose();
			base.Dispose(disposing);
		}
	}
}
