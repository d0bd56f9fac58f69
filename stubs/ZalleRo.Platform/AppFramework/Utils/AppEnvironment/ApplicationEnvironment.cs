// Stand-in for the platform's application folders and product name; everything lives below the user's
// application data folder, except the base directory (where the application runs from) and the installed
// configuration below it (Config). The base directory is the folder of the platform's assembly, with a separator at
// its end: the application's folder, also where a test host runs the module from its output folder.
using System;
using System.IO;

namespace ZalleRo.AppFramework.Utils.AppEnvironment
{
	public class ApplicationEnvironment
	{
		private static readonly ApplicationEnvironment _instance = new ApplicationEnvironment();

		public static ApplicationEnvironment Instance
		{
			get { return _instance; }
		}

		public string ProductName
		{
			get { return "Fentanix"; }
		}

		public string BaseDirectory
		{
			get { return Path.GetDirectoryName(typeof(ApplicationEnvironment).Assembly.Location) + Path.DirectorySeparatorChar; }
		}

		public string ApplicationCompanyRootDirectory
		{
			get { return Folder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalleRo")); }
		}

		private string ProductDirectory
		{
			get { return Folder(Path.Combine(ApplicationCompanyRootDirectory, ProductName)); }
		}

		public string ConfigDirectory
		{
			get { return Folder(Path.Combine(BaseDirectory, "Config")); }
		}

		public string CustomizableConfigDirectory
		{
			get { return Folder(Path.Combine(ProductDirectory, "CustomConfig")); }
		}

		public string CustomizableResourceDirectory
		{
			get { return Folder(Path.Combine(ProductDirectory, "CustomResources")); }
		}

		public string LogDirectory
		{
			get { return Folder(Path.Combine(ProductDirectory, "Log")); }
		}

		private static string Folder(string path)
		{
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
