// Stand-in for the painting information of DevExpress.XtraBars (ViewInfo): the tool strip colours that a bar controller's appearances give.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.ViewInfo
{
	public class ControllerColorTable : ProfessionalColorTable
	{
		private readonly BarAppearances _appearances;

		public ControllerColorTable(BarAppearances appearances)
		{
			_appearances = appearances;
		}

		private Color SideStrip(Color fallback)
		{
			return _appearances.SubMenu.SideStrip.GetBackColor(fallback);
		}

		public override Color ImageMarginGradientBegin { get { return SideStrip(base.ImageMarginGradientBegin); } }
		public override Color ImageMarginGradientMiddle { get { return SideStrip(base.ImageMarginGradientMiddle); } }
		public override Color ImageMarginGradientEnd { get { return SideStrip(base.ImageMarginGradientEnd); } }
	}
}
