// Stand-in (being written).
namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBarGroup
	{
	}
}
