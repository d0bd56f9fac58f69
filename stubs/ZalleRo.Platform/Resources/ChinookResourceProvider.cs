// Stand-in for the platform's application string resources. There is no string table: a lookup answers its key.
using System;

namespace ZalleRo.Resources
{
	public class ChinookResourceProvider
	{
		private static readonly ChinookResourceProvider _instance = new ChinookResourceProvider();

		protected ChinookResourceProvider()
		{
		}

		public static ChinookResourceProvider Instance
		{
			get { return _instance; }
		}

		public string GetString(string key)
		{
			return key;
		}

		/// <summary>The message about a broken configuration file: the key followed by the exception's message.</summary>
		public string GetConfigFileExceptionMessage(Exception exception, bool detailed)
		{
			string message = "Msg.ConfigurationException";
			if (exception != null)
				message += ": " + (detailed ? exception.ToString() : exception.Message);
			return message;
		}
	}
}
