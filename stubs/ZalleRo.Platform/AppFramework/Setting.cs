// Stand-in for one setting of a platform settings collection: its values, per fitting mode where it differs.
using System.Collections;
using System.Collections.Generic;

namespace ZalleRo.AppFramework
{
	public class Setting
	{
		public Setting(string[] values, SettingModeOverwrite[] modeOverwrites)
		{
			Values = values ?? new string[0];
			ModeOverwrites = modeOverwrites ?? new SettingModeOverwrite[0];
		}

		public string[] Values { get; }
		public string FirstValue => Values.Length > 0 ? Values[0] : null;
		public SettingModeOverwrite[] ModeOverwrites { get; }
		public bool IsModeSensitive => ModeOverwrites.Length > 0;

		/// <summary>The settings of name/value pairs; a value lists its parts separated by ';'.</summary>
		internal static IDictionary ToDictionary(IDictionary<string, string> values)
		{
			Hashtable settings = new Hashtable();
			foreach (KeyValuePair<string, string> pair in values)
				settings[pair.Key] = new Setting((pair.Value ?? string.Empty).Split(';'), null);
			return settings;
		}
	}
}
