// Stand-in for the platform's stored fitting preferences: a value per fitting mode for mode-sensitive
// preferences, one value otherwise; saved to the application configuration (a value written through the plain
// collection goes to the configuration at once, and into its file with the configuration's next save).
using System.Collections.Generic;
using ZalleRo.AppFramework.Utils;

namespace ZalleRo.AppPlatform
{
	public class PreferenceStore
	{
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		private static string Key(FittingMode mode, PreferenceId id)
		{
			return id.IsModeSensitive ? "Preference." + mode.Name + "." + id.Name : "Preference." + id.Name;
		}

		public string Get(FittingMode mode, PreferenceId id)
		{
			string value;
			if (_values.TryGetValue(Key(mode, id), out value))
				return value;
			return ChinookConfig.GetValue(Key(mode, id), id.FactoryDefault);
		}

		public void Set(FittingMode mode, PreferenceId id, object value)
		{
			_values[Key(mode, id)] = Preference.Format(value);
		}

		/// <summary>Sets the value and gives it to the configuration at once, as the plain collection, which has no save, does.</summary>
		public void Write(FittingMode mode, PreferenceId id, object value)
		{
			Set(mode, id, value);
			ChinookConfig.SetValue(Key(mode, id), _values[Key(mode, id)]);
		}

		/// <summary>Writes the changed values of the mode to the configuration file.</summary>
		public void Save(FittingMode mode)
		{
			foreach (PreferenceId id in PreferenceId.All)
			{
				string value;
				if (_values.TryGetValue(Key(mode, id), out value))
					ChinookConfig.SetValue(Key(mode, id), value);
			}
			ChinookConfig.Save();
		}
	}
}
