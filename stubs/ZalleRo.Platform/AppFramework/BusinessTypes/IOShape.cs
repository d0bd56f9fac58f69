// Stand-in for the platform's input/output shape of a program.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class IOShape : IIOShape
	{
		public IOShape(IIOFrequencySlice[] frequencySlices)
		{
			FrequencySlices = frequencySlices;
		}

		public IIOFrequencySlice[] FrequencySlices { get; private set; }
	}
}
