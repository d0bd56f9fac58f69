// Stand-in for the platform's input/output function of a program at one frequency.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IIOFrequencySlice
	{
		double CenterFrequency { get; }
		ITwoAssociationArray IOFunction { get; }
	}
}
