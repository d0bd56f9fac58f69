// Stand-in for the platform's area of a drop-down button that opens its menu.
namespace ZalleRo.AppPlatform.Gui
{
	public enum DropDownClickArea
	{
		Arrow,
		Entire,
	}
}
