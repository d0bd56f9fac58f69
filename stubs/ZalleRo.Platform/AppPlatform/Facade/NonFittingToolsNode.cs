// Stand-in for the platform's tools on instruments outside a fitting; detection goes through the HI node.
// Instruments found through a wireless fitting device are handed to the GUI (tool event WFDDetection),
// which assigns them to the ears.
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class NonFittingToolsNode : INonFittingToolsNode
	{
		private readonly HiNode _hiNode;
		private readonly FacadeRoot _root;
		private int _detached;

		public NonFittingToolsNode(HiNode hiNode, FacadeRoot root)
		{
			_hiNode = hiNode;
			_root = root;
		}

		public bool IsConnected { get; private set; }
		public bool IsDetached { get { return _detached > 0; } }

		public DetectionResult Detect(ref IWorkflowContext context, Side side)
		{
			return Detect(ref context, side, false);
		}

		public DetectionResult Detect(ref IWorkflowContext context, Side side, bool showResult)
		{
			DetectionResult result = _hiNode.Detect(ref context, FittingDevice.Automatic, side, showResult);
			if (result.Device != FittingDevice.WFD || _root == null)
				return result;
			WorkflowEventArgs e = new WorkflowEventArgs(WorkflowEventArgs.EAction.WFDDetection, side);
			e.WFDDetection = new WFDDetectionResult(side, true) { DetectInfos = result.DetectInfoCollection };
			_root.FireToolEvent(_root, e);
			if (e.Answer == System.Windows.Forms.DialogResult.Cancel || e.WFDDetection.Action == DetectAction.Cancel)
				return null;
			IDetectInfo[] infos = new IDetectInfo[e.WFDDetection.DetectInfos.Count];
			for (int i = 0; i < infos.Length; i++)
				infos[i] = e.WFDDetection.DetectInfos[i];
			return _hiNode.AssignHiPair(infos, context, e.WFDDetection.Action);
		}

		public void CheckConnection(out IWorkflowContext context, Side side)
		{
			context = null;
			foreach (Side s in new[] { Side.Left, Side.Right })
				if ((side == Side.Both || side == s) && SimulatedProgrammingInterface.Get(s) == null)
					throw new FittingDeviceConnectionLostException(s);
		}

		public void ConnectHI()
		{
			IsConnected = true;
		}

		public IDisposable HiDetatcher()
		{
			_detached++;
			return new Detacher(this);
		}

		public void CleanUp()
		{
			IsConnected = false;
			_detached = 0;
		}

		public IUpgrade GetUpgrade(Side side)
		{
			return new Upgrade(side);
		}

		public ILabOptionsNode GetLabOptions(Side side)
		{
			return new LabOptionsNode(side);
		}

		public IMeasurementSettingsNode GetMeasurementSettings(Side side)
		{
			return new MeasurementSettingsNode(side);
		}

		private sealed class Detacher : IDisposable
		{
			private NonFittingToolsNode _owner;

			public Detacher(NonFittingToolsNode owner)
			{
				_owner = owner;
			}

			public void Dispose()
			{
				if (_owner != null && _owner._detached > 0)
					_owner._detached--;
				_owner = null;
			}
		}
	}
}
