// Stand-in for the platform's read access to the preferences of the active fitting mode.
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppPlatform
{
	public class PreferenceAccess
	{
		private static readonly PreferenceAccess _instance = new PreferenceAccess();

		public static PreferenceAccess Instance
		{
			get { return _instance; }
		}

		public IPreferenceCollectionReadOnly GetPreferences(FittingPreferenceTopic topic)
		{
			return FittingUtils.FacadeRoot.GetPreferencesNode().GetFittingPreferences();
		}
	}
}
