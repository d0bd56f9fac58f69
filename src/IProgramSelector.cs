using System;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Internal program selector contract: three change events, program initialization and
    /// auto-selection of a program ID with a coupling flag, plus read-write flags for show-all,
    /// coupling, the variant button, smart mode and auto-pilot coupling.
    /// </summary>
    interface IProgramSelector
    {
        event EventHandler SelectedProgramIDChanged;
        event EventHandler CouplingChanged;
        event EventHandler ButtonChanged;

        void InitPrograms();
        /// <summary>
        /// The show-all setting is initialized from a string key together with a bool default.
        /// </summary>
        void InitShowAllPrograms(string key, bool defaultValue);
        void SetAutoSelectProgramID(int id, bool coupled);

        int SelectedProgramID { get; set; }
        bool ShowAllPrograms { get; set; }
        bool CouplingChecked { get; set; }
        bool ShowCoupling { get; set; }
        bool ShowVariantButton { get; set; }
        bool SmartModeEnabled { get; set; }
        bool SmartMode { get; set; }
        bool KeepCouplingSettings { get; set; }
        bool AutoPilotProgramsCoupled { get; set; }
    }
}
