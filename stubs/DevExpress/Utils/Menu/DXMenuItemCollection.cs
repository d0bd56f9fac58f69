// Stand-in for DevExpress.Utils.Menu.DXMenuItemCollection: the entries of a context menu.
using System.Collections.ObjectModel;

namespace DevExpress.Utils.Menu
{
	public class DXMenuItemCollection : Collection<DXMenuItem>
	{
	}
}
