// Stand-in for the platform's range of one frequency slice of a program: its centre and the maximum output.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IFrequencySliceValueRange
	{
		double CenterFrequency { get; }
		double MaxOutputLevel { get; }
	}
}
