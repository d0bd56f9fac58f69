// Stand-in for the platform's external modules of a fitting (the FM module).
namespace ZalleRo.AppPlatform.Facade
{
	public interface IExtModuleNode
	{
		bool IsFMModuleInstalled();
		void OpenFMModule();
	}
}
