// Stand-in for the platform's instruments found through a wireless fitting device.
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class WFDDetectionResult
	{
		public WFDDetectionResult(Side enabledSides, bool isManualDetect)
		{
			EnabledSides = enabledSides;
			IsManualDetect = isManualDetect;
			DetectInfos = new HiDetectInfoCollection();
		}

		public Side EnabledSides { get; private set; }
		public bool IsManualDetect { get; private set; }
		/// <summary>What the user chose to do with the instruments found.</summary>
		public DetectAction Action { get; set; }
		public IDetectInfoCollection DetectInfos { get; set; }
	}
}
