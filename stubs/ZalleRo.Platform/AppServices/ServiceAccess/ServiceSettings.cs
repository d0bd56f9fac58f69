// Stand-in for the service access settings: every service is served from folders on this machine.
using System;
using System.Configuration;
using System.IO;

namespace ZalleRo.AppServices.ServiceAccess
{
	/// <summary>
	/// The setting "ZalleRo.ServiceFolder" (appSettings or environment variable) names the folder,
	/// below the user's temporary directory unless rooted, that stands for the servers:
	/// uploads go to its Upload sub folder, mails to its Mail sub folder.
	/// The setting "ZalleRo.WebServer" is the address of the web sites (default: this machine).
	/// </summary>
	internal static class ServiceSettings
	{
		public const string FolderSettingName = "ZalleRo.ServiceFolder";
		public const string WebServerSettingName = "ZalleRo.WebServer";
		private const string _defaultFolder = "ZalleRo.Services";

		public static string RootFolder
		{
			get { return Folder(FolderSettingName, _defaultFolder); }
		}

		/// <summary>The folder that a setting (environment variable, else appSettings, else the default name) names,
		/// below the user's temporary directory unless rooted.</summary>
		public static string Folder(string settingName, string defaultName)
		{
			string name = Environment.GetEnvironmentVariable(settingName);
			if (string.IsNullOrEmpty(name))
				name = ConfigurationManager.AppSettings[settingName];
			if (string.IsNullOrEmpty(name))
				name = defaultName;
			return Path.IsPathRooted(name) ? name : Path.Combine(Path.GetTempPath(), name);
		}

		public static string WebServer
		{
			get
			{
				string url = Environment.GetEnvironmentVariable(WebServerSettingName);
				if (string.IsNullOrEmpty(url))
					url = ConfigurationManager.AppSettings[WebServerSettingName];
				if (string.IsNullOrEmpty(url))
					url = "http://localhost/";
				return url.EndsWith("/") ? url : url + "/";
			}
		}

		public static string Folder(string service)
		{
			string dir = Path.Combine(RootFolder, service);
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}
