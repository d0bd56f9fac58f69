// Stand-in for the platform's manager of named settings collections: one file per collection
// below the user's application data.
using System;
using System.Collections.Generic;
using System.IO;

namespace ZalleRo.AppFramework
{
	public class ConfigurationManager : IConfigurationManager
	{
		private static readonly ConfigurationManager _instance = new ConfigurationManager(
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZalleRo", "Configurations"));

		private readonly string _folder;
		private readonly Dictionary<string, FileConfigurationCollection> _loaded = new Dictionary<string, FileConfigurationCollection>(StringComparer.OrdinalIgnoreCase);

		private ConfigurationManager(string folder)
		{
			_folder = folder;
		}

		public static ConfigurationManager Instance => _instance;

		public bool ConfigurationExists(string name)
		{
			lock (_loaded)
				return _loaded.ContainsKey(name) || File.Exists(PathOf(name));
		}

		public void CreateConfiguration(string name)
		{
			lock (_loaded)
			{
				if (!ConfigurationExists(name))
					_loaded[name] = new FileConfigurationCollection(PathOf(name));
			}
		}

		/// <summary>The collection of that name ("Chinook": the application's settings); an unknown one starts empty and is stored by Save.</summary>
		public IConfigurationCollection GetConfiguration(string name)
		{
			return GetConfiguration(name, true);
		}

		/// <summary>As GetConfiguration(name); without create, an unknown collection gives null.</summary>
		public IConfigurationCollection GetConfiguration(string name, bool create)
		{
			if (string.Equals(name, "Chinook", StringComparison.OrdinalIgnoreCase))
				return ComponentManager.TheManager.ChinookSettings;
			lock (_loaded)
			{
				FileConfigurationCollection collection;
				if (!_loaded.TryGetValue(name, out collection) && (create || File.Exists(PathOf(name))))
				{
					collection = new FileConfigurationCollection(PathOf(name));
					_loaded[name] = collection;
				}
				return collection;
			}
		}

		public void Save(IConfigurationCollection configuration, bool overwrite)
		{
			FileConfigurationCollection collection = configuration as FileConfigurationCollection;
			if (collection == null)
				return; // the application's settings are stored by the component manager
			if (overwrite || !File.Exists(collection.Path))
			{
				Directory.CreateDirectory(_folder);
				collection.Save();
			}
		}

		private string PathOf(string name) => Path.Combine(_folder, name + ".config");
	}
}
