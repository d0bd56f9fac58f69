// Stand-in for the host's product information: read from the attributes of the application's entry assembly.
using System;
using System.Reflection;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp
{
	public static class ProductInfo
	{
		private static Assembly Product => Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

		/// <summary>Short product key used to tag exported data (the assembly's name).</summary>
		public static string ProductPrefix => Product.GetName().Name;

		public static bool IsBetaVersion
		{
			get
			{
				string info = Attribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? string.Empty;
				return info.IndexOf("beta", StringComparison.OrdinalIgnoreCase) >= 0;
			}
		}

		public static string OperatingSystem => Environment.OSVersion.VersionString;

		public static WindowsMainVersion WindowsMainVersion
		{
			get
			{
				OperatingSystem os = Environment.OSVersion;
				if (os.Platform != PlatformID.Win32NT)
					return WindowsMainVersion.Unknown;
				Version v = os.Version;
				if (v.Major == 3)
					return WindowsMainVersion.NT351;
				if (v.Major == 4)
					return WindowsMainVersion.NT4;
				if (v.Major == 5)
					return v.Minor == 0 ? WindowsMainVersion.Win2k : WindowsMainVersion.XP;
				if (v.Major == 6)
					return v.Minor == 0 ? WindowsMainVersion.Vista : (v.Minor == 1 ? WindowsMainVersion.Win7 : WindowsMainVersion.Win8);
				return v.Major >= 10 ? WindowsMainVersion.Win10 : WindowsMainVersion.Unknown;
			}
		}

		public static string GetProduct() => Attribute<AssemblyProductAttribute>()?.Product ?? Product.GetName().Name;

		public static string GetProductVersion() => Product.GetName().Version.ToString();

		public static string GetShortVersion()
		{
			Version v = Product.GetName().Version;
			return v.Major + "." + v.Minor;
		}

		public static string GetCopyright() => Attribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;

		public static string GetCompany() => Attribute<AssemblyCompanyAttribute>()?.Company ?? string.Empty;

		private static T Attribute<T>() where T : Attribute
		{
			return (T)System.Attribute.GetCustomAttribute(Product, typeof(T));
		}
	}
}
