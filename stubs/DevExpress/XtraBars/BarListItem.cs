// Stand-in for DevExpress.XtraBars.BarListItem: a menu entry for a list of strings; src/ only places it, so it acts as a plain item.
namespace DevExpress.XtraBars
{
	public class BarListItem : BarItem
	{
	}
}
