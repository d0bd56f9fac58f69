// Stand-in for the values of a setting in one fitting mode.
namespace ZalleRo.AppFramework
{
	public class SettingModeOverwrite
	{
		public SettingModeOverwrite(string name, string[] values)
		{
			Name = name;
			Values = values ?? new string[0];
		}

		public string Name { get; }
		public string[] Values { get; }
	}
}
