// Stand-in for the curve display's signal reference point.
namespace ZalleRo.AppPlatform.Gui
{
	public enum SignalReference
	{
		Coupler,
		Ear,
		EarCanal,
		Artificial
	}
}
