// Stand-in for the platform's workflow task groups (what the GUI is about to do with the instruments).
namespace ZalleRo.AppPlatform.Facade
{
	public enum TaskGroupDefinition
	{
		None,
		Fitting,
		FollowUpFitting,
		InSituAudiometry,
		Insitu = InSituAudiometry,
		Insight,
		MYSELF,
		NoWizard,
		StopFENTANIX,
		TalkToClient,
		DataLoggingReadOperations
	}
}
