// Stand-in for the platform's status of the wireless fitting device: battery and link quality to each instrument.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class WFDStatusEventArgs : EventArgs
	{
		public WFDStatusEventArgs(BatteryLevel batteryLevelWFD, int connectionQualityLeft, int connectionQualityRight)
		{
			BatteryLevelWFD = batteryLevelWFD;
			ConnectionQualityLeft = connectionQualityLeft;
			ConnectionQualityRight = connectionQualityRight;
		}

		public BatteryLevel BatteryLevelWFD { get; private set; }
		/// <summary>Link quality to the left instrument, 0 (none) to 100.</summary>
		public int ConnectionQualityLeft { get; private set; }
		public int ConnectionQualityRight { get; private set; }
	}
}
