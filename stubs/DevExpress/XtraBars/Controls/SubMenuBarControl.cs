// Stand-in for DevExpress.XtraBars.Controls.SubMenuBarControl: the drop-down of a sub menu or popup menu.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Controls
{
	public class SubMenuBarControl : ToolStripDropDownMenu
	{
		public SubMenuBarControl(BarItemLink containerLink)
		{
			ContainerLink = containerLink;
		}

		/// <summary>The link whose drop-down this is; null for a popup menu.</summary>
		public BarItemLink ContainerLink { get; private set; }
	}
}
