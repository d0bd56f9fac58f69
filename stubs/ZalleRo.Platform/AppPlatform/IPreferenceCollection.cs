// Stand-in for the fitting preferences of one fitting mode.
namespace ZalleRo.AppPlatform
{
	public interface IPreferenceCollection : IPreferenceCollectionReadOnly
	{
		void SetPreferenceValue(PreferenceId id, object value);
	}
}
