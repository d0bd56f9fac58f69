// Stand-in for the platform's helpers of the report builders: the client and fitting a report is made of.
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppPlatform.Reporting
{
	public static class ReportBuilderTools
	{
		/// <summary>The client the report is made for.</summary>
		public static ICurrentPatient CurrentPatient
		{
			get { return FittingUtils.CurrentPatient; }
		}

		/// <summary>The fitting the report is made of.</summary>
		public static IFittingNode GetFitting()
		{
			return FittingUtils.CurrentFitting;
		}

		/// <summary>True when the client is a child or a teen (the junior reports apply).</summary>
		public static bool IsJunior
		{
			get
			{
				ICurrentPatient patient = CurrentPatient;
				if (patient == null)
				{
					return false;
				}
				ClientType type = patient.ClientType;
				return type == ClientType.Child || type == ClientType.Teen || type == ClientType.Baby;
			}
		}

		/// <summary>True when the client has an FM transmitter or an FM receiver on either ear.</summary>
		public static bool HasFMAccessories()
		{
			ICurrentPatient patient = CurrentPatient;
			IPatientAccessories accessories = patient == null ? null : patient.GetAccessories();
			if (accessories == null)
			{
				return false;
			}
			return (accessories.FMTransmitter != null && accessories.FMTransmitter.Length > 0)
				|| accessories.FMReceiverLeft != null
				|| accessories.FMReceiverRight != null;
		}
	}
}
