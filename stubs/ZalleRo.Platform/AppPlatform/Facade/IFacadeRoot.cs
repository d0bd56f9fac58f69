// Stand-in for the root of the platform's business facade: it hands out the nodes.
// Client side here; the instrument side adds its nodes in its own part.
namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IFacadeRoot : IExceptionProcessing
	{
		IContextNode GetContextNode();
		IPatientNode GetPatientNode();
		IHistoryNode GetHistoryNode();
		ISelectionNode GetSelectionNode();
		IPreferencesNode GetPreferencesNode();
	}
}
