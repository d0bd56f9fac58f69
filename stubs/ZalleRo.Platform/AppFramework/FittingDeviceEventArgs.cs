// Stand-in for the framework's event data of a fitting device event (e.g. low battery).
using System;

namespace ZalleRo.AppFramework
{
	public class FittingDeviceEventArgs : EventArgs
	{
		public FittingDeviceEventArgs(FittingDevice fittingDevice)
		{
			FittingDevice = fittingDevice;
		}

		public FittingDevice FittingDevice { get; private set; }
	}
}
