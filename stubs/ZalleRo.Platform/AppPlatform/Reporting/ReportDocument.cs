// Stand-in for the platform's report engine: lays out the header and the paragraphs it is given
// as plain text or as a page image (no printer driver or report designer here).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using ZalleRo.AppFramework.CustomResources;

namespace ZalleRo.AppPlatform.Reporting
{
	public class ReportDocument
	{
		private const int _margin = 40;

		public ReportDocument(string title, IEnumerable<ReportingParagraph> paragraphs, ReportingLogo header)
		{
			Title = title ?? string.Empty;
			Paragraphs = new List<ReportingParagraph>(paragraphs ?? new ReportingParagraph[0]);
			Header = header;
		}

		public string Title { get; }
		public List<ReportingParagraph> Paragraphs { get; }
		/// <summary>The header (logo or text) of the page; null for none.</summary>
		public ReportingLogo Header { get; }

		public string RenderText()
		{
			StringBuilder sb = new StringBuilder();
			if (Header != null && Header.Selection == ReportingLogoSelection.Text && Header.CustomLogoText.DisplayText != null)
				sb.AppendLine(Header.CustomLogoText.DisplayText).AppendLine();
			sb.AppendLine(Title).AppendLine(new string('=', Title.Length)).AppendLine();
			foreach (ReportingParagraph p in Paragraphs)
			{
				sb.AppendLine(p.HeaderText);
				if (!string.IsNullOrEmpty(p.DescriptionText))
					sb.AppendLine(p.DescriptionText);
				if (!string.IsNullOrEmpty(p.PictureId))
					sb.Append("[").Append(p.PictureId).AppendLine("]");
				sb.AppendLine();
			}
			return sb.ToString();
		}

		/// <summary>Draws the page (A4 proportions) at the given width in pixels.</summary>
		public Bitmap RenderImage(int width)
		{
			int height = (int)(width * Math.Sqrt(2));
			Bitmap page = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(page))
			using (Font titleFont = new Font(FontFamily.GenericSansSerif, 16f, FontStyle.Bold))
			using (Font headFont = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold))
			using (Font textFont = new Font(FontFamily.GenericSansSerif, 10f))
			{
				g.Clear(Color.White);
				float y = _margin;
				float textWidth = width - 2 * _margin;
				if (Header != null && Header.Selection == ReportingLogoSelection.Logo && Header.Logo != null)
				{
					float scale = Math.Min(1f, 80f / Header.Logo.Height);
					g.DrawImage(Header.Logo, width - _margin - Header.Logo.Width * scale, y, Header.Logo.Width * scale, Header.Logo.Height * scale);
					y += Header.Logo.Height * scale + 10;
				}
				else if (Header != null && Header.Selection == ReportingLogoSelection.Text && Header.CustomLogoText.DisplayText != null)
				{
					y += Draw(g, Header.CustomLogoText.DisplayText, textFont, textWidth, y) + 10;
				}
				y += Draw(g, Title, titleFont, textWidth, y) + 15;
				foreach (ReportingParagraph p in Paragraphs)
				{
					if (y > height - _margin)
						break;
					y += Draw(g, p.HeaderText, headFont, textWidth, y) + 4;
					y += Draw(g, p.DescriptionText, textFont, textWidth, y) + 12;
				}
			}
			return page;
		}

		private static float Draw(Graphics g, string text, Font font, float width, float y)
		{
			if (string.IsNullOrEmpty(text))
				return 0f;
			SizeF size = g.MeasureString(text, font, (int)width);
			g.DrawString(text, font, Brushes.Black, new RectangleF(_margin, y, width, size.Height));
			return size.Height;
		}
	}
}
