// Stand-in for the facade's context node: the environment and the callbacks to the office system.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IContextNode
	{
		IEnvironment GetEnvironment();
		NoahButtonRequestDelegate NoahButtonRequest { get; set; }
		NoahInfoRequestDelegate NoahInfoRequest { get; set; }
		NoahModuleInfoRequestDelegate OnNoahModuleInfoRequest { get; set; }
		NoahStateChangingDelegate OnNoahStateChanging { get; set; }
		NoahIdleDelegate OnNoahIdle { get; set; }
		FirstGuiUpdateDelegate OnFirstGuiUpdate { get; set; }
	}
}
