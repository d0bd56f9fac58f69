// Stand-in for the platform's list of curve displays (the displays a controller keeps in step).
using System.Collections.ObjectModel;

namespace ZalleRo.AppPlatform.Gui
{
	public class CurveDisplayCollection : Collection<CurveDisplayControl>
	{
	}
}
