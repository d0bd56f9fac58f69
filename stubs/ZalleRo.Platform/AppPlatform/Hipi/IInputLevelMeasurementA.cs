// Stand-in for the platform's input level measurement feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IInputLevelMeasurementA : IHIFeature
	{
	}
}
