// Stand-in for the platform's answer of the GUI to a vent change request of the workflow.
namespace ZalleRo.AppPlatform.Workflow
{
	public enum VentChangedInfo
	{
		NoChange,
		ChangeToFronVent
	}
}
