// Stand-in for the platform's wireless synchronisation (toggle, volume) feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IWirelessA : IHIFeature
	{
		IBoolParam SynchToggle { get; }
		IBoolParam SynchVC { get; }
		void SetSynchToggle(bool value);
		void SetSynchVC(bool value);
	}
}
