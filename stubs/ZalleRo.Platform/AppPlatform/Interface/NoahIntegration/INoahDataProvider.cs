// Stand-in for the Noah 3 data provider component's interface (present only when running under Noah 3).
namespace ZalleRo.AppPlatform.Interface.NoahIntegration
{
	public interface INoahDataProvider
	{
		/// <summary>Asks Noah to close this module; the code is passed on to Noah.</summary>
		void CloseNoahModule(int exitCode);
	}
}
