// Stand-in for the platform's exception of a configuration file that cannot be read or written.
using System;

namespace ZalleRo.AppFramework
{
	public class ConfigurationException : ChinookBaseException
	{
		public ConfigurationException(string fileName, Exception innerException)
			: base("Msg.ConfigurationException", innerException)
		{
			FileName = fileName;
		}

		public string FileName { get; private set; }
	}
}
