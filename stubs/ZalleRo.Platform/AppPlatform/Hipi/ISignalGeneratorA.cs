// Stand-in for the platform's in-situ signal generator feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface ISignalGeneratorA : IHIFeature
	{
	}
}
