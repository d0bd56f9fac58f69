// Stand-in for the framework's miscellaneous constants.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public static class MiscConstants
	{
		/// <summary>Program ID under which data logging reports the time spent in automatic (AutoPilot) programs.</summary>
		public const ushort DATALOGGING_AUTOPILOT_INDICATOR = 0xFFFF;
	}
}
