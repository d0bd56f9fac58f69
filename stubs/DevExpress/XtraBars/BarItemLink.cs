// Stand-in for DevExpress.XtraBars.BarItemLink: one place where a bar item shows, here a tool strip item.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarItemLink
	{
		internal BarItemLink(BarItem item, ToolStripItem stripItem, bool beginGroup)
		{
			Item = item;
			StripItem = stripItem;
			BeginGroup = beginGroup;
		}

		public BarItem Item { get; private set; }
		public bool BeginGroup { get; private set; }

		/// <summary>The tool strip item that shows this link.</summary>
		public ToolStripItem StripItem { get; private set; }

		public string Caption
		{
			get { return Item.Caption; }
		}

		public string DisplayCaption
		{
			get { return (Item.Caption ?? string.Empty).Replace("&", string.Empty); }
		}

		public bool Visible
		{
			get { return Item.Visibility != BarItemVisibility.Never; }
		}
	}
}
