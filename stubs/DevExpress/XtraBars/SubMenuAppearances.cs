// Stand-in for DevExpress.XtraBars.SubMenuAppearances: colours of sub menus, e.g. the image side strip.
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
	public class SubMenuAppearances
	{
		public SubMenuAppearances()
		{
			SideStrip = new AppearanceObject();
		}

		public AppearanceObject SideStrip { get; private set; }
	}
}
