// Stand-in for the platform's application configuration: named values in the settings store,
// written to a plain "name=value" file by Save (all of them, also those modified in the settings directly) and read back at start.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppFramework.Utils
{
	public static class ChinookConfig
	{
		public const string isaPulsed = "Pulsed";
		public const string isaContinuous = "Continuous";
		public const string isaIncreaseLevel = "IncreaseLevel";
		public const string isaDecreaseLevel = "DecreaseLevel";

		static ChinookConfig()
		{
			try
			{
				if (File.Exists(FileName))
				{
					foreach (string line in File.ReadAllLines(FileName))
					{
						int eq = line.IndexOf('=');
						if (eq > 0)
							SetValue(line.Substring(0, eq), line.Substring(eq + 1));
					}
				}
			}
			catch (IOException)
			{
			}
		}

		/// <summary>The configuration file in the user's application data folder.</summary>
		public static string FileName
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalleRo", "Chinook.cfg"); }
		}

		private static IConfigurationCollection Settings
		{
			get { return ComponentManager.TheManager.ChinookSettings; }
		}

		public static string GetValue(string name, string defaultValue)
		{
			return Settings.GetStringSettingValue(name, defaultValue);
		}

		public static void SetValue(string name, object value)
		{
			Settings.ModifySetting(name, Convert.ToString(value, CultureInfo.InvariantCulture));
		}

		public static void Save()
		{
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(FileName));
				File.WriteAllLines(FileName, Settings.Settings.Keys.Cast<string>().Select(n => n + "=" + GetValue(n, string.Empty)).ToArray());
			}
			catch (IOException e)
			{
				throw new ConfigurationException("Configuration file cannot be written: " + FileName, e);
			}
			catch (UnauthorizedAccessException e)
			{
				throw new ConfigurationException("Configuration file cannot be written: " + FileName, e);
			}
		}

		private static bool GetBool(string name, bool defaultValue)
		{
			bool value;
			return bool.TryParse(GetValue(name, defaultValue.ToString()), out value) ? value : defaultValue;
		}

		private static int GetInt(string name, int defaultValue)
		{
			int value;
			return int.TryParse(GetValue(name, defaultValue.ToString(CultureInfo.InvariantCulture)), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		private static int[] ParseFrequencies(string list)
		{
			return list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(f => int.Parse(f.Trim(), CultureInfo.InvariantCulture)).ToArray();
		}

		private static double[] ParseLevels(string list)
		{
			return list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(f => double.Parse(f, CultureInfo.InvariantCulture)).ToArray();
		}

		private static string JoinLevels(double[] levels)
		{
			return string.Join(",", levels.Select(l => l.ToString("R", CultureInfo.InvariantCulture)).ToArray());
		}

		#region installation and distribution

		public static string Country
		{
			get { return GetValue(ChinookConfigurationConst.ChinookCountry, string.Empty); }
		}

		private static string Distributor
		{
			get { return GetValue("Distributor", "Standard"); }
		}

		private static string InstallationType
		{
			get { return GetValue("InstallationType", "Production"); }
		}

		public static bool IsStandardDistributor() { return Distributor == "Standard"; }
		public static bool IsArgosy() { return Distributor == "Argosy"; }
		public static bool IsKIND() { return Distributor == "KIND"; }
		public static bool IsRalrinex() { return Distributor == "Ralrinex"; }
		public static bool IsRalviza() { return Distributor == "Ralviza"; }
		public static bool IsNHS() { return Distributor == "NHS"; }
		public static bool IsProGoVersion() { return Distributor == "ProGo"; }
		public static bool IsQuebec() { return string.Equals(Country, "Quebec", StringComparison.OrdinalIgnoreCase); }

		public static bool IsProductionInstallation() { return InstallationType == "Production"; }
		public static bool IsInternalInstallation() { return InstallationType == "Internal"; }
		public static bool IsDevelopmentVersion() { return InstallationType == "Development"; }
		public static bool IsLabVersion() { return InstallationType == "Lab"; }
		public static bool IsHomologationVersion() { return InstallationType == "Homologation"; }

		/// <summary>Wireless fitting is allowed unless the configuration switches it off, in general or for the family.</summary>
		public static bool IsWirelessFunctionalityAllowed(string productId, FamilyInfo family)
		{
			return GetBool("WirelessFunctionalityAllowed", true) && GetBool("WirelessFunctionalityAllowed." + family, true);
		}

		public static CountryData[] AllCountries
		{
			get
			{
				return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
					.Select(c => new RegionInfo(c.Name))
					.GroupBy(r => r.TwoLetterISORegionName).Select(g => g.First())
					.OrderBy(r => r.EnglishName)
					.Select(r => new CountryData(r.EnglishName, r.TwoLetterISORegionName)).ToArray();
			}
		}

		#endregion

		#region application

		public static int KeepAppActive
		{
			get { return GetInt("KeepAppActive", 0); }
			set { SetValue("KeepAppActive", value); }
		}

		public static string[] CommunicationAvailableLinks
		{
			get { return GetValue("CommunicationAvailableLinks", string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries); }
			set { SetValue("CommunicationAvailableLinks", string.Join(";", value ?? new string[0])); }
		}

		public static bool DataLoggingManagerAlertsEnabled
		{
			get { return GetBool("DataLoggingManagerAlertsEnabled", true); }
			set { SetValue("DataLoggingManagerAlertsEnabled", value); }
		}

		public static bool EnableOnlineActivation
		{
			get { return GetBool("EnableOnlineActivation", false); }
			set { SetValue("EnableOnlineActivation", value); }
		}

		public static bool EnableProtectedFitting
		{
			get { return GetBool("EnableProtectedFitting", false); }
			set { SetValue("EnableProtectedFitting", value); }
		}

		public static string ProtectedFittingPassword
		{
			get { return GetValue("ProtectedFittingPassword", string.Empty); }
			set { SetValue("ProtectedFittingPassword", value); }
		}

		public static bool EnableVerboseTraceLevelOnHID
		{
			get { return GetBool("EnableVerboseTraceLevelOnHID", false); }
			set { SetValue("EnableVerboseTraceLevelOnHID", value); }
		}

		/// <summary>Normal-to-equivalent hearing level corrections: the default one at the frequencies of the
		/// system setup's page; the custom one null until one is set (kept as "frequencies;levels").</summary>
		public static FrequencyResponse DefaultNhl2EhlCorrection { get; set; } = new FrequencyResponse(
			new double[] { 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000 },
			new double[] { -20, -15, -15, -10, -10, -5, -5, -5, -5 });
		public static FrequencyResponse CustomNhl2EhlCorrection
		{
			get
			{
				string[] lists = GetValue("CustomNhl2EhlCorrection", string.Empty).Split(';');
				return lists.Length == 2 ? new FrequencyResponse(ParseLevels(lists[0]), ParseLevels(lists[1])) : null;
			}
			set { SetValue("CustomNhl2EhlCorrection", value == null ? string.Empty : JoinLevels(value.Key) + ";" + JoinLevels(value.Value)); }
		}

		#endregion

		#region in-situ audiometry

		public static bool InsituAudiometryIsAutomaticMode
		{
			get { return GetBool("InsituAudiometryIsAutomaticMode", false); }
			set { SetValue("InsituAudiometryIsAutomaticMode", value); }
		}

		public static string InsituAudiometrySignalHTL
		{
			get { return GetValue("InsituAudiometrySignalHTL", isaPulsed); }
			set { SetValue("InsituAudiometrySignalHTL", value); }
		}

		public static string InsituAudiometrySignalUCL
		{
			get { return GetValue("InsituAudiometrySignalUCL", isaPulsed); }
			set { SetValue("InsituAudiometrySignalUCL", value); }
		}

		public static string InsituAudiometryStepSize
		{
			get { return GetValue("InsituAudiometryStepSize", "5"); }
			set { SetValue("InsituAudiometryStepSize", value); }
		}

		public static string InsituAudiometryUpArrowKey
		{
			get { return GetValue("InsituAudiometryUpArrowKey", isaIncreaseLevel); }
			set { SetValue("InsituAudiometryUpArrowKey", value); }
		}

		public static string InsituAudiometryMandatoryHTLFrequencies
		{
			get { return GetValue("InsituAudiometryMandatoryHTLFrequencies", "500,1000,2000,4000"); }
			set { SetValue("InsituAudiometryMandatoryHTLFrequencies", value); }
		}

		public static string InsituAudiometryMandatoryUCLFrequencies
		{
			get { return GetValue("InsituAudiometryMandatoryUCLFrequencies", "500,1000,2000,4000"); }
			set { SetValue("InsituAudiometryMandatoryUCLFrequencies", value); }
		}

		public static string InsituAudiometryAdditionalHTLFrequencies
		{
			get { return GetValue("InsituAudiometryAdditionalHTLFrequencies", string.Empty); }
			set { SetValue("InsituAudiometryAdditionalHTLFrequencies", value); }
		}

		public static bool InsituAudiometryAdditionalFrequency(string frequency)
		{
			return InsituAudiometryAdditionalHTLFrequencies.Split(',').Contains(frequency);
		}

		public static int[] GetInsituAudiometryMandatoryHTLFrequencies()
		{
			return ParseFrequencies(InsituAudiometryMandatoryHTLFrequencies);
		}

		public static double[] GetInsituAudiometryMandatoryHTLFrequenciesAsDouble()
		{
			return GetInsituAudiometryMandatoryHTLFrequencies().Select(f => (double)f).ToArray();
		}

		public static int[] GetInsituAudiometryMandatoryUCLFrequencies()
		{
			return ParseFrequencies(InsituAudiometryMandatoryUCLFrequencies);
		}

		#endregion
	}
}
