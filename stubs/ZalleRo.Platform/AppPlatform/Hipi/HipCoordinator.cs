// Stand-in for the platform's coordinator of the instrument interface: sides are assigned when instruments are
// taken into a fitting and released on deassignment; a low battery of the fitting device is announced.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HipCoordinator : IHipCoordinator
	{
		private readonly bool[] _assigned = new bool[2];

		public event EventHandler FittingDeviceBatteryLow;

		public bool IsSideAssigned(Side side)
		{
			if (side == Side.Both)
				return _assigned[0] && _assigned[1];
			return (side == Side.Left || side == Side.Right) && _assigned[(int)side];
		}

		public void AssignSide(Side side)
		{
			Set(side, true);
		}

		public void DeassignSide(Side side)
		{
			Set(side, false);
		}

		private void Set(Side side, bool assigned)
		{
			if (side == Side.Both || side == Side.Left)
				_assigned[0] = assigned;
			if (side == Side.Both || side == Side.Right)
				_assigned[1] = assigned;
		}

		/// <summary>Reports the battery level of the fitting device; a very low or empty battery raises the warning.</summary>
		public void ReportBatteryLevel(BatteryLevel level)
		{
			if ((level == BatteryLevel.Empty || level == BatteryLevel.VeryLow) && FittingDeviceBatteryLow != null)
				FittingDeviceBatteryLow(this, EventArgs.Empty);
		}
	}
}
