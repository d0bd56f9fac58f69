// Stand-in for the platform's request of curves of a program: which curve, at which frequencies and input levels.
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.AppPlatform.Facade
{
	public class CurveArgs
	{
		public CurveType Type { get; set; }
		public double[] Frequency { get; set; }
		public double[] Input { get; set; }
		public SignalReference OutputSignalReference { get; set; }
	}
}
