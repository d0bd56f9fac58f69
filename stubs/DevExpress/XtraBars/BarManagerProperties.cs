// Stand-in for DevExpress.XtraBars.BarManagerProperties (the PropertiesBar of a controller).
namespace DevExpress.XtraBars
{
	public class BarManagerProperties
	{
		public BarManagerProperties()
		{
			SubmenuHasShadow = true;
		}

		public bool SubmenuHasShadow { get; set; }
	}
}
