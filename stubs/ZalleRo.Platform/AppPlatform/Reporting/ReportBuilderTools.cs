// Stand-in for the report builders' helpers: the patient and fitting a report is about.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppPlatform.Reporting
{
	public static class ReportBuilderTools
	{
		public static ICurrentPatient CurrentPatient => FittingUtils.CurrentPatient;

		/// <summary>True while the patient is fitted in one of the junior fitting modes.</summary>
		public static bool IsJunior
		{
			get
			{
				FittingMode mode = FittingUtils.CurrentFittingMode;
				return mode != null && mode.IsJunior;
			}
		}

		/// <summary>The fitting the report is about: the current fitting of both sides.</summary>
		public static IFittingNode GetFitting() => FittingUtils.CurrentFitting;

		/// <summary>True when the patient has an FM transmitter or an FM receiver.</summary>
		public static bool HasFMAccessories()
		{
			ICurrentPatient patient = CurrentPatient;
			IPatientAccessories accessories = patient?.GetAccessories();
			if (accessories == null)
				return false;
			return (accessories.FMTransmitter != null && accessories.FMTransmitter.Length > 0)
				|| accessories.FMReceiverLeft != null || accessories.FMReceiverRight != null;
		}
	}
}
