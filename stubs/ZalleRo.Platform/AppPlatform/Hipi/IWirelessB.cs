// Stand-in for the platform's wireless mode feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IWirelessB : IHIFeature
	{
		IEnumParam Mode { get; }
		void SetMode(string value);
		void SetNetworkID(int networkId);
		void SetHIClass(byte hiClass);
	}
}
