// Stand-in for the platform's error when the fitting device firmware does not match.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class FittingDeviceVersionMismatchException : ChinookBaseException
	{
		public enum MismatchReason
		{
			Unknown,
			FWVersionTooOld,
			FWVersionTooNew,
		}

		public FittingDeviceVersionMismatchException(FittingDevice device, string currentVersion, string expectedVersion, MismatchReason reason)
			: base("Msg.WrongFittingDeviceFWVersion")
		{
			FittingDevice = device;
			CurrentVersion = currentVersion;
			ExpectedVersion = expectedVersion;
			MismatchReasonProp = reason;
		}

		public FittingDevice FittingDevice { get; private set; }
		public string CurrentVersion { get; private set; }
		public string ExpectedVersion { get; private set; }
		public MismatchReason MismatchReasonProp { get; private set; }
	}
}
