// Stand-in for fitting preferences that are read only.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform
{
	public interface IPreferenceCollectionReadOnly : IEnumerable<IPreference>
	{
		IPreference GetPreference(PreferenceId id);
		IEnumPreference GetEnumPreference(PreferenceId id);
		IBoolPreference GetBoolPreference(PreferenceId id);
	}
}
