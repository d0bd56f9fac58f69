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

		/// <summary>Changes the level of the signal being played.</summary>
		public void Modify(double levelDbHl)
		{
			if (CurrentSignal == null)
				throw new InvalidOperationException("No signal is playing.");
			CurrentSignal.leveldBHl = levelDbHl;
		}

		public void Disable()
		{
			CurrentSignal = null;
			IsEnabled = false;
		}

		/// <summary>The loudest sine the instrument can play, in dB HL: its maximum output less the ear's reference of this stand-in.</summary>
		public ITwoAssociationArray GetUpperLimitSineMeasurement()
		{
			double[] f = FittingNode.Frequencies;
			double[] v = new double[f.Length];
			for (int i = 0; i < f.Length; i++)
				v[i] = _fitting.MpoAt(f[i]) - 15;
			return new TwoAssociationArray(f, v);
		}

		/// <summary>The softest sine the instrument can play, in dB HL.</summary>
		public ITwoAssociationArray GetLowerLimitSineMeasurement()
		{
			double[] f = FittingNode.Frequencies;
			return new TwoAssociationArray(f, new double[f.Length]);
		}
	}
}
