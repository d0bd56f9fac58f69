// Stand-in for the platform's detect info of one instrument on the simulated programming interface.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class DetectInfo : IDetectInfo
	{
		public DetectInfo(SimulatedInstrument instrument, FittingDevice device)
		{
			HIID = new ComposedHiid(instrument.Hiid, instrument.Options);
			SerialNumber = instrument.SerialNumber;
			HILabel = instrument.Label;
			IsDetected = true;
			FittingSide = instrument.Side;
			AssignedSide = instrument.Side;
			FittingDevice = device;
			ConnectionId = instrument.Side == Side.Left ? HIConnectionId.Left : HIConnectionId.Right;
			DetectionErrorState = ErrorState.None;
		}

		/// <summary>The info of a side on which no instrument answered: not detected, with the detection's error.</summary>
		public DetectInfo(Side side, FittingDevice device, Exception error)
		{
			FittingSide = side;
			AssignedSide = side;
			FittingDevice = device;
			ConnectionId = side == Side.Left ? HIConnectionId.Left : HIConnectionId.Right;
			DetectionErrorState = ErrorState.None;
			DetectionException = error;
		}

		public ComposedHiid HIID { get; private set; }
		public string SerialNumber { get; private set; }
		public string HILabel { get; private set; }
		public bool IsDetected { get; private set; }
		public bool IsConnected { get { return SimulatedProgrammingInterface.FindBySerialNumber(SerialNumber) != null; } }
		public Side FittingSide { get; private set; }
		public Side AssignedSide { get; set; }
		public FittingDevice FittingDevice { get; private set; }
		public HIConnectionId ConnectionId { get; private set; }
		public ErrorState DetectionErrorState { get; private set; }
		public Exception DetectionException { get; private set; }
	}
}
