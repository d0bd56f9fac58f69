// Stand-in for the platform's error in a configuration (settings) file that cannot be read or written.
using System;

namespace ZalleRo.AppFramework
{
	public class ConfigurationException : ChinookBaseException
	{
		/// <summary>The message names the file.</summary>
		public ConfigurationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
