// Stand-in for a stored settings collection of the platform's configuration manager: key=value lines in a file.
using System;
using System.Collections.Generic;
using System.IO;

namespace ZalleRo.AppFramework
{
	internal sealed class FileConfigurationCollection : ConfigurationCollection
	{
		public FileConfigurationCollection(string path)
		{
			Path = path;
			if (File.Exists(path))
			{
				try
				{
					foreach (string line in File.ReadAllLines(path))
					{
						int idx = line.IndexOf('=');
						if (idx > 0)
							_values[line.Substring(0, idx)] = line.Substring(idx + 1);
					}
				}
				catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
				{
					throw new ConfigurationException("Configuration file cannot be read: " + path, ex);
				}
			}
		}

		public string Path { get; }

		public void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in _values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(Path, lines.ToArray());
		}
	}
}
