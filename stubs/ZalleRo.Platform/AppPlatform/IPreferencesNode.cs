// Stand-in for the facade's preferences node: fitting modes and their fitting preferences.

namespace ZalleRo.AppPlatform
{
	public interface IPreferencesNode
	{
		FittingMode ActiveFittingMode { get; }
		void SwitchActiveFittingMode(FittingMode mode);
		IPreferenceCollection GetFittingPreferences();
		IBusinessAwarePreferenceCollection GetBusinessAwareFittingPreferences();
		IBusinessAwarePreferenceCollection GetBusinessAwareFittingPreferences(FittingMode mode);
		ModeSwitchReason NeedsToProposeFittingModeChange(string[] hiProductIds);
		FittingMode ProposedFittingMode(string[] hiProductIds);
		void RememberFittingModeChangeProposed();
		bool DontShowMpoDamageWarning { get; set; }
	}
}
