// Stand-in for the platform's tools on instruments outside a fitting; detection goes through the HI node.
// Instruments found through a wireless fitting device are handed to the GUI (tool event WFDDetection),
// which assigns them to the ears; the device keeps that assignment, so instruments it knows are not asked for again.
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
		/// <summary>The serial numbers that the GUI assigned through the wireless fitting device, [0] left, [1] right.</summary>
		private readonly string[] _wfdSerials = new string[2];
		private DetectAction _wfdAction;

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
			IDetectInfo[] infos = new IDetectInfo[result.DetectInfoCollection.Count];
			bool known = true;
			for (int i = 0; i < infos.Length; i++)
			{
				infos[i] = result.DetectInfoCollection[i];
				int knownSide = Array.IndexOf(_wfdSerials, infos[i].SerialNumber);
				known &= knownSide >= 0;
				infos[i].AssignedSide = knownSide == 1 ? Side.Right : knownSide == 0 ? Side.Left : Side.NotSet;
			}
			if (known)
				return _hiNode.AssignHiPair(infos, context, _wfdAction);
			WorkflowEventArgs e = new WorkflowEventArgs(WorkflowEventArgs.EAction.WFDDetection, side);
			e.WFDDetection = new WFDDetectionResult(side, true) { DetectInfos = result.DetectInfoCollection };
			_root.FireToolEvent(_root, e);
			if (e.Answer == System.Windows.Forms.DialogResult.Cancel || e.WFDDetection.Action == DetectAction.Cancel)
				return null;
			_wfdSerials[0] = _wfdSerials[1] = null;
			for (int i = 0; i < infos.Length; i++)
				if (infos[i].AssignedSide == Side.Left || infos[i].AssignedSide == Side.Right)
					_wfdSerials[(int)infos[i].AssignedSide] = infos[i].SerialNumber;
			_wfdAction = e.WFDDetection.Action;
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
