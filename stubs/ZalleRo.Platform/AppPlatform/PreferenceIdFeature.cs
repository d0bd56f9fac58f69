// Stand-in for the platform's preferences of a feature parameter per program type: they have no factory
// value, so they hold a value only once one was set.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform
{
	public class PreferenceIdFeature : PreferenceId
	{
		private static readonly Dictionary<string, PreferenceIdFeature> _ids = new Dictionary<string, PreferenceIdFeature>();

		private PreferenceIdFeature(string name)
			: base(name, PreferenceInterfaceType.Enumeration, null, null, true)
		{
		}

		/// <summary>The identifier of the parameter of a feature in the programs of a type.</summary>
		public static PreferenceIdFeature Get(string programType, string feature, string parameter)
		{
			string name = "PreferenceIdFeature." + programType + "." + feature + "." + parameter;
			PreferenceIdFeature id;
			if (!_ids.TryGetValue(name, out id))
			{
				id = new PreferenceIdFeature(name);
				_ids[name] = id;
			}
			return id;
		}
	}
}
