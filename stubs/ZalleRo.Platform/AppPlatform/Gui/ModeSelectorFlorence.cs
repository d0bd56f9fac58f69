// Stand-in for the platform's mode selector of the Florence instruments: a mode selector with their three positions.
namespace ZalleRo.AppPlatform.Gui
{
	public class ModeSelectorFlorence : ModeSelector
	{
	}
}
