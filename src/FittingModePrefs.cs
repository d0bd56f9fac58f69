/*
 * Reads and writes three fitting preferences (the fitting formula, the audiogram measurement
 * method and mute in the toggle sequence) through the fitting preference collection. It also wraps
 * a resource key so a combo box can display it localized.
 */
using System.Text;
using ZalleRo.AppPlatform;
using ZalleRo.FittingApp.SoundScenes;

namespace ZalleRo.FittingApp.Fentanix
{
    internal static class FittingModePrefs
    {
        /// <summary>
        /// Looked up again through the facade root on every access, so each get or set works on
        /// whichever collection the facade returns at that moment.
        /// </summary>
        public static IPreferenceCollection Collection
        {
            get
            {
                return CommonData.FacadeRoot.GetPreferencesNode().GetFittingPreferences();
            }
        }

        public static string GetDefaultFittingFormulaPref()
        {
            // The id enum is cast to PreferenceId. Enum preferences return their stored value as
            // text, which FASystemSettings turns into a resource key.
            return Collection.GetEnumPreference((PreferenceId)PreferenceIdCalculation.FittingFormula).Value;
        }

        public static string GetAudiogramMeasurementMethodPref()
        {
            return Collection.GetEnumPreference((PreferenceId)PreferenceIdMeasurement.AudiogramMeasurementMethod).Value;
        }

        public static bool GetMuteAsDefaultPref()
        {
            return Collection.GetBoolPreference((PreferenceId)PreferenceIdHiOption.MuteInToggleSequence).Value;
        }

        public static void SetDefaultFittingFormulaPref(string val)
        {
            Collection.SetPreferenceValue((PreferenceId)PreferenceIdCalculation.FittingFormula, val);
        }

        public static void SetAudiogramMeasurementMethodPref(string val)
        {
            Collection.SetPreferenceValue((PreferenceId)PreferenceIdMeasurement.AudiogramMeasurementMethod, val);
        }

        public static void SetMuteAsDefaultPref(bool val)
        {
            Collection.SetPreferenceValue((PreferenceId)PreferenceIdHiOption.MuteInToggleSequence, val);
        }        
    }

    /// <summary>
    /// Keeps the raw key in Value, while ToString, which a combo box shows as item text, returns
    /// the localized string from ResTools.
    /// </summary>
    internal class StringComboBoxItem
    {
        private string _value;

        public StringComboBoxItem(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }

        public override string ToString()
        {
            return ResTools.GetString(_value);
        }
    }
}
