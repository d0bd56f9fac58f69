// Stand-in for the platform's in-situ signal generator: the simulated instrument plays the started signal until stopped.
using System;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class SignalGeneratorNode : ISignalGeneratorNode
	{
		private readonly FittingNode _fitting;

		public SignalGeneratorNode(FittingNode fitting)
		{
			_fitting = fitting;
		}

		public SignalGeneratorProperties Properties { get; set; }
		public bool IsEnabled { get; private set; }
		public Signal CurrentSignal { get; private set; }

		public void Enable(ref IWorkflowContext context)
		{
			if (SimulatedProgrammingInterface.Get(_fitting.Side) == null)
				throw new FittingDeviceConnectionLostException(_fitting.Side);
			IsEnabled = true;
		}

		public void Start(ref IWorkflowContext context, Signal signal)
		{
			if (!IsEnabled)
				throw new InvalidOperationException("The signal generator is not enabled.");
			CurrentSignal = signal;
		}

		public void Stop()
		{
			CurrentSignal = null;
		}
	}
}
