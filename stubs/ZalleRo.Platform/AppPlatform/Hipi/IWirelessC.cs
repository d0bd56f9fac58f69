// Stand-in for the platform's wireless push button synchronisation feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IWirelessC : IHIFeature
	{
		IBoolParam SynchVolToggle { get; }
		void SetSynchVolToggle(bool value);
	}
}
