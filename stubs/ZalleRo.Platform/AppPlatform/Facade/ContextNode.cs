// Stand-in for the facade's context node. Standalone, the office-system callbacks stay unset.
namespace ZalleRo.AppPlatform.Facade
{
	public partial class ContextNode : IContextNode
	{
		private readonly FacadeEnvironment _environment = new FacadeEnvironment();

		public IEnvironment GetEnvironment()
		{
			return _environment;
		}

		public NoahButtonRequestDelegate NoahButtonRequest { get; set; }
		public NoahInfoRequestDelegate NoahInfoRequest { get; set; }
		public NoahModuleInfoRequestDelegate OnNoahModuleInfoRequest { get; set; }
		public NoahStateChangingDelegate OnNoahStateChanging { get; set; }
		public NoahIdleDelegate OnNoahIdle { get; set; }
		public FirstGuiUpdateDelegate OnFirstGuiUpdate { get; set; }
	}
}
