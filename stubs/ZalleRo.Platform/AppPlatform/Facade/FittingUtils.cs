// Stand-in for the platform's shortcuts to the facade's current client and fitting.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public static partial class FittingUtils
	{
		/// <summary>The text shown where no hearing instrument is selected.</summary>
		public const string HiNone = "-";

		public static IFacadeRoot FacadeRoot
		{
			get
			{
				return (IFacadeRoot)ComponentManager.TheManager.GetComponent("Facade", "Facade", null, true)
					.GetInterface("ZalleRo.AppPlatform.Facade.IFacadeRoot");
			}
		}

		public static IPatientNode PatientNode
		{
			get { return FacadeRoot.GetPatientNode(); }
		}

		public static IHiSelectionNode HiSelectionNode
		{
			get { return FacadeRoot.GetSelectionNode().GetHiSelection(); }
		}

		public static FittingMode CurrentFittingMode
		{
			get { return FacadeRoot.GetPreferencesNode().ActiveFittingMode; }
		}

		public static ICurrentPatient CurrentPatient
		{
			get { return PatientNode.GetCurrentPatient(); }
		}
	}
}
