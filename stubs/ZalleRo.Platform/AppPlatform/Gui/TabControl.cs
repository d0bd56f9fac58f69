// Stand-in for the platform's tab control: a WinForms tab control with rounded tab edges and a font that shows ideographs for the languages that use them.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class TabControl : System.Windows.Forms.TabControl
	{
		private Size _tabEdgeSize = new Size(8, 8);

		public Size TabEdgeSize
		{
			get { return _tabEdgeSize; }
			set { _tabEdgeSize = value; Invalidate(); }
		}

		/// <summary>For Chinese, Japanese and Korean the tabs take the system's font, which has the ideographs.</summary>
		public void CheckIdeographs(string language)
		{
			string lang = (language ?? "").ToLowerInvariant();
			if (lang.StartsWith("zh") || lang.StartsWith("ja") || lang.StartsWith("ko"))
			{
				Font = new Font(SystemFonts.DefaultFont.FontFamily, Font.SizeInPoints, Font.Style);
			}
		}
	}
}
