// Stand-in for the platform's detection data of an instrument slot that has no instrument yet.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HiDetectInfo : IDetectInfo
	{
		public HiDetectInfo()
		{
			AssignedSide = Side.NotSet;
			FittingSide = Side.NotSet;
			DetectionErrorState = ErrorState.None;
		}

		public ComposedHiid HIID { get; set; }
		public string SerialNumber { get; set; }
		public string HILabel { get; set; }
		public bool IsDetected { get { return HIID != null; } }
		public bool IsConnected { get { return SerialNumber != null && SimulatedProgrammingInterface.FindBySerialNumber(SerialNumber) != null; } }
		public Side FittingSide { get; set; }
		public Side AssignedSide { get; set; }
		public FittingDevice FittingDevice { get; set; }
		public HIConnectionId ConnectionId { get; set; }
		public ErrorState DetectionErrorState { get; set; }
		public Exception DetectionException { get; set; }
	}
}
