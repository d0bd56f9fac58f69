/*
 * Keeps the module's settings as a string dictionary that is loaded lazily from an XML file on
 * first access and written back in full after every change. All reads and writes take a single
 * lock. The same thread may re-enter that lock, so SetValue can call Save while holding it. Each
 * typed property stores its value as an invariant-culture string under a fixed key, and returns
 * its own default when the key is missing or doesn't parse. The two properties with change events
 * raise them only when the value actually changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppPlatform.Gui;
using static ZalleRo.AppPlatform.Gui.AudiogramControl;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// The module's settings: key/value pairs kept in GuiConfig.xml under the user's application-data
	/// folder. Every SetValue writes the file, so a value set is read back on the next start.
	/// </summary>
	public static class GuiConfig
	{
		#region Types

		public enum StartupModes
		{
			Standard,
			Wizard
		}

		public enum HISelectionDisplayUnits
		{
			Coupler,
			RealEar
		}

		#endregion

		#region Fields

		/// <summary>
		/// Guards _values and the file. A C# lock is reentrant, so the nested locks in Values,
		/// Write and Save, taken while SetValue already holds this one, don't deadlock.
		/// </summary>
		private static readonly object _lock = new object();
		/// <summary>
		/// Null until first access or InitializeIpfgPreferences; after that it holds every key read
		/// from the file or set in this session.
		/// </summary>
		private static Dictionary<string, string> _values;
		/// <summary>
		/// Keys of the "don't show again" answers that ClearDontShowMessageFlags removes.
		/// </summary>
		private static readonly string[] _dontShowKeys = new string[] {
			"DontShowMPOChangedMessage", "DontShowAgain.RuntimeCheck", "DontShowAgain.FittingFormulaDefaultsQuestion", "AskForScreenResolutionChange" };

		#endregion

		#region Events

		public static event EventHandler FittingEnableDetailedLevelChanged;
		public static event EventHandler FittingShowAbsoluteValuesChanged;

		#endregion

		#region Storage

		public static string FolderPath
		{
			// The current user's roaming application-data folder plus two subfolders.
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.Combine("ZalleRo", "Fentanix")); }
		}

		public static string FilePath
		{
			get { return Path.Combine(FolderPath, "GuiConfig.xml"); }
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				lock (_lock)
				{
					// Loaded at most once, so edits made to the file during a session are not seen
					// unless InitializeIpfgPreferences reloads it.
					if (_values == null)
						_values = Load();
					return _values;
				}
			}
		}

		private static Dictionary<string, string> Load()
		{
			Dictionary<string, string> values = new Dictionary<string, string>();
			// A missing file gives an empty dictionary, so every property returns its default.
			if (!File.Exists(FilePath))
				return values;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(FilePath);
				// Reads each setting element directly under the root. A repeated key keeps the
				// last value, and a missing attribute reads as an empty string.
				foreach (XmlElement setting in doc.DocumentElement.SelectNodes("setting"))
					values[setting.GetAttribute("key")] = setting.GetAttribute("value");
			}
			catch (XmlException)
			{
				// an unreadable file counts as empty; the next Save writes a new one
			}
			// Only malformed XML is swallowed here; an I/O error while reading reaches the caller
			// of Values.
			return values;
		}

		/// <summary>
		/// Writes all values to the settings file. A file that can't be written is traced; the
		/// values stay in memory for this session.
		/// </summary>
		public static void Save()
		{
			try
			{
				Write();
			}
			catch (Exception e)
			{
				// Any other exception type is rethrown unchanged; only I/O and access errors are
				// traced.
				if (!(e is IOException || e is UnauthorizedAccessException))
					throw;
				System.Diagnostics.Trace.WriteLine("GuiConfig: " + FilePath + " not written: " + e.Message);
			}
		}

		private static void Write()
		{
			lock (_lock)
			{
				// Creates the folder when it is missing, so the first save works on a new user
				// profile.
				Directory.CreateDirectory(FolderPath);
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("GuiConfig");
				doc.AppendChild(root);
				// The whole dictionary is written every time, so the file is always a full copy of
				// the settings.
				foreach (KeyValuePair<string, string> pair in Values)
				{
					XmlElement setting = doc.CreateElement("setting");
					setting.SetAttribute("key", pair.Key);
					setting.SetAttribute("value", pair.Value);
					root.AppendChild(setting);
				}
				doc.Save(FilePath);
			}
		}

		/// <summary>Loads the stored settings and writes the file back, so that it exists from the first start on.</summary>
		public static void InitializeIpfgPreferences()
		{
			lock (_lock)
			{
				// Replaces any values already in memory with the file's content.
				_values = Load();
				Save();
			}
		}

		#endregion

		#region Generic access

		public static string GetValue(string key, string defaultValue)
		{
			string value;
			lock (_lock)
				return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static bool GetBoolValue(string key, bool defaultValue)
		{
			bool value;
			// A missing key passes null, which TryParse rejects, so the default comes back.
			// Parsing ignores case, so stored "True" and "true" both read as true.
			return bool.TryParse(GetValue(key, null), out value) ? value : defaultValue;
		}

		/// <summary>Reads a flag that the module never writes (it is set by hand in the settings file).</summary>
		public static bool GetBoolValueReadOnly(string key, bool defaultValue)
		{
			return GetBoolValue(key, defaultValue);
		}

		public static int GetIntValue(string key, int defaultValue)
		{
			int value;
			// Invariant culture matches how SetValue writes numbers, so a stored "100" reads back
			// as 100 on any locale.
			return int.TryParse(GetValue(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void SetValue(string key, object value)
		{
			lock (_lock)
			{
				// Convert.ToString with the invariant culture turns true into "True" and an enum
				// into its member name, for example HISelectionDisplayUnits.RealEar into
				// "RealEar". The file is then rewritten at once.
				Values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
				Save();
			}
		}

		private static T GetEnumValue<T>(string key, T defaultValue) where T : struct
		{
			T value;
			// The lookup is by member name. Enum.TryParse also accepts a numeric string, even one
			// that matches no named member.
			return Enum.TryParse(GetValue(key, null), out value) ? value : defaultValue;
		}

		/// <summary>Forgets every "don't show this message again" answer.</summary>
		public static void ClearDontShowMessageFlags()
		{
			lock (_lock)
			{
				foreach (string key in _dontShowKeys)
					Values.Remove(key);
				// The removed keys now fall back to the defaults of their getters.
				Save();
			}
		}

		#endregion

		#region Fitting logging

		public static bool LogAllFittingActions
		{
			get { return GetBoolValue("FittingLogging.LogAllFittingActions", false); }
			set { SetValue("FittingLogging.LogAllFittingActions", value); }
		}

		public static bool LogFittingActions
		{
			get { return GetBoolValue("FittingLogging.LogFittingActions", false); }
			set { SetValue("FittingLogging.LogFittingActions", value); }
		}

		public static bool LogFittingStatus
		{
			get { return GetBoolValue("FittingLogging.LogFittingStatus", false); }
			set { SetValue("FittingLogging.LogFittingStatus", value); }
		}

		public static bool EnableFittingAssessment
		{
			get { return GetBoolValue("FittingLogging.EnableFittingAssessment", false); }
			set { SetValue("FittingLogging.EnableFittingAssessment", value); }
		}

		public static int FittingLoggingMaxLogSizeMB
		{
			// Defaults to 100 when the key is missing or not an integer.
			get { return GetIntValue("FittingLogging.MaxLogSizeMB", 100); }
			set { SetValue("FittingLogging.MaxLogSizeMB", value); }
		}

		public static bool ContinueUploadsWhenIpfgClosed
		{
			get { return GetBoolValue("FittingLogging.ContinueUploadsWhenClosed", false); }
			set { SetValue("FittingLogging.ContinueUploadsWhenClosed", value); }
		}

		public static string DataTransferIdentityCode
		{
			get { return GetValue("DataTransfer.IdentityCode", String.Empty); }
			set { SetValue("DataTransfer.IdentityCode", value); }
		}

		public static string OfficeCity
		{
			get { return GetValue("DataTransfer.OfficeCity", String.Empty); }
			set { SetValue("DataTransfer.OfficeCity", value); }
		}

		public static string CompanyName
		{
			get { return GetValue("DataTransfer.CompanyName", String.Empty); }
			set { SetValue("DataTransfer.CompanyName", value); }
		}

		#endregion

		#region Fitting

		public static bool OnlineActivation
		{
			// Defaults to true, unlike most flags here.
			get { return GetBoolValue("OnlineActivation", true); }
			set { SetValue("OnlineActivation", value); }
		}

		public static bool DontShowMPOChangedMessage
		{
			get { return GetBoolValue("DontShowMPOChangedMessage", false); }
			set { SetValue("DontShowMPOChangedMessage", value); }
		}

		public static bool DontShowAgainRuntimeCheck
		{
			get { return GetBoolValue("DontShowAgain.RuntimeCheck", false); }
			set { SetValue("DontShowAgain.RuntimeCheck", value); }
		}

		public static bool DontShowAgainFittingFormulaDefaultsQuestion
		{
			get { return GetBoolValue("DontShowAgain.FittingFormulaDefaultsQuestion", false); }
			set { SetValue("DontShowAgain.FittingFormulaDefaultsQuestion", value); }
		}

		public static bool FittingEnableDetailedLevel
		{
			get { return GetBoolValue("Fitting.EnableDetailedLevel", false); }
			set
			{
				// Returning early on an unchanged value skips both the file write and the event.
				if (value == FittingEnableDetailedLevel)
					return;
				SetValue("Fitting.EnableDetailedLevel", value);
				if (FittingEnableDetailedLevelChanged != null)
					FittingEnableDetailedLevelChanged(null, EventArgs.Empty);
			}
		}

		public static bool FittingShowAbsoluteValues
		{
			get { return GetBoolValue("Fitting.ShowAbsoluteValues", false); }
			set
			{
				if (value == FittingShowAbsoluteValues)
					return;
				SetValue("Fitting.ShowAbsoluteValues", value);
				if (FittingShowAbsoluteValuesChanged != null)
					FittingShowAbsoluteValuesChanged(null, EventArgs.Empty);
			}
		}

		public static bool EnableDataLoggingSimulationMode
		{
			get { return GetBoolValue("DataLogging.SimulationMode", false); }
			set { SetValue("DataLogging.SimulationMode", value); }
		}

		public static bool ProposeJuniorMode
		{
			// Defaults to true when no value has been stored.
			get { return GetBoolValue("FittingMode.ProposeJuniorMode", true); }
			set { SetValue("FittingMode.ProposeJuniorMode", value); }
		}

		public static BoneConductorSymbolModes BoneConductorSymbolMode
		{
			get { return GetEnumValue("Audiogram.BoneConductorSymbolMode", BoneConductorSymbolModes.Left); }
			set { SetValue("Audiogram.BoneConductorSymbolMode", value); }
		}

		#endregion

		#region Curve display

		public static DisplayType CurveDisplay_DisplayType
		{
			get { return GetEnumValue("CurveDisplay.DisplayType", DisplayType.TargetGain); }
			set { SetValue("CurveDisplay.DisplayType", value); }
		}

		public static SignalReference SignalReference
		{
			get { return GetEnumValue("CurveDisplay.SignalReference", SignalReference.Coupler); }
			set { SetValue("CurveDisplay.SignalReference", value); }
		}

		public static DisplayCurveType OptionalCurve
		{
			get { return GetEnumValue("CurveDisplay.OptionalCurve", DisplayCurveType.AC2); }
			set { SetValue("CurveDisplay.OptionalCurve", value); }
		}

		public static DisplayCurveInputType DisplayCurveInputType
		{
			get { return GetEnumValue("CurveDisplay.InputType", DisplayCurveInputType.FreeField45Azimuth0Elevation); }
			set { SetValue("CurveDisplay.InputType", value); }
		}

		#endregion

		#region HI selection

		public static HISelectionDisplayUnits HISelectionDisplayUnit
		{
			get { return GetEnumValue("HISelection.DisplayUnit", HISelectionDisplayUnits.Coupler); }
			set { SetValue("HISelection.DisplayUnit", value); }
		}

		public static bool IsHISelectionDisplayUnit(HISelectionDisplayUnits unit)
		{
			return HISelectionDisplayUnit == unit;
		}

		public static bool IsHiInfoToolTipExportEnabled
		{
			get { return GetBoolValue("HISelection.HiInfoToolTipExport", false); }
		}

		#endregion

		#region Appearance and start

		public static bool FormsUseLargeFonts
		{
			get { return GetBoolValue("Forms.UseLargeFonts", false); }
			set { SetValue("Forms.UseLargeFonts", value); }
		}

		public static string FormsFontName
		{
			// Defaults to the name of the system's default control font.
			get { return GetValue("Forms.FontName", Control.DefaultFont.Name); }
		}

		public static float FormsFontSize
		{
			get
			{
				float size;
				string stored = GetValue("Forms.FontSize", null);
				// An explicitly stored size wins over the large-fonts flag.
				if (stored != null && float.TryParse(stored, NumberStyles.Float, CultureInfo.InvariantCulture, out size))
					return size;
				// Large fonts scale the default size by 1.25: an 8-point default becomes 10
				// points.
				return FormsUseLargeFonts ? Control.DefaultFont.SizeInPoints * 1.25f : Control.DefaultFont.SizeInPoints;
			}
		}

		public static bool FadeScreens
		{
			get { return GetBoolValue("Forms.FadeScreens", false); }
			set { SetValue("Forms.FadeScreens", value); }
		}

		public static bool ThemeColorsEnabled
		{
			get { return GetBoolValue("Forms.ThemeColorsEnabled", false); }
		}

		public static bool ShowFrCDiagnosticsForm
		{
			get { return GetBoolValue("FrCDiagnostics.ShowForm", false); }
		}

		public static DictionaryOwner DisplayPreferences
		{
			get { return GetEnumValue("DisplayPreferences", DictionaryOwner.Auto); }
			set { SetValue("DisplayPreferences", value); }
		}

		public static bool UseNoahLanguage
		{
			get { return GetBoolValue("Languages.UseNoahLanguage", true); }
			set { SetValue("Languages.UseNoahLanguage", value); }
		}

		public static StartupModes StartupMode
		{
			get { return GetEnumValue("StartupMode", StartupModes.Standard); }
			set { SetValue("StartupMode", value); }
		}

		public static bool IsStartupMode(StartupModes mode)
		{
			return StartupMode == mode;
		}

		public static string ExceptionLogPath
		{
			// Defaults to an Exceptions subfolder of the settings folder.
			get { return GetValue("ExceptionLogPath", Path.Combine(FolderPath, "Exceptions")); }
			set { SetValue("ExceptionLogPath", value); }
		}

		public static string LastRegisteredProductVersion
		{
			get { return GetValue("Registration.LastRegisteredProductVersion", String.Empty); }
			set { SetValue("Registration.LastRegisteredProductVersion", value); }
		}

		#endregion
	}
}
