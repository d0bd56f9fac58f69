// Stand-in for the platform's shortcuts to the current fittings.
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public static partial class FittingUtils
	{
		public static IFittingNode CurrentFitting
		{
			get { return GetCurrentFitting(Side.Both); }
		}

		public static IFittingNode GetCurrentFitting(Side side)
		{
			ICurrentPatient patient = CurrentPatient;
			return patient == null ? null : patient.GetCurrentFitting(side);
		}

		/// <summary>True when every fitted ear has a wireless instrument (one that offers the wireless mode).</summary>
		public static bool IsWirelessAvailableForAllFittedSides()
		{
			bool any = false;
			foreach (Side side in new[] { Side.Left, Side.Right }) {
				IFittingNode fitting = GetCurrentFitting(side);
				if (fitting == null)
					continue;
				if (!fitting.IsFeatureAvailable(typeof(IWirelessB)))
					return false;
				any = true;
			}
			return any;
		}
	}
}
