// Stand-in for the platform's detection result handed to the screens during a workflow, telling whether the
// detection was started by the user.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class UnifiedDetectionResult : DetectionResult
	{
		public UnifiedDetectionResult(Side side, bool isManualDetect) : base(side)
		{
			IsManualDetect = isManualDetect;
		}

		public bool IsManualDetect { get; private set; }
	}
}
