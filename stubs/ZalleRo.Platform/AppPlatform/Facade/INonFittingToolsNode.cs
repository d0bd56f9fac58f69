// Stand-in for the platform's tools that work on instruments outside a fitting (firmware, lab options, homologation).
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public interface INonFittingToolsNode
	{
		DetectionResult Detect(ref IWorkflowContext context, Side side);
		DetectionResult Detect(ref IWorkflowContext context, Side side, bool showResult);
		void CheckConnection(out IWorkflowContext context, Side side);
		void ConnectHI();
		IDisposable HiDetatcher();
		void CleanUp();
		IUpgrade GetUpgrade(Side side);
		ILabOptionsNode GetLabOptions(Side side);
		IMeasurementSettingsNode GetMeasurementSettings(Side side);
	}
}
