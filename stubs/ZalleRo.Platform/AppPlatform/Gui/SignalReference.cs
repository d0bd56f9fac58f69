// Stand-in for the platform's reference points of an output signal.
namespace ZalleRo.AppPlatform.Gui
{
	public enum SignalReference
	{
		Ear,
		EarCanal,
		Coupler,
		Artificial,
	}
}
