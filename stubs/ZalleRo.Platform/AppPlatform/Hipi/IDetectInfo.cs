// Stand-in for the platform's information on one hearing instrument found on the programming interface.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IDetectInfo
	{
		ComposedHiid HIID { get; }
		string SerialNumber { get; }
		string HILabel { get; }
		bool IsDetected { get; }
		bool IsConnected { get; }
		Side FittingSide { get; }
		Side AssignedSide { get; set; }
		FittingDevice FittingDevice { get; }
		HIConnectionId ConnectionId { get; }
		ErrorState DetectionErrorState { get; }
		Exception DetectionException { get; }
	}
}
