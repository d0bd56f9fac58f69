// Stand-in for the platform's coordinator of the instrument interface: which sides are assigned to instruments,
// and warnings of the fitting device.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IHipCoordinator
	{
		event EventHandler FittingDeviceBatteryLow;
		bool IsSideAssigned(Side side);
		void AssignSide(Side side);
		void DeassignSide(Side side);
	}
}
