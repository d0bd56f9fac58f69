// Stand-in for the platform's positions of a mode selector.
namespace ZalleRo.AppPlatform.Gui
{
	public enum SelectorValue
	{
		Left = 0,
		Selector1 = 0,
		Center = 1,
		Selector2 = 1,
		Right = 2,
		Selector3 = 2,
	}
}
