// Stand-in for the platform's error when the connection to the fitting device or an instrument is lost.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class FittingDeviceConnectionLostException : ChinookBaseException
	{
		public FittingDeviceConnectionLostException(Side side) : base("Msg.FittingDeviceConnectionLost")
		{
			Side = side;
			FittingDevice = Hipi.SimulatedProgrammingInterface.Device;
		}

		public Side Side { get; private set; }
		public FittingDevice FittingDevice { get; private set; }
	}
}
