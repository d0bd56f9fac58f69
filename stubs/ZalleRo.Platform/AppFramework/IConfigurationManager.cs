// Stand-in for the platform's manager of named settings collections (e.g. the SMTP settings).
namespace ZalleRo.AppFramework
{
	public interface IConfigurationManager
	{
		bool ConfigurationExists(string name);
		void CreateConfiguration(string name);
		IConfigurationCollection GetConfiguration(string name);
		/// <summary>Stores the collection; overwrite replaces a stored one.</summary>
		void Save(IConfigurationCollection configuration, bool overwrite);
	}
}
