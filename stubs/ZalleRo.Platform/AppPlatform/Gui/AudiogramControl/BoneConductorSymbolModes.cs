// Stand-in for the audiogram control's bone-conduction symbol placement.
namespace ZalleRo.AppPlatform.Gui.AudiogramControl
{
	public enum BoneConductorSymbolModes
	{
		Traditional,
		Left,
		Right
	}
}
