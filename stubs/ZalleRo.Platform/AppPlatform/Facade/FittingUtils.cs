// Stand-in for the platform's shortcuts to the facade's current client and fitting.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public static partial class FittingUtils
	{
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

		public static ICurrentPatient CurrentPatient
		{
			get { return PatientNode.GetCurrentPatient(); }
		}
	}
}
