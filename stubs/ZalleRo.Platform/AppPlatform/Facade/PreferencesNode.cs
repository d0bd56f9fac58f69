// Stand-in for the facade's preferences node. The active fitting mode starts as Standard; a junior mode
// is proposed from the client's age (under 4 baby, under 13 child, under 19 teen). The active mode is kept
// in the application configuration.
using System;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class PreferencesNode : IPreferencesNode
	{
		private readonly FacadeRoot _root;
		private readonly PreferenceStore _store = new PreferenceStore();
		private FittingMode _activeMode = FittingMode.FromName(ChinookConfig.GetValue(ActiveFittingModeKey, string.Empty)) ?? FittingMode.Standard;
		private Guid _proposalRememberedFor = Guid.Empty;
		private FittingMode _proposalRemembered;

		public PreferencesNode(FacadeRoot root)
		{
			_root = root;
		}

		public FittingMode ActiveFittingMode
		{
			get { return _activeMode; }
		}

		/// <summary>The configuration entry that keeps the active fitting mode.</summary>
		private const string ActiveFittingModeKey = "ActiveFittingMode";

		public void SwitchActiveFittingMode(FittingMode mode)
		{
			_activeMode = mode;
			ChinookConfig.SetValue(ActiveFittingModeKey, mode.Name);
			ChinookConfig.Save();
		}

		public IPreferenceCollection GetFittingPreferences()
		{
			return new PreferenceCollection(_store, _activeMode, true);
		}

		public IBusinessAwarePreferenceCollection GetBusinessAwareFittingPreferences()
		{
			return new PreferenceCollection(_store, _activeMode);
		}

		public IBusinessAwarePreferenceCollection GetBusinessAwareFittingPreferences(FittingMode mode)
		{
			return new PreferenceCollection(_store, mode);
		}

		private IPersonalData Client
		{
			get { return _root.PatientNodeImpl.Current.GetPersonalData(); }
		}

		/// <summary>The mode for the client's age; Standard when the birth date is not known.</summary>
		public FittingMode ProposedFittingMode(string[] hiProductIds)
		{
			DateTime birth = Client.BirthDate;
			if (birth <= PersonalData.GetDefaultBirthDate())
				return FittingMode.Standard;
			DateTime today = DateTime.Today;
			int age = today.Year - birth.Year - (birth.Date > today.AddYears(-(today.Year - birth.Year)) ? 1 : 0);
			if (age < 4) return FittingMode.JuniorBaby;
			if (age < 13) return FittingMode.JuniorChild;
			if (age < 19) return FittingMode.JuniorTeen;
			return FittingMode.Standard;
		}

		public ModeSwitchReason NeedsToProposeFittingModeChange(string[] hiProductIds)
		{
			FittingMode proposed = ProposedFittingMode(hiProductIds);
			if (proposed == _activeMode || _activeMode == FittingMode.Custom)
				return ModeSwitchReason.NoSwitch;
			if (_proposalRememberedFor == Client.PatientID && _proposalRemembered == proposed)
				return ModeSwitchReason.NoSwitch;
			return ModeSwitchReason.AgeChanged;
		}

		public void RememberFittingModeChangeProposed()
		{
			_proposalRememberedFor = Client.PatientID;
			_proposalRemembered = ProposedFittingMode(null);
		}

		public bool DontShowMpoDamageWarning { get; set; }
	}
}
