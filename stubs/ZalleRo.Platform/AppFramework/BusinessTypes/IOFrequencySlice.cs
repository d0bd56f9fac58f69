// Stand-in for the platform's input/output function of a program at one frequency.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class IOFrequencySlice : IIOFrequencySlice
	{
		public IOFrequencySlice(double centerFrequency, ITwoAssociationArray ioFunction)
		{
			CenterFrequency = centerFrequency;
			IOFunction = ioFunction;
		}

		public double CenterFrequency { get; private set; }
		public ITwoAssociationArray IOFunction { get; private set; }
	}
}
