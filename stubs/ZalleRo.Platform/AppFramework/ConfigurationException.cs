// Stand-in for the platform's error in a configuration (settings) file.
using System;

namespace ZalleRo.AppFramework
{
	public class ConfigurationException : Exception
	{
		public ConfigurationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
