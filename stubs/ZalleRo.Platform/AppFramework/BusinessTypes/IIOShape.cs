// Stand-in for the platform's input/output shape of a program: one input/output function per frequency.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IIOShape
	{
		IIOFrequencySlice[] FrequencySlices { get; }
	}
}
