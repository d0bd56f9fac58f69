// Stand-in for DevExpress.XtraBars.BarItemLink: one place where a bar item shows, here a tool strip item.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarItemLink
	{
		internal BarItemLink(BarItem item, ToolStripItem stripItem)
		{
			Item = item;
			StripItem = stripItem;
		}

		public BarItem Item { get; private set; }

		/// <summary>The tool strip item that shows this link.</summary>
		internal ToolStripItem StripItem { get; private set; }

		public string DisplayCaption
		{
			get { return (Item.Caption ?? string.Empty).Replace("&", string.Empty); }
		}
	}
}
