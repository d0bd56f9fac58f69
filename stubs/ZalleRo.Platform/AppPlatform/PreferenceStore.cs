// Stand-in for the platform's stored fitting preferences: a value per fitting mode for mode-sensitive
// preferences, one value otherwise; saved to the application configuration.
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
