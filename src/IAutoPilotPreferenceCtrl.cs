namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Preference control contract: Init, Save and an IsChanged flag.
    /// </summary>
    public interface IAutoPilotPreferenceCtrl
    {
        void Init();
        void Save();
        bool IsChanged { get; }
    }
}
