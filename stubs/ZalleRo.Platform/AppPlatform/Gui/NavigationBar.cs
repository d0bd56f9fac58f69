// Stand-in (being written).
namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBar : System.Windows.Forms.Control
	{
	}
}
