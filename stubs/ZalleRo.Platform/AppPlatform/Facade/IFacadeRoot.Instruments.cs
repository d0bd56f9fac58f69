// Stand-in for the instrument side of the platform's facade root.
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IFacadeRoot
	{
		IHiNode GetHiNode();
		IHiDriverNode GetHiDriverNode();
		IAccessoryManagerNode GetAccessoryManagerNode();
		INonFittingToolsNode GetNonFittingNode();
		void ResolveCurrentHiProgramInconsistency();
		string GetErrorStateString(ErrorState errorState, object[] args);
		AcPAccessoryLinkId GetCurrentUsedWFD(out AccTypeVersion typeVersion);
	}
}
