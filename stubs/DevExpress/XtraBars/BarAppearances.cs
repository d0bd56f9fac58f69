// Stand-in for DevExpress.XtraBars.BarAppearances (the AppearancesBar of a controller): colours of bars, docks and menus.
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
	public class BarAppearances
	{
		public BarAppearances()
		{
			Bar = new AppearanceObject();
			Dock = new AppearanceObject();
			MainMenu = new AppearanceObject();
			SubMenu = new SubMenuAppearances();
		}

		public AppearanceObject Bar { get; private set; }
		public AppearanceObject Dock { get; private set; }
		public AppearanceObject MainMenu { get; private set; }
		public SubMenuAppearances SubMenu { get; private set; }
	}
}
