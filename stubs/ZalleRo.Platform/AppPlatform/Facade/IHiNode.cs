// Stand-in for the platform's hearing instrument node: detection of the instruments on the programming interface.
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IHiNode
	{
		VersionInt AppVersion { get; }
		bool EmulationMode { get; }
		FittingDevice[] FittingDevices { get; }
		List<string> AdditionalInsituFrequencies { get; }
		void ApplicationIsOpened(string version);
		void ApplicationIsClosing();
		DetectionResult Detect(ref IWorkflowContext context, Side side);
		DetectionResult Detect(ref IWorkflowContext context, FittingDevice device, Side side, bool showResult);
		DetectionResult Detect(ref IWorkflowContext context, FittingDevice device, Side side, bool showResult, bool redetect);
		DetectionResult GetDetectionResult();
		void ResetDetection(Side side);
		IDetectInfoCollection GetHIListFromDevice(FittingDevice device);
		DetectionResult AssignHiPair(IDetectInfo[] detectInfos, IWorkflowContext context, DetectAction action);
		bool IsDeviceConnected(FittingDevice device);
		bool IsHiConnected(Side side);
		void Mute(ref IWorkflowContext context, Side side, bool mute);
		bool IsHiMuted(Side side);
		void BeepHI(string serialNumber);
		IHiSelectionInfo GetHiSelectionInfoByFullHIID(string fullHiid);
		bool IsHiDetectionAllowed(IHiSelectionInfo hiSelectionInfo);
		bool IsRecommendedUpgradeSuppressed(string serialNumber);
		void MonitoringFreeze();
		void MonitoringThaw();
	}
}
