// Stand-in for the platform's binaural streaming of manual programs, second kind feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IBinauralStreamingManualProgB : IBinauralStreamingManualProgA
	{
		IEnumParam BinauralStreamingEnabled { get; }
		void SetBinauralStreamingEnabled(string value);
	}
}
