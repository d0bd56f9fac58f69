// Stand-in for the fitting preferences of one fitting mode.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform
{
	public interface IPreferenceCollection : IEnumerable<IPreference>
	{
		IPreference GetPreference(PreferenceId id);
		IEnumPreference GetEnumPreference(PreferenceId id);
		IBoolPreference GetBoolPreference(PreferenceId id);
		void SetPreferenceValue(PreferenceId id, object value);
	}
}
