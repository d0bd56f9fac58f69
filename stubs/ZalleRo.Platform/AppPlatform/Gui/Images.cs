// Stand-in for the platform's image library. The host's picture files are not here: each image is drawn from its
// name (a warning triangle, an error or status disc, an information sign, an arrow...) at the size asked for.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZalleRo.AppPlatform.Gui
{
	public static class Images
	{
		public enum Names
		{
			AddItem,
			AlertWarning_16x,
			ArrowDown,
			ArrowRightRed,
			ArrowUp,
			Audeo_Control,
			Check4,
			Customization,
			DatalogStateRej,
			Delete,
			DownRight,
			Duplicate,
			Error16,
			ErrorSign16,
			Hearing_iscs,
			HintAccessoryNotGrouped,
			HintI,
			HintOk,
			I016_StatusError,
			I016_StatusFailure,
			I016_StatusOk,
			I016_StatusSuccessful,
			I024_Information,
			Image21,
			Image98,
			ImagesWarning,
			Important,
			InformationIcon1,
			NoAirconductionReceiver,
			Ok16,
			ProgramComplexity1,
			Refresh,
			StatusRejected,
			StatusWarning,
			TaskStateErrorSmall,
			TaskStateHasInfoSmall,
			TaskStateUnknownSmall,
			TaskStateWarningSmall,
			Warning,
			Warning16,
			WarningGiga,
			WarningInline,
			WarningMessage16,
			WarningRed,
			WirelessStatusB,
		}

		public enum Size
		{
			PR16x16 = 16,
			PR24x23 = 24,
		}

		public enum ImageProp
		{
			image16 = 16,
			image24 = 24,
		}

		private static readonly Dictionary<string, Image> _cache = new Dictionary<string, Image>();

		public static Image GetImage(ImageProp size, Names name)
		{
			return GetImage((int)size, name);
		}

		public static Image GetImage(int size, Names name)
		{
			string key = size + "/" + name;
			Image image;
			lock (_cache)
			{
				if (!_cache.TryGetValue(key, out image))
				{
					image = Draw(System.Math.Max(8, size), name.ToString());
					_cache[key] = image;
				}
			}
			return image;
		}

		private static Image Draw(int size, string name)
		{
			Bitmap bitmap = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				Rectangle r = new Rectangle(1, 1, size - 3, size - 3);
				string n = name.ToLowerInvariant();
				if (n.Contains("arrow") || n == "downright")
				{
					Point[] arrow = n.Contains("up") ? new[] { new Point(size / 2, 2), new Point(size - 3, size - 3), new Point(2, size - 3) }
						: n.Contains("down") ? new[] { new Point(2, 2), new Point(size - 3, 2), new Point(size / 2, size - 3) }
						: new[] { new Point(2, 2), new Point(size - 3, size / 2), new Point(2, size - 3) };
					g.FillPolygon(n.Contains("red") ? Brushes.Red : Brushes.DimGray, arrow);
				}
				else if (n.Contains("warning") || n.Contains("important") || n.Contains("hint") && !n.Contains("ok"))
				{
					Point[] triangle = { new Point(size / 2, 1), new Point(size - 2, size - 2), new Point(1, size - 2) };
					g.FillPolygon(n.Contains("red") ? Brushes.Red : Brushes.Gold, triangle);
					g.DrawPolygon(Pens.DarkGoldenrod, triangle);
					DrawMark(g, "!", size, Brushes.Black);
				}
				else if (n.Contains("error") || n.Contains("failure") || n.Contains("rej") || n == "delete")
				{
					g.FillEllipse(Brushes.Firebrick, r);
					DrawMark(g, "x", size, Brushes.White);
				}
				else if (n.Contains("ok") || n.Contains("successful") || n.Contains("check"))
				{
					g.FillEllipse(Brushes.ForestGreen, r);
					DrawMark(g, "\u2713", size, Brushes.White);
				}
				else if (n.Contains("info") || n.Contains("hinti") || n.Contains("unknown"))
				{
					g.FillEllipse(Brushes.RoyalBlue, r);
					DrawMark(g, "i", size, Brushes.White);
				}
				else if (n == "additem" || n == "duplicate")
				{
					g.FillEllipse(Brushes.SeaGreen, r);
					DrawMark(g, "+", size, Brushes.White);
				}
				else
				{
					g.FillRectangle(Brushes.LightSteelBlue, r);
					g.DrawRectangle(Pens.SteelBlue, r);
					DrawMark(g, name.Substring(0, 1), size, Brushes.Black);
				}
			}
			return bitmap;
		}

		private static void DrawMark(Graphics g, string mark, int size, Brush brush)
		{
			using (Font font = new Font(FontFamily.GenericSansSerif, System.Math.Max(5f, size * 0.5f), FontStyle.Bold, GraphicsUnit.Pixel))
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				g.DrawString(mark, font, brush, new RectangleF(0, 1, size, size), format);
			}
		}
	}
}
