using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Globalization;
using DevExpress.XtraEditors;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.AppEnvironment;
using ZalleRo.AppFramework.Utils.ComponentManagement;

using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.HIManager;


using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.FittingApp.Fentanix.Reporting;

namespace ZalleRo.FittingApp.Fentanix {
  /// <summary>
  ///  Central class for fitting specific application logic.
  /// </summary>
  public partial class FittingTools {

    /// <summary>
    /// Shared by every static member; holds the sides the user picked, which ActiveSides prefers
    /// over the sides that merely have a fitting.
    /// </summary>
    private static readonly SideCollection _selectedSides = new SideCollection();
    /// <summary>
    /// Created once at type load so its constructor can subscribe to HI and patient changes; it is
    /// also passed as the sender of program-changed notifications.
    /// </summary>
    private static readonly         FittingTools _instance = new FittingTools();

    /// <summary>
    /// Non-null only while a recalculation dialog is open; Recalculate uses it to refuse a second,
    /// nested dialog.
    /// </summary>
    private static IFormRecalculate _formRecalculate = null;
    private static bool _askUserForDataSource = true;

    private static string[] _featureListName = new string[] { "", "" };
    private static string[] _featureListHiName = new string[] { "", "" };

    private static string[] _curveDisplayName = new string[] { "", "" };
    private static string[] _curveDisplayHiName = new string[] { "", "" };

    /// <summary>
    /// One table per side, keyed by program ID, so each program keeps its own dump file name.
    /// </summary>
    private static Hashtable[] _ioShapeDumpName = new Hashtable[] { new Hashtable(), new Hashtable() };
    /// <summary>
    /// Remembers the HI name each side's dump names were built from; when the current HI name
    /// differs, the names are rebuilt.
    /// </summary>
    private static string[] _ioShapeDumpHiName = new string[] { "", "" };

    private static string _importAudiologicalDataPath = "";

    private static FormChangeFittingMode _formFittingMode = null;

    public static bool MpoDamagewarningShowInAftOrStt
    {
      get { return _mpoDamagewarningShowInAftSTT; }
      set { _mpoDamagewarningShowInAftSTT = value; }
    }

    internal static MpoWarningState[] MpoWarningStatus
    {
      get { return _mpoDamageWarningStateForSides; }
      set { _mpoDamageWarningStateForSides = value; }
    }

    #region Events

    //-----------------------------------------------
    // Events

    /// <summary>
    ///  Event triggered by FAST if the selected program of the fitting has changed.
    /// </summary>
    public static event EventHandler SelectedProgramChanged;

    /// <summary>
    ///  Event triggered by FAST if the hi options have changed.
    /// </summary>
    public static event EventHandler HiOptionsChanged;

    /// <summary>
    ///  Event triggered by FAST due to a program change (i.e. Recalculate, ResetFittingOptions).
    /// </summary>
    public static event ProgramChangedEventHandler ProgramChanged;

    /// <summary>
    ///  Event for handling changes in the fitting of the patient.
    /// </summary>
    public static event SideEventHandler FittingChanged;

    #endregion

    #region Message Handling

    //-----------------------------------------------
    // Message Handling
    //

    /// <summary>
    ///  Notify (FAST) about a change in the program.
    /// </summary>
    /// <param name="sender">Sender of the program changed event.</param>
    /// <param name="e">Event args.</param>
    public static void NotifyProgramChanged(object sender, ProgramChangedEventArgs e) {
      if(FittingTools.ProgramChanged != null)
        FittingTools.ProgramChanged(sender, e);
    }
    #endregion

    #region MPO Warning

    private static bool _dontShowMpoChangedWarning = false;
    private static bool _suppressMpoChangedWarning = true;
    /// <summary>
    /// The warning threshold in dB SPL. A program is only examined in detail if its highest
    /// possible output reaches this value, and it is flagged once any frequency's MPO (plus coupled
    /// steps) reaches it.
    /// </summary>
    private static double _mpoWarningLimit = 131; // in dB  SPL
    /// <summary>
    /// Indexed by side. The damage warning is shown only while both entries are NotSet, and showing
    /// it sets both, so one warning covers both ears.
    /// </summary>
    private static MpoWarningState[] _mpoDamageWarningStateForSides = new MpoWarningState[2];
    private static bool _mpoDamagewarningShowInAftSTT = false;

    /// <summary>
    ///  Returns, whether the MPO changed warning has not to be displayed.
    /// </summary>
    public static bool DontShowMpoChangedWarning {
      get {
        return _dontShowMpoChangedWarning;
      }
    }

    /// <summary>
    /// Suppresses the MPO warning window (and removes it) during calculation procedures.
    /// </summary>
    public static bool SuppressMpoChangedWarning {
      get {
        return _suppressMpoChangedWarning;
      }
      set {
        _suppressMpoChangedWarning = value;
      }
    }

    /// <summary>
    /// Registers the MPOChangedCallback event.
    /// </summary>
    public static void RegisterMPOChangedEvent() {
      // Registers on the fitting for both sides. The handler is a static method, so removing a
      // fresh delegate in DeregisterMPOChangedEvent matches this one.
      IFittingNode fitting = GetCurrentFitting(Side.Both);
      if(fitting != null)
        fitting.MPOChangedCallback += new MPOChangedDelegate(OnMpoChangedWithCoupledPrograms);
    }

    /// <summary>
    /// Deregisters the MPOChangedCallback event.
    /// </summary>
    public static void DeregisterMPOChangedEvent() {
      IFittingNode fitting = GetCurrentFitting(Side.Both);
      if(fitting != null)
        fitting.MPOChangedCallback -= new MPOChangedDelegate(OnMpoChangedWithCoupledPrograms);
    }

    /// <summary>
    ///  Handle MPO Changed Event.
    /// </summary>
    /// <param name="side">Side</param>
    /// <param name="programId">Program ID</param>
    public static void OnMPOChanged(Side side, ushort programId) {
      // Without coupling information, only each program's own MPO curve is compared with the
      // limit.
      OnMpoChangedWithCoupledPrograms(side, programId, null);
    }

    /// <summary>
    /// The method checks, whether curve changes could possibly exceed the critical sound pressure level limit.
    /// </summary>
    /// <param name="side">Side</param>
    /// <param name="programId">Program ID</param>
    /// <param name="MpoChangedEventArgs">null if not available</param>
    public static void OnMpoChangedWithCoupledPrograms(Side side, ushort programId, MPOChangedDelegateEventArgs MpoChangedEventArgs) {
      // Checks every program of the fitting, not just the changed one. The damage warning fires at
      // most once across both sides. Otherwise, the per-side "MPO violated" message is shown for
      // the active program, if that program changed.
      IFittingNode fitting = GetCurrentFitting(side);
      IPreferencesNode preferencesNode = CommonData.FacadeRoot.GetPreferencesNode();
      IProgramNode changedProgram = null;
      if(fitting != null) {
        bool mpoExceedingDBLimit = false;
        // Only a change to the active program can raise the non-damage message; for other
        // programs, changedProgram stays null unless the damage check sets it.
        if(programId == fitting.ActiveProgramId) {
          changedProgram = GetCurrentFitting(side).GetProgramNode(programId);
        }
        // Begin 105072 and 105083
        if(!preferencesNode.DontShowMpoDamageWarning) {
          foreach(IProgramNode program in fitting.ProgramNodes) {
            if(program != null) {
              IFrequencySliceValueRange[] maxOutputSliceValueRanges = program.GetFrequencySliceValueRanges();
              double maxMPOinProgram = 0.0;
              // Builds the program's maximum possible output per frequency. The lookup by
              // frequency in IsMpoExceedingDBLimit relies on each key being paired with its value
              // at the same index.
              MpoCurve maxMpoCurve = new MpoCurve(maxOutputSliceValueRanges.Length);
              for(int index = 0; index < maxOutputSliceValueRanges.Length; index++) {
                maxMpoCurve.Key[index] = maxOutputSliceValueRanges[index].CenterFrequency; // order is important
                maxMpoCurve.Value[index] = maxOutputSliceValueRanges[index].MaxOutputLevel;
                if(maxMPOinProgram < maxOutputSliceValueRanges[index].MaxOutputLevel) {
                  maxMPOinProgram = maxOutputSliceValueRanges[index].MaxOutputLevel;
                }
              }
              // Skips programs whose hardware ceiling stays below the limit, because their MPO can
              // never reach it even with coupled steps.
              if(_mpoWarningLimit <= (double)maxMPOinProgram) {
                LinkedProgramIoShapeModificationInfo? coupledProgram = GetCoupledProgramInfo(program.ProgramID, MpoChangedEventArgs);

                if(IsMpoExceedingDBLimit(program, coupledProgram, maxMpoCurve)) {
                  mpoExceedingDBLimit = true;
                  changedProgram = program;
                  // The first program found over the limit is enough; it becomes the program
                  // reported.
                  break;
                }
              }
            }
          }
          // Resets this side once none of its programs exceed the limit, so a later excess can
          // warn again. The other side's state is left untouched.
          if(!mpoExceedingDBLimit) {
            MpoWarningStatus[side] = MpoWarningState.NotSet;
          }
        }
        // End 105072 and 105083
        if (changedProgram != null) {
          // Shows the damage warning only if neither side has shown it yet. In every other case
          // (no excess, or already warned) the softer per-side message path runs instead.
          if (mpoExceedingDBLimit && (MpoWarningStatus[Side.Left] == MpoWarningState.NotSet) && (MpoWarningStatus[Side.Right] == MpoWarningState.NotSet))
          {
            string msgCaption = GuiStrings.GetString("Text.MPOWarning");
            string msg = string.Format(GuiStrings.GetString("Text.MPOWarningSPLLimit"));
            MsgBox.Show(msg, msgCaption, MessageBoxButtons.OK);
            MpoWarningStatus[Side.Left] = MpoWarningState.WarningDisplayed;
            MpoWarningStatus[Side.Right] = MpoWarningState.WarningDisplayed;
            // Outside calculation procedures, the flag stops HandleMpoChangedMessage from showing
            // a second MPO dialog right after this one.
            if (!SuppressMpoChangedWarning)
              MpoDamagewarningShowInAftOrStt = true;
          }
          else
          {
            HandleMpoChangedMessage(changedProgram, side);
          }
        }
      }
    }

    /// <summary>
    ///  Find program specific coupled program and get the values.
    /// </summary>
    /// <param name="programID">Program Id of this program.</param>
    /// <param name="args">Event args to be searched.</param>
    /// <returns>Returns information about coupled program or NULL if none is assigned.</returns>
    private static LinkedProgramIoShapeModificationInfo? GetCoupledProgramInfo(ushort programID, MPOChangedDelegateEventArgs args) {
      LinkedProgramIoShapeModificationInfo? returnArgs = null;
      // Null args or an empty list both mean "no coupled program", so callers get null.
      if( args != null && args.LinkedPrograms != null && args.LinkedPrograms.Count > 0) {
        // There is no break, so if several entries share the program ID, the last one wins.
        foreach(LinkedProgramIoShapeModificationInfo linkInfo in args.LinkedPrograms) {
          if(linkInfo.ProgramId == programID) {
            returnArgs = linkInfo;
          }
        }
      }

      return returnArgs;
    }

    /// <summary>
    /// Shows the per-side MPO dialog, unless the user opted out, a calculation is running, or the
    /// damage warning has already been shown.
    /// </summary>
    private static void HandleMpoChangedMessage(IProgramNode program, Side side) {
      using(FormDontShowThisMessageAgain formMpoChangeWarning = new FormDontShowThisMessageAgain()) {
        formMpoChangeWarning.Text = GuiStrings.GetString("Text.MPOWarning");
        string prog = GuiStrings.GetString("ProgramType." + program.ProgramItem.Type.ToString());

        // The dialog is created (and disposed) even when it is not shown; all three conditions
        // must be clear for it to appear.
        if(!GuiConfig.DontShowMPOChangedMessage && !SuppressMpoChangedWarning && !MpoDamagewarningShowInAftOrStt) {
          string msg;
          if(side == Side.Left)
            msg = GuiStrings.GetString("Text.MPOViolatedLeft");
          else
            msg = GuiStrings.GetString("Text.MPOViolatedRight");

          formMpoChangeWarning.SetMessage(string.Format(msg, prog));
          if(formMpoChangeWarning.ShowDialog() == DialogResult.OK) {
            // The opt-out is persisted in GuiConfig and also mirrored in the local flag read by
            // DontShowMpoChangedWarning.
            GuiConfig.DontShowMPOChangedMessage = formMpoChangeWarning.DontShow;
            _dontShowMpoChangedWarning = formMpoChangeWarning.DontShow;
          }
        }
      }
    }

    /// <summary>
    ///  Get coupling program.
    ///  Main method to check, if critical SPL level is reached.
    /// </summary>
    /// <param name="program">Program</param>
    /// <param name="coupledProgram">Coupled program</param>
    /// <param name="maxMpoCurve">Transition level curve</param>
    /// <returns>True if SPL limit (usually 131 dB) has been reached.</returns>
    private static bool IsMpoExceedingDBLimit(IProgramNode program, LinkedProgramIoShapeModificationInfo? coupledProgram, MpoCurve maxMpoCurve) {
      // Walks the program's current MPO curve. Inside the coupled program's frequency band, the
      // coupled step count is added, capped at the headroom to the hardware maximum. Example:
      // current 125, maximum 133, steps 10 → headroom 8, so 8 is added → 133 ≥ 131, so the limit
      // is exceeded.
      IFrequencyResponse mpoCurve = program.ModificationShapeMpo;
      bool result = false;

      foreach(double freq in mpoCurve.Key) {
        double key = freq;
        double currMaxMPOInFreqRange = mpoCurve.ValueFromKey(key);
        double coupledMPOInFreqRange = 0.0;
        // Both frequency bounds are inclusive.
        if( coupledProgram != null &&
              key >= coupledProgram.Value.LowerFrequencyBound &&
              key <= coupledProgram.Value.UpperFrequencyBound
        ) {
          var maxMpoValue = maxMpoCurve.ValueFromKey(key);
          // Headroom between the hardware ceiling and the current MPO; a coupled change cannot
          // push output beyond the ceiling.
          double availableMpoInFreqRange = maxMpoValue - currMaxMPOInFreqRange;
          if(coupledProgram.Value.Steps <= availableMpoInFreqRange)
            coupledMPOInFreqRange = coupledProgram.Value.Steps;
          else
            coupledMPOInFreqRange = availableMpoInFreqRange;
        }
        currMaxMPOInFreqRange += coupledMPOInFreqRange;

        if(currMaxMPOInFreqRange >= _mpoWarningLimit) {
          result = true;
          break;
        }
      }
      return result;
    }
    #endregion

    #region Selected Fitting and Program

    //-----------------------------------------------
    // Fitting and Program Selection
    //

    /// <summary>
    ///  Return the IProgram for the currently selected programID of the selected fitting.
    /// </summary>
    /// <param name="side">To chose the side.</param>
    /// <returns>Returns the selected program or NULL if none selected.</returns>
    public static IProgramNode GetSelectedProgram(Side side) {
      IFittingNode fitting = GetCurrentFitting(side);
      if(fitting != null)
        return fitting.GetProgramNode((ushort)SelectedProgramID);
      return null;
    }

    /// <summary>
    ///  Get or setProgram ID of the selected program.
    /// </summary>
    public static int SelectedProgramID {
      get {
        IFittingNode fitting = GetCurrentFitting(Side.Both);
        if(fitting != null)
          return (int)fitting.ActiveProgramId;
        // -1 means no patient or no fitting is selected.
        return -1;
      }

      set {
        using(new MeasureTime(MeasureTime.Types.SelectProgram)) {
          // The setter always notifies listeners and, through NotifyFittingChanged, may activate
          // the HI online.
          SetSelectedProgram((ushort)value, true);
        }
      }
    }

    /// <summary>
    ///  Select programID of the selected program of the fitting.
    /// </summary>
    /// <param name="programID">to select.</param>
    /// <param name="notify">notify fitting changed or hearing instrument data written (if true) or not.</param>
    /// <returns>Returns true, if program ID is available, false otherwise.</returns>
    public static bool SetSelectedProgram(ushort programID, bool notify) {
      // Applies the program ID to each side that has a fitting and a program with that ID. Sides
      // without such a program keep their active program, so the two sides may then differ.
      bool change = false;

      foreach(Side side in FittingSides) {
        IFittingNode fitting = GetCurrentFitting(side);

        // FittingSides holds only sides whose fitting is non-null, so the fitting here is never
        // null.
        IProgramNode program = fitting.GetProgramNode(programID);

        if(program != null) {
          if(programID != fitting.ActiveProgramId) {
            // setting has been changed.
            fitting.ActiveProgramId = programID;
            change = true;
          }
        }
      }

      // Events fire only if at least one side actually switched; selecting the already active
      // program does nothing.
      if(change) {
        // notify all who are interested
        if(FittingTools.SelectedProgramChanged != null) {
          FittingTools.SelectedProgramChanged(null, EventArgs.Empty);
        }

        if(notify) {
          NotifyFittingChanged(null, ActiveSides);
        }
      }
      return change; // indicates if sth has changed
    }

    /// <summary>
    ///  Reset program selection to base program.
    /// </summary>
    /// <param name="notify">Notify to ui, if value is changed.</param>
    public static void ResetSelectedProgram(bool notify) {
      IFittingNode fitting = GetCurrentFitting(Side.Both);

      if(fitting != null) {
        SetSelectedProgram(fitting.BaseProgramId, notify);
        // Marks program coupling as checked once the selection has been returned to the base
        // program.
        FittingUtils.CurrentPatient.FineTuningProgramCouplingChecked = true;
      }
    }

    /// <summary>
    ///  Registers the handlers that reset the program selection.
    /// </summary>
    private FittingTools() {
      // These static events hold the single instance for the lifetime of the application; they are
      // never unsubscribed.
      CommonData.SelectedHIChanged += new EventHandler(CommonData_SelectedHIChanged);
      ClientTools.SelectedPatientChanged += new EventHandler(ClientTools_SelectedPatientChanged);
    }

    private void CommonData_SelectedHIChanged(object sender, System.EventArgs e) {
      //reset program number
      ResetSelectedProgram(false);
    }

    private void ClientTools_SelectedPatientChanged(object sender, EventArgs e) {
      //reset program number
      ResetSelectedProgram(false);
    }

    #endregion

    #region Fitting Selectors

    //-----------------------------------------------
    // Fitting Selectors

    /// <summary>
    ///  Initialize selected sides.
    /// </summary>
    public static void InitSelectedSides() {
      SelectedSides.Clear();
      SelectedSides.Add(Fittings.Sides);
    }

    /// <summary>
    ///  Get a collection of all availabe fittings.
    /// </summary>
    public static FittingCollection Fittings {
      get {
        // Returns a new collection on every call; callers should not rely on its identity.
        return new FittingCollection();
      }
    }

    /// <summary>
    ///  Get a SideCollection of all selected sides.
    /// </summary>
    public static SideCollection SelectedSides {
      get {
        return _selectedSides;
      }
    }

    /// <summary>
    ///  Active fitting sides in patient.
    /// </summary>
    public static SideCollection FittingSides {
      get {
        SideCollection sides = new SideCollection();
        foreach(ESide w in Side.Sides) {
          Side s = w;
          if (GetCurrentFitting(s) != null)
            sides.Add(s);
        }
        // Rebuilt on each call from the sides that currently have a fitting; it is read-only so
        // callers cannot change it.
        return SideCollection.ReadOnly(sides);
      }
    }

    /// <summary>
    ///  Get the active sides, i.e. the selected sides.
    /// </summary>
    public static SideCollection ActiveSides {
      get {
        // An empty user selection falls back to all sides that have a fitting.
        if(SelectedSides.Count > 0)
          return SelectedSides;
        return FittingSides;
      }
    }
    #endregion

    #region Legacy vs FENTANIX

    //-----------------------------------------------
    // Legacy vs FENTANIX

    /// <summary>
    ///  What fitting is currently selected?
    /// </summary>
    /// <param name="side">Side to be checked.</param>
    /// <returns>Determines which fitting is active.<br/>
    /// 0: no fitting chosen.<br/>
    /// 2: FENTANIX fitting chosen.<br/>
    /// 1: Legacy fitting chosen.</returns>
    private static int WhatFitting(Side side) {
      // Both, NotSet and other combinations give 0, so the public checks below are false for them.
      if(side != Side.Left && side != Side.Right)
        return 0;

      IHiSelectionInfo info = CommonData.CurrentHiSelectionInfo[side];

      if(info == null)
        return 0;
      // 1 means legacy, 2 means FENTANIX, matching the documented return values.
      if(!info.IsHISupportedInFENTANIX)
        return 1;
      return 2;
    }

    /// <summary>
    ///  Is a combination of (SDK 1.x and 2.x) fitting active?
    /// </summary>
    /// <param name="side">Side to be checked.</param>
    /// <returns>Returns true if a combination of fitting with SDK 1.x and 2.x is active.</returns>
    public static bool IsFENTANIXFitting(Side side) {
      return WhatFitting(side) == 2;
    }

    /// <summary>
    ///  Is a fitting of (SDK 1.x) active?
    /// </summary>
    /// <param name="side">Side to be checked.</param>
    /// <returns>Returns true if fitting based on SDK 1.x is active.</returns>
    public static bool IsLegacyFitting(Side side) {
      return WhatFitting(side) == 1;
    }

    /// <summary>
    /// Check, if any fitting is of combined (SDK 1.x and 2.x) is active.
    /// </summary>
    public static bool IsAnyFENTANIXFitting {
      get {
        return IsFENTANIXFitting(Side.Left) || IsFENTANIXFitting(Side.Right);
      }
    }

    /// <summary>
    /// Check, if any fitting is Legacy (SDK 1.x) is active.
    /// </summary>
    public static bool IsAnyLegacyFitting {
      get {
        return IsLegacyFitting(Side.Left) || IsLegacyFitting(Side.Right);
      }
    }
    #endregion

    /// <summary>
    ///  Get the selected (current) fitting for a given side.
    /// </summary>
    /// <param name="side">Side to be returned.</param>
    /// <returns>Returns the (current) fitting.</returns>
    public static IFittingNode GetCurrentFitting(Side side) {
      // Returns null instead of throwing when no patient is selected; most callers check for null.
      if(!CommonData.AnyPatientSelected)
        return null;
      return FittingUtils.CurrentPatient.GetCurrentFitting(side);
    }

    /// <summary>
    ///  Get available hooks of a fitting.
    /// </summary>
    /// <param name="side">Side that shall be checked.</param>
    /// <returns>Hooks.</returns>
    public static EnumValueRange GetAvailableHooks(Side side) {
      // Lists the hooks from the HI's coupling info, keeping only those whose impedance the
      // hook-selector feature supports. Without that feature, no filter is applied and every
      // listed hook is kept.
      EnumValueRange hooks = new EnumValueRange();
      byte index = 0;
      ArrayList impedanceFilter = null;
      IFittingNode fitting = GetCurrentFitting(side);

      if(fitting != null && fitting.IsFeatureAvailable(typeof(IHookSelectorA))) {
        IHIFeature feature = fitting.GetFeature(typeof(IHookSelectorA));
        impedanceFilter = new ArrayList(((IHookSelectorA)feature).Impedance.DynamicRange.Values);
      }

      IHiSelectionInfo info = CommonData.CurrentHiSelectionInfo[side];

      if(info != null) {
        foreach(string hook in info.AcousticalCouplingParametersInfo.Hooks.Values) {
          // Parsed ignoring case; a hook name that is not a Hook enum member throws here.
          Hook noahHook = (Hook)Enum.Parse(typeof(Hook), hook, true);

          if(impedanceFilter == null || impedanceFilter.Contains(AcousticalCouplingParameters.GetImpedance(noahHook)))
            hooks.Add(hook, index++);
        }

        // The HI's default is used only if it survived the filter; otherwise the range keeps its
        // own default.
        if(hooks.IsInRange(info.AcousticalCouplingParametersInfo.Hooks.DefaultValue))
          hooks.DefaultValue = info.AcousticalCouplingParametersInfo.Hooks.DefaultValue;
      }
      return hooks;
    }

    /// <summary>
    ///  Get supported fittings hooks.
    /// </summary>
    /// <param name="side">Side to be checked.</param>
    /// <param name="hooks">Hooks to check against.</param>
    /// <returns>Supported hooks.</returns>
    public static EnumValueRange GetSupportedHooks(Side side, IEnumValueRange hooks) {
      EnumValueRange availableHooks;
      IFittingNode fitting = GetCurrentFitting(side);

      // Without the hook-selector feature, no hooks are considered supported and an empty range is
      // returned.
      if(fitting != null && fitting.IsFeatureAvailable(typeof(IHookSelectorA))) {
        IHIFeature feature = fitting.GetFeature(typeof(IHookSelectorA));
        ArrayList filter = new ArrayList(((IHookSelectorA)feature).Impedance.DynamicRange.Values);
        // Starts from a copy of all given hooks and removes those whose impedance the feature
        // lacks.
        availableHooks = new EnumValueRange(hooks, typeof(Hook));

        foreach(string hook in hooks.Values)
          if(!filter.Contains(AcousticalCouplingParameters.GetImpedance((Hook)Enum.Parse(typeof(Hook), hook)))) {
            availableHooks.Remove(((Hook)Enum.Parse(typeof(Hook), hook)).ToString());
          }
      } else {
        availableHooks = new EnumValueRange();
      }
      return availableHooks;
    }

    /// <summary>
    ///  Check, if a given hook is selectable for a given side.
    /// </summary>
    /// <param name="side">Side that shall be checked.</param>
    /// <param name="hook">Hook that shall be checked.</param>
    /// <returns>True, if hook can be selected, false otherwise.</returns>
    public static bool IsHookValueAvailable(Side side, Hook hook) {
      bool supported = false;
      IFittingNode fitting = GetCurrentFitting(side);
      if(fitting != null && fitting.IsFeatureAvailable(typeof(IHookSelectorA))) {
        IHIFeature feature = fitting.GetFeature(typeof(IHookSelectorA));
        ArrayList impedanceRange = new ArrayList(((IHookSelectorA)feature).Impedance.DynamicRange.Values);
        // False when there is no fitting or no hook-selector feature.
        supported = impedanceRange.Contains(AcousticalCouplingParameters.GetImpedance(hook));
      }
      return supported;
    }

    public static bool IsSlimTubeAvailable(Side side) {
      bool supported = false;
      IFittingNode fitting = GetCurrentFitting(side);
      if(fitting != null && fitting.IsFeatureAvailable(typeof(IHookSelectorA))) {
        IHIFeature feature = fitting.GetFeature(typeof(IHookSelectorA));
        ArrayList impedanceRange = new ArrayList(((IHookSelectorA)feature).Impedance.DynamicRange.Values);
        // Slim tube support is detected by the literal "SlimTube" entry in the impedance range,
        // not by a Hook value.
        supported = impedanceRange.Contains("SlimTube");
      }
      return supported;
    }

    /// <summary>
    /// Enables the extended range if available.
    /// </summary>
    public static void CheckEnableExendedRange() {
      // Indexed by side. Empty text and a None icon are shown for sides that lack an extended
      // range or already have it enabled.
      string[] extendedRangeAvailable = new string[2];
      ResultBoxIcon[] extendedRangeAvailableIcon = new ResultBoxIcon[2];
      bool anyEnabled = false;

      foreach(ESide w in Side.Sides) {
        Side side = w;
        extendedRangeAvailableIcon[side] = ResultBoxIcon.None;

        // Only sides that have an extended range that is still disabled are offered for
        // activation.
        if((FittingUtils.CurrentPatient.GetCurrentFitting(side) != null) && FittingUtils.CurrentPatient.GetCurrentFitting(side).HasExtendedRange) {
          if(!FittingUtils.CurrentPatient.GetCurrentFitting(side).ExtendedRangeEnabled) {
            extendedRangeAvailable[side] = GuiStrings.GetString("Text.ActivateExtendedRange");
            extendedRangeAvailableIcon[side] = ResultBoxIcon.Check;
            anyEnabled = true;
          }
        }
      }

      if(anyEnabled) {
        // Activate extended range?
        DialogResult result = ResultBox.Show(GuiStrings.GetString("Text.ExtendedRange"),
                                  extendedRangeAvailable[Side.Left],
                                  extendedRangeAvailable[Side.Right],
                                  extendedRangeAvailableIcon[Side.Left],
                                  extendedRangeAvailableIcon[Side.Right],
                                  GuiStrings.GetString("Text.AskActivateExtendedRange"),
                                  ResultBoxButtons.YesNo);
        if(result == DialogResult.Yes) {
          // Enables the extended range on the fitting for both sides, then recalculates without
          // resetting fine tuning or options.
          FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both).ExtendedRangeEnabled = true;
          FittingTools.RecalculateMinimal();
        }
      }
    }

    /// <summary>
    /// Invoke this method when the hi has changed
    /// </summary>
    public static void HiRead(WorkflowEventArgs args) {
      HiChangedInfo info = args.HiChangedInfo;
      // Only a real product change (a new HI, or a different product ID) triggers the follow-up
      // checks.
      if (HasHIChanged(info))
        AnyHiRead(GetMasterSide(info), info.after);
    }

    public static void HiSelected(WorkflowEventArgs args)
    {
      HiChangedInfo info = args.HiChangedInfo;
      if (HasHIChanged(info))
        AnyHiChanged(GetMasterSide(info), info.after);
    }

    /// <summary>
    /// Test if the hi has changed
    /// </summary>
    private static bool HasHIChanged(HiChangedInfo info) {
      foreach (ESide w in Side.Sides) {
        Side s = w;
        // A side that now has no HI never counts as a change.
        if (info.after[s] == null)
          continue;
        // A side that had no HI before but has one now counts as changed.
        if (info.before[s] == null || (info.after[s].ProductID != info.before[s].ProductID))
          return true;
      }

      return false;
    }

    /// <summary>
    /// Determines the side of the reference.
    /// </summary>
    /// <returns> The side that has not changed, Side.NotSet if none of the sides have changed </returns>
    private static Side GetMasterSide(HiChangedInfo info)
    {
      // Flags are ORed together, so Both is returned when neither side's product changed, and
      // NotSet when both changed.
      Side masterSide = Side.NotSet;
      foreach (ESide w in Side.Sides)
      {
        Side s = w;
        if (info.after[s] != null &&
             info.before[s] != null &&
             info.after[s].ProductID == info.before[s].ProductID)
        {
          masterSide |= s;
        }
      }

      return masterSide;
    }

    private static void AnyHiRead(Side masterSide, IHiSelectionInfo[] hiInfos)
    {
      // Both ears must belong to the same HI family; mixed families are rejected with an
      // exception.
      if (hiInfos[Side.Left] != null
          && hiInfos[Side.Right] != null
          && hiInfos[Side.Left].Family != hiInfos[Side.Right].Family)
        throw new ChinookBaseException("Not the same values.");

      CheckEnableExendedRange();
    }

    private static void AnyHiChanged(Side masterSide, IHiSelectionInfo[] hiInfos) {
      if(hiInfos[Side.Left] != null && hiInfos[Side.Right] != null)
        if(hiInfos[Side.Left].Family != hiInfos[Side.Right].Family) {
          throw new ChinookBaseException("Not the same values.");
        }

      string[] productIds = new string[2];
      // Collects product IDs per side; null entries stay null.
      for(int i = 0; i < 2; i++)
        if(hiInfos[i] != null) {
          productIds[i] = hiInfos[i].ProductID;
        }

      CheckEnableExendedRange();
      // A changed HI also triggers the feedback test recommendation, with TestRequired severity.
      CheckRecommendFeedbackMeasure(SeverityFBMeasureRecommendation.TestRequired);
    }

    #region BinaryNvm operations

    /// <summary>
    ///  Read fitting and check version.
    /// </summary>
    /// <param name="workflowContext">BIWorkflowContext.</param>
    /// <param name="parent">Paret Form.</param>
    /// <param name="side">Current side.</param>
    /// <returns>Returns the ReadNvmResult object.</returns>
    public static ReadNvmResult ReadFitting(IWorkflowContext workflowContext, IWin32Window parent, Side side) {
      ICurrentPatient patient = FittingUtils.CurrentPatient;
      ReadNvmResult readNvmResult = null;
      try {
        // The wait cursor and the command scope are both disposed, even if the read throws.
        using(AppCursor.Wait())
          using(CommonData.FacadeRoot.Command(Command.ReadFromHI, side, false))
            readNvmResult =
              patient.GetCurrentHiNode().ReadNvm(ref workflowContext, side);
        return readNvmResult;
      } catch(Exception ex) {
        FormException.Display(ex, string.Format("Cannot read NVM for {0} side.", side.ToString("T")));
        return readNvmResult;
      }
    }

    /// <summary>
    ///  Do check what side of the reading process caused the problem.
    /// </summary>
    private static bool IsCommunicationError(ReadNvmResult result, ref Side side) {
      bool anyComErr = false;
      // The first side with a version mismatch, driver-in-use or connection-lost exception is
      // reported through side; other exception types are not treated as communication errors.
      foreach(Side processingSide in Side.Both) {
        if(result.Exception[processingSide] != null) {
          if( result.Exception[processingSide] is FittingDeviceVersionMismatchException ||
              result.Exception[processingSide] is HiDriverInUseException ||
              result.Exception[processingSide] is FittingDeviceConnectionLostException
          ) {
            anyComErr = true;
            side = processingSide;
            break;
          }
        }
      }
      return anyComErr;
    }

    /// <summary>
    /// Builds the success message, adding the warning details; image is cleared for app-version
    /// warnings and set to the warning icon otherwise.
    /// </summary>
    private static string FormatWarning(Warning warning, ref Image image) {
      string message = GuiStrings.GetString("Msg.Successful");
      bool addOk = true;

      // AppVersionWarning
      if(warning is AppVersionWarning) {
        message += "\n\n";
        message += GuiStrings.GetString(warning.ID);
        message += " iPFG " + (warning as AppVersionWarning).AppVersion;
        addOk = false;
        image = null;
      } else if(warning is VoiceMessageWarning) {
        message += "\n\n";
        message += GuiStrings.GetString("Msg.VoiceMessageException");
        string sMess = "";
        foreach(string sound in (warning as VoiceMessageWarning).NotSavedSoundMessages) {
          if(sMess != "") {
            sMess += ", ";
          }
          sMess += GuiStrings.GetString("Text."+sound);
        }

        // The resource text for the voice-message case must contain a {0} placeholder, which
        // receives the comma-separated list of unsaved sounds.
        message = string.Format(message, sMess);
      }

      if(addOk) {
        image = GuiTools.GetImage(@"Images200.warning.png");
      }

      return message;
    }

    /// <summary>
    ///  Open dialog to resolve a possible HI format problem.
    /// </summary>
    /// <param name="biResult">Result of an HI read operation.</param>
    /// <param name="bFormat">Array of bool values indicating which side has to be formatted.</param>
    /// <param name="isSaveOperation">Is this a save operation?</param>
    /// <returns>Returns the result of the dialog (Ok or cancel).</returns>
    public static DialogResult ShowHiFormatDialog(ReadNvmResult biResult, bool[] bFormat, bool isSaveOperation) {
      Side s = Side.NotSet;
      // Left wins whenever it is flagged; otherwise Right is used even if Right is not flagged.
      // With a null or empty array, the side stays NotSet.
      if(bFormat != null && bFormat.Length > 0) {

        if(bFormat[(byte)Side.Left]) {
          s = Side.Left;
        } else {
          s = Side.Right;
        }
      }
      string msgCaption = GuiStrings.GetString("Msg.AccessToHiFailed.Title");
      string msg = GuiStrings.GetString("Msg.AccessToHiFailed.Text");
      string msgText = String.Empty;

      ComponentInstanceName component;
      if (s == Side.Left)
        component = ComponentInstanceName.HipLeft;
      else
        component = ComponentInstanceName.HipRight;

      DetectionResult detectionResult = CommonData.HiNode.GetDetectionResult();
      DialogResult result = System.Windows.Forms.DialogResult.None;

      // connection retry loop
      do {
        msgText = String.Empty;

        IWorkflowContext dummyContext = null;
        INonFittingToolsNode tools = CommonData.FacadeRoot.GetNonFittingNode();
        var res = tools.Detect(ref dummyContext, Side.Both, false);

        // A restarted HI is replaced by a fresh detection result for that side.
        if (res.DetailedSituationID[s] == DetailedSituation.HiRestarted)
          res = new DetectionResult(s);

        detectionResult = res;
        if(detectionResult != null)
          if(detectionResult.Device == FittingDevice.NOAHLinkOrUSBConverter)
            msgText = GuiStrings.GetString("Msg.AccessToHiFailed.Info");

        result = ResultBox.ShowSimpleMessageBox(msgCaption, msg, msgText, SystemIcons.Warning.ToBitmap(), ResultBoxButtons.OKCancel);
        // Both sides are deassigned after each prompt, before detection is tried again.
        ZalleRo.AppPlatform.Hipi.HipCoordinatorAccess.HipCoordinatorIf.DeassignSide(Side.Both);
      } while((result == DialogResult.OK) && (String.IsNullOrEmpty(msgText) == false));

      // cancel format and save
      if(result == DialogResult.Cancel) {
        return result;
      }

      // format and save
      result = HiTools.DoAutoFormatHi(biResult, bFormat, isSaveOperation);

      return result;
    }

    public static void SaveFitting(IWorkflowContext workflowContext, Side sideToSave, bool protectFitting) {
      // NotSet means nothing to save, so the call does nothing.
      if(sideToSave != Side.NotSet)
        using(AppCursor.Wait())
          using(CommonData.FacadeRoot.Command(Command.SaveFitting, sideToSave, false)) {
            CurrentHiNode.BinauralSaveNvm(ref workflowContext, sideToSave, protectFitting);
          }
    }

    private static FittingResult GetMapperReadExceptionFittingResult() {
      string msg = GuiStrings.GetString("Msg.FormattingRequired");
      return new FittingResult(false, msg);
    }

    #endregion

    #region Notification
    //-----------------------------------------------
    // Notification
    //

    /// <summary>
    ///  Invoke fitting changed notification.
    /// </summary>
    /// <param name="sender">Notification sender.</param>
    /// <param name="side">Side that has changed.</param>
    public static void NotifyFittingChanged(object sender, Side side) {
      NotifyFittingChanged(sender, new SideCollection(side));
    }

    /// <summary>
    ///  Invoke fitting changed notification.
    /// </summary>
    /// <param name="sender">Notification sender.</param>
    /// <param name="side">Side that has changed.</param>
    /// <param name="inhibitOnlineActivation">set true if online activation shall be inhibited</param>
    private static void NotifyFittingChanged(object sender, Side side, bool inhibitOnlineActivation) {
      NotifyFittingChanged(sender, new SideCollection(side), inhibitOnlineActivation);
    }

    public static void NotifyFittingChanged(object sender) {
      NotifyFittingChanged(sender, ActiveSides);
    }

    public static void NotifyFittingChanged(Side side) {
      NotifyFittingChanged(null, side);
    }

    /// <summary>
    ///  Invoke fitting changed notification.
    /// </summary>
    /// <param name="sender">Notification sender.</param>
    /// <param name="sideColl">Side collection containing the sides that have changed.</param>
    public static void NotifyFittingChanged(object sender, SideCollection sideColl) {
      NotifyFittingChanged(sender, sideColl, false);
    }

    /// <summary>
    ///  Notify that fitting has been changed.
    /// </summary>
    /// <param name="sender">Sender of notification.</param>
    /// <param name="sideColl">Side collection containing the sides that have changed.</param>
    /// <param name="inhibitOnlineActivation">set true if online activation shall be inhibited</param>
    private static void NotifyFittingChanged(object sender, SideCollection sideColl, bool inhibitOnlineActivation) {
      // Listeners always hear about the change. Online activation follows only when it is enabled
      // in the configuration and the caller did not inhibit it.
      if(FittingTools.FittingChanged != null) {
        FittingTools.FittingChanged(sender, new SideEventArgs(sideColl.ToSide()));
      }

      if(!inhibitOnlineActivation)
        if(GuiConfig.OnlineActivation) {
          ActivateHI(sideColl);
        }
    }

    /// <summary>
    ///  Notify that HI options have changed.
    /// </summary>
    public static void NotifyHiOptionsChanged() {
      NotifyHiOptionsChanged(null);
    }

    /// <summary>
    ///  Notify that HI options have changed.
    /// </summary>
    /// <param name="sender">Sender of notification.</param>
    public static void NotifyHiOptionsChanged(object sender) {
      if(FittingTools.HiOptionsChanged != null) {
        FittingTools.HiOptionsChanged(sender, EventArgs.Empty);
      }
    }

    #endregion

    #region Activating

    /// <summary>
    ///  Activate a HI if possible.
    /// </summary>
    internal static FittingResult[] ActivateHI() {
      return ActivateHI(ActiveSides);
    }

    internal static FittingResult[] ActivateHI(Side side) {
      return ActivateHI(new SideCollection(side));
    }

    /// <summary>
    /// Activate the selected side.<br/>
    /// Formatting before the first ActivateHI is currently needed, because the fitting myst be selected to be able to shown the consequences in format mode.
    /// </summary>
    /// <param name="sideColl">Collection of target sides.</param>
    /// <returns>Returns the Fitting Result. Current version only returns "OK" as String</returns>
    private static FittingResult[] ActivateHI(SideCollection sideColl) {
      // The measurement is disposed in finally, so timing ends on both success and failure.
      MeasureTime act = new MeasureTime(MeasureTime.Types.ActivateHi);
      Side side = sideColl.ToSide();
      IWorkflowContext context = null;

      try {
        FALogActivate();

        using(AppCursor.Wait()) {
          context = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.Fitting, side, true, true);

          // ignorierung von un-MUTE wird per default vom fitting aus gesetzt
          context.IgnoreUnMute = IgnoreUnMute;
        }

        using(AppCursor.Wait()) {
          using(CommonData.FacadeRoot.Command(Command.ActivateHi, side, false)) {
            // check for learnt average volume from sound files
            DataLoggingTools.CheckForApplyLearntAverageVolCorr(context, side, true);
            CurrentHiNode.ActivateHi(ref context, side);
            ApplicationSpecificAfterActivate();
          }
        }
      } catch(BiException biEx) {
        // Workflow failures are shown to the user, and the result from the dialog is returned
        // instead of success results.
        return ShowResult(biEx.Result, side, "Caption.ActivateHearingInstruments") as FittingResult[];
      } finally {
        act.Dispose();
        act = null;
      }

      // Two slots indexed by side; a side that was not activated keeps null.
      FittingResult[] results = new FittingResult[2];

      foreach(Side s in side) {
        results[s] = new FittingResult(true, "");
      }

      return results;
    }

    private static void FALogActivate() {
      // Logging must never stop activation, so every exception is swallowed here.
      try {
        if(GuiConfig.LogAllFittingActions) {
          FALogHelper.TraceCommand((CommandKey)"ActivateHi", (Control)null, new TraceParam[] { });
        }
      } catch {
        // ... never fail!
      }
    }

    #region IgnoreUnMute

    private static bool _ignoreUnMute = false;

    /// <summary>
    /// Specifies if MUTE and un-MUTE the HI is explicitely desired. True means: Execute it! 
    /// </summary>
    public static bool IgnoreUnMute {
      get {
        return _ignoreUnMute;
      }
      set {
        _ignoreUnMute = value;
      }
    }
    #endregion

    /// <summary>
    ///  Show the fitting result in a message box.
    /// </summary>
    /// <param name="readNvmResult">Read result to be displayed.</param>
    public static DialogResult ShowResult(ReadNvmResult readNvmResult) {
      DialogResult result = DialogResult.OK;
      if(readNvmResult != null) {
        BiResult biResult = new BiResult();
        biResult.ConfigureFrom(readNvmResult);
        object dialogResult = ShowResult(biResult, biResult.Side, "Command.ReadFromHi");
        // ShowResult may return something other than a DialogResult; OK is then returned.
        if(dialogResult is DialogResult) {
          result = (DialogResult)dialogResult;
        }
      }

      return result;
    }

    /// <summary>
    ///  Show the fitting result of any exception.
    /// </summary>
    /// <param name="ex">Exception to be displayed.</param>
    /// <param name="requestedSide">Side that was requested.</param>
    /// <param name="title">the caption.</param>
    public static FittingResult[] ShowResult(Exception ex, Side requestedSide, string title) {
      if(ex is BiException) {
        return ShowResult((ex as BiException).Result, requestedSide, title) as FittingResult[];
      }

      if(ex is ChinookBaseException) {
        BiResult result = new BiResult(requestedSide);
        // A cancellation is reported as cancelled, not as a per-side error.
        if(ex is CancelledException) {
          result.SetCancelled(true);
        } else {
          foreach(Side s in requestedSide)
            result.ex[s] = ex as ChinookBaseException;
        }

        return ShowResult(result, requestedSide, title) as FittingResult[];
      }

      // Any other exception type is reported as a generic internal error.
      return ShowResult(new ChinookBaseException("Msg.InternalError"), requestedSide, title);
    }

    /// <summary>
    ///  Show the fitting result of a business operation: one result per requested side, and the
    ///  result dialog when a side has a problem. A cancelled operation shows nothing and answers Cancel.
    /// </summary>
    /// <param name="biResult">Result to be displayed.</param>
    /// <param name="requestedSide">Side that was requested.</param>
    /// <param name="title">the caption.</param>
    public static object ShowResult(BiResult biResult, Side requestedSide, string title) {
      if(biResult.IsCancelled) {
        return DialogResult.Cancel;
      }

      FittingResult[] results = new FittingResult[2];
      bool problem = false;
      foreach(Side s in requestedSide) {
        Exception ex = biResult.ex[s];
        results[s] = ex == null ? new FittingResult(true, "") : new FittingResult(false, GuiStrings.GetString(ex.Message));
        problem |= ex != null;
      }

      if(problem) {
        using(FormFittingResult form = new FormFittingResult(GuiStrings.GetString(title), results, false)) {
          form.ShowDialog();
        }
      }

      return results;
    }

    private static void ApplicationSpecificAfterActivate() { }

    #endregion

    //-----------------------------------------------
    // Dirty
    //

    /// <summary>
    ///  Is the fitting has been changed?
    /// </summary>
    /// <returns>Returns true, if fitting has been changed.</returns>
    public static bool IsFittingDirty(Side side) {
      // Both is checked side by side, because a side without a fitting counts as clean.
      if(side == Side.Both) {
        if(DoIsFittingDirty(Side.Left))
          return true;

        if(DoIsFittingDirty(Side.Right))
          return true;
      } else if(DoIsFittingDirty(side))
        return true;

      return false;
    }

    private static bool DoIsFittingDirty(Side side) {
      IFittingNode fitting = GetCurrentFitting(side);

      if(fitting == null)
        return false;
      return fitting.IsDirty;
    }

    public static bool AskUserForDataSource {
      get { return _askUserForDataSource; }
      set { _askUserForDataSource = value; }
    }

    public static void LoadDataSourceDialog(WorkflowEventArgs args) {
      // When asking is turned off, audiological data is always taken from the HI without a dialog.
      if(AskUserForDataSource) {
        DoLoadDataSourceDialog(args);
        return;
      }

      // don't ask the user, if data sources should be loaded from the hi
      CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient().
        GetCurrentHiNode().WriteAudiologicalDataFromHI(args.Side);
    }

    public static void DoLoadDataSourceDialog(WorkflowEventArgs args) {
      using(FormDataSource form = new FormDataSource(args)) {
        DialogResult result = form.ShowDialog();

        // The dialog result is passed back to the workflow through the event args.
        args.Answer = result;

        if(result == DialogResult.OK) {
          CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient().
            GetCurrentHiNode().WriteAudiologicalDataFromHI(form.Side);
        }
      }
    }

    public static void SerialNumberMismatch(WorkflowEventArgs args) {
      object[] replacements = {
        GuiStrings.GetString("Msg.Side."+args.Side.ToString()), // Side
        args.SerialNumber[0],  //left side stored Serial number
        args.SerialNumber[1],  // right side stored Serial number
        "\n"
      };
      MsgBox.Show(GuiStrings.GetString("Msg.SerialNumberMismatch", replacements), GuiStrings.GetString("Caption.SerialNumberMismatch"), MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Both the sides and the serial numbers differ: the side dialog decides the answer, then the
    /// serial numbers are reported.
    /// </summary>
    public static void SideAndSerialNumberMismatch(WorkflowEventArgs args) {
      SideMismatch(args);
      SerialNumberMismatch(args);
    }

    public static void LoadMismatchDialog(WorkflowEventArgs args) {
      using(FormMismatch form = new FormMismatch(args)) {
        DialogResult result = form.ShowDialog();

        args.Answer = result;

        if(result == DialogResult.OK) {
          CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient().
            GetCurrentHiNode().ResolveMismatch(form.side);
        }
      }
    }

    public static void PasswordProtection(WorkflowEventArgs args) {
      // Idle processing is paused while the password dialog is open. If ShowDialog throws, it
      // stays disabled.
      Commands.Manager.IdleProcessingEnabled = false;
      using(FormPassword form = new FormPassword(args)) {
        DialogResult result = form.ShowDialog();
        args.Answer = result;
      }
      Commands.Manager.IdleProcessingEnabled = true;
    }

    private static void SetHideUpgradeRecommended(string serialNumber, bool save) {
      CurrentHiNode.SuppressRecommendedUpgrade(serialNumber, save);
    }

    internal static void DeleteHideUpgradeRecommended(string serialNumber) {
      CurrentHiNode.DeleteSuppressRecommendedUpgrade(serialNumber);
    }

    public static void AcousticHiParams(WorkflowEventArgs e) {
      FittingResult[] results = new FittingResult[2];

      foreach(Side s in e.Side) {
        string message = GuiStrings.GetString(e.MsgPerSide[s]);
        results[s] = new FittingResult(true, message);
      }

      string title = GuiStrings.GetString("AcousticHiParams.Title");

      using(FormFittingResult form = new FormFittingResult(title, results, false)) {
        e.Answer = form.ShowDialog();
      }
    }

    #region Cs properties

    private static ICurrentHiNode CurrentHiNode {
      get {
        return CurrentPatient.GetCurrentHiNode();
      }
    }

    private static ICurrentPatient CurrentPatient {
      get {
        return PatientNode.GetCurrentPatient();
      }
    }

    private static IPatientNode PatientNode {
      get {
        return FacadeRoot.GetPatientNode();
      }
    }

    private static IFacadeRoot FacadeRoot {
      get {
        // Looks the facade component up on every access, through the component manager.
        IComponent component = ComponentManager.TheManager.GetComponent("Facade", "Facade", null, true);
        return component.GetInterface("ZalleRo.AppPlatform.Facade.IFacadeRoot") as IFacadeRoot;
      }
    }

    #endregion

    /// <summary>
    ///  Show a notify window on the workflow event.
    /// </summary>
    /// <param name="e">Workflow event.</param>
    public static void DisplayNotifyWindow(WorkflowEventArgs e) {
      string message = GuiStrings.GetString(e.MsgName);
      // The resource string is looked up a second time, so the key's text itself is used as a key.
      NotifyWindow notifyWindow = new NotifyWindow(GuiStrings.GetString(message));
      notifyWindow.FrameRectangle = MainFrame.Instance.DesktopClientBounds;
      MainFrame.Own(notifyWindow);
      notifyWindow.Notify();
    }

    /// <summary>
    ///  Show the upgrade status and start the firmware upgrade if it is confirmed.
    /// </summary>
    /// <param name="caption">Caption of the dialog.</param>
    /// <param name="detection">Detection result of the connected hearing instruments.</param>
    /// <param name="results">Results per side.</param>
    /// <param name="bDoNotShowAgain">Sides whose upgrade recommendation shall be suppressed.</param>
    public static bool DisplayUpgradeStatus(string caption, DetectionResult detection, FittingResult[] results, bool[] bDoNotShowAgain) {

      DialogResult result = DialogResult.OK;
      bool bCancel = true;
      using(FormFittingResult form = new FormFittingResult(caption, results, true, bDoNotShowAgain)) {
        result = form.ShowDialog();
      }
      FittingResult[] newResults = new FittingResult[2];
      if(result == DialogResult.OK) {
        // Check if HI connected matches HI mode
        string[] hiProductID = CommonData.CurrentHiProductIDs;
        // For each detected side, a product ID that differs from the selected one turns the result
        // into an error and blocks the firmware upgrade.
        foreach(Side side in detection.Side) {
          if(!String.IsNullOrEmpty(hiProductID[side]) && hiProductID[side] != detection.HiProductID[side]) {
            // set errormessage
            // message: Connected Hearing Instrument doesn't match the selected Hearing Instrument
            //          Please restart first and then select the Hearing Instrument again.
            string message = GuiStrings.GetString("Msg.ConnectedHidoesntMatchSelectedHi");
            message += GuiStrings.GetString("\n\n");
            message += GuiStrings.GetString("Msg.ReselectHi");

            newResults[side] = new FittingResult(false, message);
            result = DialogResult.No;
            bCancel = false;
          }
        }
      }

      // Returns true when the upgrade was started or the mismatch error was shown; false when the
      // user cancelled.
      if(bCancel) {
        if(result == DialogResult.OK) {
          Commands.Execute(Commands.CmdFirmwareUpgrade, typeof(FormFirmwareUpgrade), detection);

        } else {
          bCancel = false;
        }
      } else {
        using(FormFittingResult form = new FormFittingResult(caption, newResults)) {
          form.ShowDialog();
          bCancel = true;
        }
      }

      // save suppress flag
      foreach(Side side in new Side(bDoNotShowAgain)) {
        SetHideUpgradeRecommended(detection.SerialNumber[side], true);
      }

      return bCancel;
    }

    /// <summary>
    /// Shows a dialog that informs the user that the desired hi version and the version from the fitting do not match.
    /// </summary>
    /// <param name="e">the event args</param>
    public static void ShowHiModelConflict(WorkflowEventArgs e) {
      using(FormHiVersionMismatch form = new FormHiVersionMismatch(e.HiVersionConflictException, true, !e.NoUpgradeButton, !e.NoCancelButton)) {
        e.Answer = form.ShowDialog();
      }
    }

    /// <summary>
    /// Show a dialog that informs the user that the desired hi version has no correct firmware/software version
    /// </summary>
    /// <param name="ex">the exception containing the needed infos</param>
    public static void ShowHiModelConflict(HiVersionConflictException ex) {
      using(FormHiVersionMismatch form = new FormHiVersionMismatch(ex)) {
        form.ShowDialog();
      }
    }

    /// <summary>
    /// Provides a dialog that informs the user that the 
    /// sides have been swapped upon sense hi
    /// </summary>
    /// <param name="args">Event args.</param>
    public static void SideMismatch(WorkflowEventArgs args) {
      FittingResult[] results = new FittingResult[2];
      results[0] = null;
      results[1] = null;

      string text = GuiStrings.GetString("Msg.HiOppositeSide", new object[] { "\n" });
      // Slot 0 is left, slot 1 is right; a side that did not swap keeps null.
      if((args.Side == Side.Left) || (args.Side == Side.Both)) {
        results[0] = new FittingResult(false, text);
      }
      if((args.Side == Side.Right) || (args.Side == Side.Both)) {
        results[1] = new FittingResult(false, text);
      }

      using(FormFittingResult form = new FormFittingResult(GuiStrings.GetString("Msg.SideMismatch"), results)) {
        DialogResult dr = form.ShowDialog();
        args.Answer = dr;
      }
    }

    #region Recalculate

    /// <summary>
    /// Opens a small dialog if recalculation is necessary (dirty).
    /// </summary>
    /// <returns>
    /// True, when closed by OK, False if canceled.
    /// </returns>
    public static bool QueryRecalculate() {
      if(FittingUtils.CurrentPatient != null) {
        RecalcResult[] required = CommonData.RecalcNode.QueryRecalculation();
        Side recalcSide;
        // Recalculates only the sides whose data is dirty. Returns false without a dialog when
        // neither side needs it.
        if((required[Side.Left] == RecalcResult.UpdateDirty) && (required[Side.Right] == RecalcResult.UpdateDirty)) {
          recalcSide = Side.Both;
        } else if(required[Side.Left] == RecalcResult.UpdateDirty) {
          recalcSide = Side.Left;
        } else if(required[Side.Right] == RecalcResult.UpdateDirty) {
          recalcSide = Side.Right;
        } else {
          return false;
        }

        Recalculate(recalcSide, 0, true);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Recalculates the active sides ( = the visible sides)
    /// </summary>
    public static bool Recalculate() {
      bool dialogOpen = false;
      // When any fitting dialog is open, the current form is not asked to update, and a full
      // recalculation follows directly.
      foreach(Form form in Application.OpenForms) {
        if(form is FormDialogBase) {
          dialogOpen = true;
          break;
        }
      }
      if(!dialogOpen) {
        UpdateEventArgs e = new UpdateEventArgs();
        // The current form may already recalculate during its update; that counts as success.
        MainFormManager.Instance.CurrentForm.UpdateData(e);
        if(e.Recalculated) {
          return true;
        }
      }
      return Recalculate(FittingSides.ToSide(), 0, true);
    }

    /// <summary>
    /// Recalculates the gains.
    /// </summary>
    /// <param name="side">Specifies the side.</param>
    /// <param name="programId">Specifies the program which shall be recalculated.</param>
    /// <param name="resetFineTuning">Specifies whether the fine tuning shall be reset or not.</param>
    /// <returns>True when OK, false when Cancelled.</returns>
    public static bool Recalculate(Side side, int programId, bool resetFineTuning) {
      // Uses the extended-range state of the current fitting, so a fitting must exist for the
      // given side.
      return Recalculate(side, programId, resetFineTuning, GetCurrentFitting(side).ExtendedRangeEnabled);
    }

    /// <summary>
    /// Recalculates the gains.
    /// </summary>
    /// <param name="side">Specifies the side.</param>
    /// <param name="programId">Specifies the program which shall be recalculated.</param>
    /// <param name="resetFineTuning">Specifies whether the fine tuning shall be reset or not.</param>
    /// <param name="extendedRangeEnabled">true, to enable extended range, false to disable it</param>
    /// <returns>True when OK, false when Cancelled.</returns>
    public static bool Recalculate(Side side, int programId, bool resetFineTuning, bool extendedRangeEnabled) {
      return Recalculate(side, programId, resetFineTuning, false, extendedRangeEnabled, true);
    }

    /// <summary>
    /// Recalculates the gains.
    /// </summary>
    /// <param name="side">Specifies the side.</param>
    /// <param name="programId">Specifies the program which shall be recalculated.</param>
    /// <param name="resetFineTuning">Specifies whether the fine tuning shall be reset or not.</param>
    /// <param name="resetFeedbackThresold">Specifies whether the feedback threshold test results shall be deleted or not.</param>
    /// <param name="extendedRangeEnabled">true, to enable extended range, false to disable it</param>
    /// <param name="activate">Specifies whether the HI shall be activated or not.</param>
    /// <returns>True when OK, false when Cancelled.</returns>
    public static bool Recalculate(Side side, int programId, bool resetFineTuning, bool resetFeedbackThresold, bool extendedRangeEnabled, bool activate)
    {
      // Reentrancy guard: while a recalculation dialog is open, further calls return false.
      if (_formRecalculate != null) {
        return false;
      }

      // The wizard form always recalculates all programs (ID 0) with fine tuning reset, ignoring
      // the arguments; the feedback and extended-range arguments do not apply to it.
      if (CommonData.IsWizard) {
        _formRecalculate = new FormRecalculateWiz();
        _formRecalculate.Sides = side;
        _formRecalculate.ProgramID = 0;
        _formRecalculate.ResetFineTuning = true;
      } else {
        _formRecalculate = new FormRecalculate();
        _formRecalculate.Sides = side;
        _formRecalculate.ProgramID = (ushort)programId;
        _formRecalculate.ResetFineTuning = resetFineTuning;
        _formRecalculate.ResetFeedbackThreshold = resetFeedbackThresold;
        _formRecalculate.ExtendedRangeEnabled = extendedRangeEnabled;
      }

      bool result = _formRecalculate.ShowDialog() == DialogResult.OK;

      if(result) {
        bool wasSleepingRestored = false;
        // While the driver sleeps, online activation is switched off so the notification below
        // does not activate the HI.
        if (CommonData.FacadeRoot.GetHiDriverNode().IsSleeping && GuiConfig.OnlineActivation) {
          GuiConfig.OnlineActivation = false;
          wasSleepingRestored = true;
        }
        string what = "Recalculate";

        // The choice the user made in the dialog decides which action name listeners receive.
        // Resetting the HI or fine tuning also recommends a new feedback test.
        if(_formRecalculate.ResetHI) {
          what = "ResetHI";
          CheckRecommendFeedbackMeasure(SeverityFBMeasureRecommendation.TestRequired);
        } else if(_formRecalculate.ResetProgramOptions) {
          what = "ResetProgramFeatures";
        } else if(_formRecalculate.ResetFineTuning) {
          CheckRecommendFeedbackMeasure(SeverityFBMeasureRecommendation.TestRequired);
        }

        NotifyProgramChanged(_instance, new ProgramChangedEventArgs(what, _formRecalculate.ProgramID, _formRecalculate.Sides));

        if (activate) {
          NotifyFittingChanged(_formRecalculate.Sides);
          // Online activation is only restored on the activate path. With activate false it stays
          // off.
          if (wasSleepingRestored) {
            GuiConfig.OnlineActivation = true;
          }
        }
      }

      // The field is cleared last, so the reentrancy guard holds until the dialog's work is done.
      _formRecalculate.Dispose();
      _formRecalculate = null;

      return result;
    }

    /// <summary>
    /// Calculates the prescription to create a completly new fitting.
    /// </summary>
    public static void RecalculateFromScratch() {
      RecalculateFromScratch(false);
    }

    /// <summary>
    /// Calculates the prescription to create a completely new fitting.<br/>
    /// Does not Activate the HI, but only changes the values in the fitting.
    /// </summary>
    /// <param name="inhibitOnlineActivation">set true if online activation shall be inhibited</param>
    public static void RecalculateFromScratch(bool inhibitOnlineActivation) {
      using(AppCursor.Wait()) {
        Recalculation recalculation = new Recalculation();

        // All sides with a fitting, all programs (ID 0), with every reset enabled.
        recalculation.side = FittingSides.ToSide();
        recalculation.ProgramID = 0;
        recalculation.ResetHi = true;
        recalculation.ResetFeedbackThreshold = true;
        recalculation.ResetFineTuning = true;
        recalculation.ResetProgramOptions = true;

        using(CommonData.FacadeRoot.Command(Command.RecalculateFromScratch, recalculation.side, false)) {
          CommonData.RecalcNode.Recalculate(recalculation);

          IProgramManagerNode programManager = FittingUtils.CurrentPatient.ProgramManagerNode;
          // set wizard-program based on program ID and HI setting
          programManager.ApplyChanges();
        }

        CheckRecommendFeedbackMeasure(SeverityFBMeasureRecommendation.TestRequired);
        NotifyProgramChanged(_instance, new ProgramChangedEventArgs("ResetHI", recalculation.ProgramID, recalculation.side));
        // The sender is the type, not the instance; the caller can still inhibit online
        // activation.
        NotifyFittingChanged(typeof(FittingTools), recalculation.side, inhibitOnlineActivation);
      }
    }

    /// <summary>
    ///  Calculates the prescription with limited options.<br/>
    ///  Does not Activate the HI, but only changes the values in the fitting.
    /// </summary>
    public static void RecalculateMinimal() {
      using(AppCursor.Wait()) {
        Recalculation recalculation = new Recalculation();

        // Same command as the full reset but with nothing reset; only the calculation is
        // refreshed. No fitting-changed notification is sent, so the HI is not activated.
        recalculation.side = FittingSides.ToSide();
        recalculation.ProgramID = 0;
        recalculation.ResetHi = false;
        recalculation.ResetFeedbackThreshold = false;
        recalculation.ResetFineTuning = false;
        recalculation.ResetProgramOptions = false;

        using(CommonData.FacadeRoot.Command(Command.RecalculateFromScratch, recalculation.side, false)) {
          CommonData.RecalcNode.Recalculate(recalculation);

          IProgramManagerNode programManager = FittingUtils.CurrentPatient.ProgramManagerNode;
          // no wizard-program based on program ID and HI setting
          programManager.ApplyChanges();
        }

        NotifyProgramChanged(_instance, new ProgramChangedEventArgs("ResetHI", recalculation.ProgramID, recalculation.side));
      }
    }

    /// <summary>
    ///  Check, if recalculate can be performed.
    /// </summary>
    /// <returns>Returns true if a fitting exists, false otherwise.</returns>
    public static bool CanRecalculate() {
      return FittingUtils.CurrentFitting != null;
    }

    /// <summary>
    ///  Ask for audiogram type in case of doubt.
    /// </summary>
    /// <param name="e"></param>
    public static void AskForAudiogramType(WorkflowEventArgs e) {
      using(FormAudiogramType form = new FormAudiogramType(e)) {
        if(form.ShowDialog() == DialogResult.OK) {
          if((e.Side == Side.Left) || (e.Side == Side.Both))
            e.AudiogramType[0] = form.rbACLeft.Checked ? AudiogramType.AC : AudiogramType.InSitu;

          if((e.Side == Side.Right) || (e.Side == Side.Both))
            e.AudiogramType[1] = form.rbACRight.Checked ? AudiogramType.AC : AudiogramType.InSitu;
        }
      }
    }

    #endregion

    #region Reset fine tuning

    public static void ResetFinetuning() {
      using(AppCursor.Wait()) {
        foreach(Side side in ActiveSides) {
          // Assumes every active side has a fitting; a side without one throws here.
          GetCurrentFitting(side).ResetFineTuning();
          NotifyFittingChanged(side);
        }
      }
    }

    public static void ResetFinetuning(int programId) {
      using(AppCursor.Wait()) {
        foreach(Side side in ActiveSides) {
          using(CommonData.FacadeRoot.Command(Command.EditModelProgram, side, true)) {
            // Each side is reset inside its own edit command scope; the program must exist on
            // every active side.
            GetCurrentFitting(side).GetProgramNode((ushort)programId).ResetFineTuning();
            NotifyFittingChanged(side);
          }
        }
      }
    }
    #endregion

    #region Slim tube

    /// <summary>
    ///  Is firmware upgrade needed for slim tube for given side?
    /// </summary>
    /// <param name="side">Side to check.</param>
    /// <returns>Returns true, if the upgrade for slim tube is needed.</returns>
    public static bool IsFirmwareUpgrade4SlimTubeNeeded(Side side) {
      if(side != Side.NotSet) {
        Side slimTubeSides =
          new Side(new bool[] {
            IsSlimTubeAvailable(Side.Left),
            IsSlimTubeAvailable(Side.Right)
        });

        if((slimTubeSides != Side.Both) && (slimTubeSides != side))
          return true;
      }

      return false;
    }

    /// <summary>
    ///  Get side that needs a firmware upgrade for slim tube.
    /// </summary>
    /// <param name="side">Side that shall be checked.</param>
    /// <returns></returns>
    public static Side GetFirmwareUpgradeSide4SlimTube(Side side) {
      // Collects, as flags, each requested side on which slim tube is not available.
      Side sideNeedsFirmwareUpgrade = Side.NotSet;

      foreach(ESide w in Side.Sides) {
        Side s = w;
        if(side == Side.Both || side == s) {
          if(!IsSlimTubeAvailable(s)) {
            sideNeedsFirmwareUpgrade |= s;
          }
        }
      }

      return sideNeedsFirmwareUpgrade;
    }

    /// <summary>
    /// Check if slim tube can be applied to side in case of need Firmware upgrade is availble and show a message if needed.
    /// </summary>
    /// <param name="side">Side for slim tube applying.</param>
    /// <param name="vent">Vent for the side.</param>
    public static void CheckAndSetSlimTube(Side side, Vent[] vent) {
      Side slimTubeSides =
        new Side(new bool[] {
          IsSlimTubeAvailable(Side.Left),
          IsSlimTubeAvailable(Side.Right)
      });

      // Offers the upgrade only when slim tube is missing on one side and the requested side is
      // not exactly that set. The hook is applied afterwards whether or not the user agreed.
      if(slimTubeSides != Side.Both)
        if(slimTubeSides != side)
          if(HiTools.ShowFirmwareUpgradeMsg() == DialogResult.OK)
            HiTools.DoFirmwareUpgrade4Feature();
      FittingTools.SetSlimTubeBinaural(side, vent);
    }

    /// <summary>
    ///  Set the Hook to slim tube for a given side.
    /// </summary>
    /// <param name="side">Side that shall be modified.</param>
    /// <param name="vent">Vent situation.</param>
    /// <returns></returns>
    private static bool SetSlimTube(Side side, Vent vent) {
      // Sides without slim tube support are skipped and report no change.
      if(IsSlimTubeAvailable(side)) {
        AcousticalCouplingParameters parameter = FittingUtils.CurrentPatient.GetAcousticalCoupling(side).Parameters;
        // Writes hook, vent and tube only if one of them differs, so an unchanged coupling does
        // not trigger a recalculation.
        if((parameter.Vent != vent) ||
          (parameter.Hook != Hook.SlimTube) ||
          (parameter.Tube != Tube.STD)
        ) {
          parameter.SetHook(Hook.SlimTube.ToString());
          parameter.SetVent(vent.ToString());
          parameter.SetTube(Tube.STD.ToString());
          return true;
        }
      }
      return false;
    }

    /// <summary>
    ///  Set current fitting to slim tube hook.
    /// </summary>
    /// <param name="side">Side that shall be modified.</param>
    /// <param name="vent">Vent situation.</param>
    private static void SetSlimTubeBinaural(Side side, Vent[] vent) {
      Side acousticalCouplingChanged = Side.NotSet;

      foreach(Side s in side) {
        if(SetSlimTube(s, vent[s])) {
          acousticalCouplingChanged |= s;
        }
      }

      // A NotSet side, meaning nothing changed, makes the update do nothing.
      UpdateAcousticalCouplingWithRecalc(acousticalCouplingChanged);
    }
    #endregion

    #region Acoustical Coupling

    /// <summary>
    ///  Update the acoustical coupling and do recalculate.
    /// </summary>
    /// <param name="side">Side to update.</param>
    private static void UpdateAcousticalCouplingWithRecalc(Side side) {
      if(side != Side.NotSet) {
        // The coupling is stored before the recalculation, so the recalculation uses the new
        // values.
        using(CommonData.FacadeRoot.Command(Command.UpdateAcousticalCoupling, side, true))
          FittingUtils.CurrentPatient.UpdateAcousticalCoupling(side);

        using(AppCursor.Wait()) {
          // This is only neccessary for the receiver, don't really know about vent.
          // Fine tuning is reset by FAST.
          Recalculation recalculation = new Recalculation();

          recalculation.side = side;
          recalculation.ProgramID = 0;
          recalculation.ResetHi = false;
          recalculation.ResetFeedbackThreshold = false;
          recalculation.ResetFineTuning = false;
          recalculation.ResetProgramOptions = false;

          using(CommonData.FacadeRoot.Command(Command.RecalculateFromScratch, side, true))
            CommonData.RecalcNode.Recalculate(recalculation);

          // One program-changed notification per side, each with program 0 (all programs).
          foreach(Side s in side)
            NotifyProgramChanged(_instance, new ProgramChangedEventArgs("Recalculate", 0, s));

          NotifyFittingChanged(null, ActiveSides);
        }
        // Runs after the wait cursor is released and refreshes the acoustic overview.
        CommonData.NotifyUpdateScreens(Command.RecalculateFromScratch);// Update Acoustic Overview
      }
    }

    #endregion

    /// <summary>
    /// Performs checks after a HI hardware Upgrade.
    /// </summary>
    /// <param name="upgradedSides">Array of Boolean values indicating which side was upgraded.</param>
    public static void CheckAfterHiUpgrade(bool[] upgradedSides) {
      if((upgradedSides[Side.Left] == true) ||
        (upgradedSides[Side.Right] == true)
      ) {
        CheckDisplayMeasureFBThreshold();
      }
    }

    /// <summary>
    /// Displays the notification balloon to inform the user that a feedback test is needed.
    /// </summary>
    /// <param name="severity"> minimum severity of recommendation that has to be displayed </param>
    public static void CheckRecommendFeedbackMeasure(SeverityFBMeasureRecommendation severity) {
      bool speak = false;
      // One side with a pending recommendation is enough to show the balloon once.
      if(FittingUtils.GetCurrentFitting(Side.Left) != null) {
        if(FittingUtils.GetCurrentFitting(Side.Left).GetInSituNode().FeedbackManagerNode.IsFeedbackMeasureRecommended(severity)) {
          speak = true;
        }
      }

      if(FittingUtils.GetCurrentFitting(Side.Right) != null) {
        if(FittingUtils.GetCurrentFitting(Side.Right).GetInSituNode().FeedbackManagerNode.IsFeedbackMeasureRecommended(severity)) {
          speak = true;
        }
      }

      if(speak) {
        GuiTools.ShowNotification(GuiStrings.GetString("Caption.FeedbackTest"), GuiStrings.GetString("Balloon.RunFeedbackTest"));
      }
    }

    /// <summary>
    /// Displays the notification balloon to inform the user that a feedback test is needed
    /// if the feedback threshold measurement has already been done.<br/>
    /// This is the case after acoustical coupling changes.
    /// </summary>
    public static void CheckRecommendFeedbackMeasureAfterAcousticalCouplingChange() {
      bool execute = false;
      foreach(Side aSide in FittingSides) {
        // Shown once if any fitted side already has a measurement; IsFeedbackMeasurementDone also
        // counts a side without a fitting as done.
        if((GetCurrentFitting(aSide) != null) && (IsFeedbackMeasurementDone(aSide))) {
          execute = true;
        }
      }

      if(execute) {
        GuiTools.ShowNotification(GuiStrings.GetString("Caption.FeedbackTest"), GuiStrings.GetString("Balloon.RunFeedbackTest"));
      }
    }

    /// <summary>
    /// Displays the notification balloon to inform the user that a new feedback test is requested.
    /// </summary>
    public static void CheckDisplayMeasureFBThreshold() {
      if(GetCurrentFitting(Side.Both) != null) {
        // Asks for a new test only when the extended range exists, both sides have measured (or
        // have no fitting), and the measurement was not taken in the extended range.
        if(GetCurrentFitting(Side.Both).HasExtendedRange &&
          IsFeedbackMeasurementDone() &&
          (!IsFeedbackThresholdMeasuredInExtendedRange())
        ) {
          GuiTools.ShowNotification(GuiStrings.GetString("Caption.FeedbackTest"), GuiStrings.GetString("Text.RemeasureFeedbackTest"));
        }
      }
    }

    /// <summary>
    /// Checks if feedback threshold test has been performed for the extended range
    /// </summary>
    /// <param name="side">side for the check</param>
    /// <returns>True if the test has been performed in extended range</returns>
    public static bool IsFeedbackThresholdMeasuredInExtendedRange(Side side) {
      return (GetCurrentFitting(side) != null) && (GetCurrentFitting(side).GetInSituNode().FeedbackManagerNode.IsFeedbackThresholdMeasuredInExtendedRange);
    }

    /// <summary>
    /// Checks if feedback threshold test has been performed for the extended range
    /// </summary>
    /// <returns>True if the test has been performed in extended range on both visible sides</returns>
    public static bool IsFeedbackThresholdMeasuredInExtendedRange() {
      // Only sides with a fitting are considered; with no fitting at all, the result is false.
      if(GetCurrentFitting(Side.Left) != null && GetCurrentFitting(Side.Right) != null) {    // both sides
        return IsFeedbackThresholdMeasuredInExtendedRange(Side.Left) && IsFeedbackThresholdMeasuredInExtendedRange(Side.Right);
      } else if(GetCurrentFitting(Side.Left) != null) { // only left Side
        return IsFeedbackThresholdMeasuredInExtendedRange(Side.Left);
      } else if(GetCurrentFitting(Side.Right) != null) { // only right Side
        return IsFeedbackThresholdMeasuredInExtendedRange(Side.Right);
      }

      return false;
    }

    public static bool IsFeedbackMeasurementDone(Side side) {
      // A side without a fitting counts as measured, so a single-sided fitting can pass the check
      // for both sides.
      return ((GetCurrentFitting(side) == null) || GetCurrentFitting(side).GetInSituNode().FeedbackManagerNode.IsFeedbackThresholdMeasured);
    }

    public static bool IsFeedbackMeasurementDone() {
      return IsFeedbackMeasurementDone(Side.Left) && IsFeedbackMeasurementDone(Side.Right);
    }

    /// <summary>
    ///  Ask for a change of the fitting mode.<br/>
    ///  The change depends on
    ///  <ul>
    ///   <li>the mode property of the the current HI</li>
    ///   <li>the station/country where this product is used</li>
    ///   <li>whether the user has already answered this question</li> 
    ///  </ul>
    /// </summary>
    /// <param name="hiProductID"></param>
    public static void QueryChangeFittingMode(string[] hiProductID) {
      // The field doubles as a guard against nested proposals while the form is shown.
      if(_formFittingMode == null) {
        IPreferencesNode preferencesNode = CommonData.FacadeRoot.GetPreferencesNode();

        ModeSwitchReason switchReason = preferencesNode.NeedsToProposeFittingModeChange(hiProductID);

        if(switchReason != ModeSwitchReason.NoSwitch) {
          // display special message for country australia
          CheckCountrySpecificFittingFormula();

          using(_formFittingMode = new FormChangeFittingMode(true)) {
            _formFittingMode.SelectedMode = preferencesNode.ProposedFittingMode(hiProductID);
            _formFittingMode.SwitchReason = switchReason;
            _formFittingMode.ModeIsProposed = true;
            // Without product IDs, the mode change forces a recalculation.
            _formFittingMode.ForceRecalculate = hiProductID == null;
            _formFittingMode.ShowDialog();
          }
          // Cleared after the using block; the form is already disposed at this point.
          _formFittingMode = null;

          using(CommonData.FacadeRoot.Command(Command.ChangeFittingMode, Side.Both, false)) {
            // Records that the proposal has been made, whatever the user chose.
            preferencesNode.RememberFittingModeChangeProposed();
          }
        }
      }
    }

    public static void CheckCountrySpecificFittingFormula() {
      // show this message for everybody station/country and mode only once.
      // temporary solution: towards Australia and mode starter, standard, premium 
      string station =  ChinookConfig.Country;

      // Shown at most once: the don't-show flag is set as soon as the question is asked.
      if(GuiConfig.DontShowAgainFittingFormulaDefaultsQuestion == false && station.ToLower() == "australia") {
        IPreferencesNode preferencesNode = CommonData.FacadeRoot.GetPreferencesNode();
        bool notAllDefaultValues = false;

        // check not-all-default-values
        foreach(FittingMode mode in FittingMode.GetValues()) {
          // The Standard and Custom modes are neither checked nor reset.
          if(mode != FittingMode.Standard && mode != FittingMode.Custom) {
            IBusinessAwarePreferenceCollection preferenceColl = preferencesNode.GetBusinessAwareFittingPreferences(mode);
            IEnumPreference pref = preferenceColl.GetEnumPreference(PreferenceIdCalculation.FittingFormula);
            if(pref.Value != pref.FactoryDefaultValue) {
              notAllDefaultValues = true;
              break;
            }
          }
        }

        // ask the question
        if(notAllDefaultValues) {
          DialogResult result = DialogResult.No;
          try {
            // Idle processing is paused during the question and restored in finally, even if the
            // box throws.
            Commands.Manager.IdleProcessingEnabled = false;
            result =
              ResultBox.ShowSimpleMessageBox
              (GuiStrings.GetString("JuniorMode.Msg.ResetFittingFormula.Question.Caption"),
                  GuiStrings.GetString("JuniorMode.Msg.ResetFittingFormula.Question.Message"),
                  GuiStrings.GetString("JuniorMode.Msg.ResetFittingFormula.Question.Note"),
                  SystemIcons.Question.ToBitmap(),
                  ResultBoxButtons.YesNo);

            GuiConfig.DontShowAgainFittingFormulaDefaultsQuestion = true;
          } finally {
            Commands.Manager.IdleProcessingEnabled = true;
          }

          // process answer
          if(result == DialogResult.Yes) {
            foreach(FittingMode mode in FittingMode.GetValues()) {
              if(mode != FittingMode.Standard && mode != FittingMode.Custom) {
                IBusinessAwarePreferenceCollection preferenceColl = preferencesNode.GetBusinessAwareFittingPreferences(mode);
                IEnumPreference pref = preferenceColl.GetEnumPreference(PreferenceIdCalculation.FittingFormula);
                // Each mode's formula is reset to its factory default and saved to the
                // configuration files right away.
                preferenceColl.SetPreferenceValue(PreferenceIdCalculation.FittingFormula, pref.FactoryDefaultValue);

                preferenceColl.SavePreferenceChangesToConfigFiles();
              }
            }
          }

        }
      }
    }

    /// <summary>
    /// Show a message box for messages in PFG/JR Mode.
    /// </summary>
    /// <param name="action">Action that has been executed.</param>
    /// <param name="side">Side that has been used.</param>
    /// <param name="msg">Additional message for string replacement.</param>
    public static void ShowFittingError(string action, Side side, string msg) {
      object[] replacements = { action, side, msg };
      MsgBox.Show(GuiStrings.GetString("Msg.FittingError", replacements), GuiStrings.GetString("Caption.FittingError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
    }

    #region Run automated tests

    /// <summary>
    /// Run Automated StAT/MPAT/StT Tests
    /// </summary>
    /// <param name="whichTest">Allowed input: AFT, MFT, STT</param>
    /// <param name="programId">ID of the program number</param>
    public static void RunAutomatedTests(string whichTest, int programId) {
      using(OpenFileDialog ofd = new OpenFileDialog()) {
        ofd.Title = "Open " + whichTest + " test file";
        ofd.InitialDirectory = @"c:\";
        ofd.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
        ofd.FilterIndex = 1;
        ofd.RestoreDirectory = true;

        if(ofd.ShowDialog() == DialogResult.OK) {
          MsgBox msgbox = MsgBox.ShowModeless(MainFrame.Instance,
            string.Format("Running automated " + whichTest + " test file\n" + "{0}\n" + "Please wait...", ofd.FileName), SystemIcons.Information);
          try {
            // Right is preferred when both sides are fitted; the program ID must exist on that
            // side.
            Side side = FittingSides.Contains(Side.Right) ? Side.Right : Side.Left;
            IProgramNode program = GetCurrentFitting(side).GetProgramNode((ushort)programId);
            switch(whichTest) {
              case "AFT":
                program.RunAutomatedAFTModifierTests(ofd.FileName);
                break;
              case "MFT":
                program.RunAutomatedMFTModifierTests(ofd.FileName);
                break;
              case "STT":
                program.RunAutomatedSTTModifierTests(ofd.FileName);
                break;
              default:
                throw new ArgumentException("Invalid argument '" + whichTest + "'");
            }
          } finally {
            // The modeless "please wait" box is closed even if a test throws, including for an
            // unknown test name.
            msgbox.Close();
          }

          MsgBox.Show(
            string.Format("Automated tests complete for\n{0}", ofd.FileName),
            "Test complete", MessageBoxButtons.OK, MessageBoxIcon.Exclamation
          );
        }
      }
    }
    #endregion

    #region Dump display I/O Shape

    /// <summary>
    ///  Dump display IO Shape content into a mcl file.
    /// </summary>
    /// <param name="side">Side that is used for dumping IOShape.</param>
    public static void DumpDisplayIOShape(Side side) {
      DumpDisplayIOShape(side, 0);
    }

    /// <summary>
    ///  Dump display IO Shape content into a mcl file.
    /// </summary>
    /// <param name="side">Side that is used for dumping IOShape.</param>
    /// <param name="programId">Program identifier if specific program shall be dumped, 0 for the current (or master) program.</param>
    public static void DumpDisplayIOShape(Side side, ushort programId) {
      IFittingNode fitting = GetCurrentFitting(side);

      if(fitting == null)
        return;
      ushort programIndex = programId;

      // 0 stands for the currently active program.
      if(programIndex == 0) {
        programIndex = fitting.ActiveProgramId;
      }

      using(SaveFileDialog saveFileDialog = new SaveFileDialog()) {
        saveFileDialog.Title = "Dump display IO-Shape";
        saveFileDialog.DefaultExt = ".txt";

        saveFileDialog.FileName = GetDumpIOShapeName(side, programIndex);
        // The dialog result is ignored: the name is stored and the dump is written even if the
        // user cancels.
        saveFileDialog.ShowDialog();

        SetDumpIOShapeName(side, saveFileDialog.FileName, programIndex);

        fitting.GetProgramNode(programIndex).DumpDisplayIOShape(saveFileDialog.FileName);
      }
    }

    private static void SetDumpIOShapeName(Side side, string name, ushort programId) {
      if(_ioShapeDumpName[(int)side].Contains(programId))
        _ioShapeDumpName[(int)side][programId] = name;
      else
        _ioShapeDumpName[(int)side].Add(programId, name);
    }

    private static string GetDumpIOShapeName(Side side, ushort programId) {
      bool replace = (_ioShapeDumpHiName[(int)side] != CommonData.GetCurrentHiName(side));

      // IOShape name has not been created yet.
      if(!_ioShapeDumpName[(int)side].Contains(programId) ||
        // HI name has changed since previous dump, so new name should be created
        replace
      ) {
        _ioShapeDumpHiName[(int)side] = CommonData.GetCurrentHiName(side);
        // The slash is replaced because it would be read as a path separator.
        _ioShapeDumpHiName[(int)side] = _ioShapeDumpHiName[(int)side].Replace('/', '_');

        Assembly asm = Assembly.GetExecutingAssembly();
        string version = asm.GetName().Version.ToString();
        string[] versionParts = version.Split(new char[] { '.' });
        string partVersion = "_" + versionParts[0] + "." + versionParts[1];

        // Name IOShape Data Dump with Side and HIName.
        string sValue = ApplicationEnvironment.Instance.LogDirectory + @"\IOShapeDump_" + side.ToString("T") + "_" + _ioShapeDumpHiName[(int)side] + partVersion + "_Prog" + programId.ToString("00") + ".txt";

        if(_ioShapeDumpName[(int)side].Contains(programId))
          _ioShapeDumpName[(int)side][programId] = sValue;
        else
          _ioShapeDumpName[(int)side].Add(programId, sValue);
      }

      return _ioShapeDumpName[(int)side][programId] as string;
    }
    #endregion

    #region Import Audiological Data

    public static void ImportAudiologicalData() {
      using(OpenFileDialog ofd = new OpenFileDialog()) {
        ofd.Title = "Import Audiological Data";
        ofd.DefaultExt = ".txt";
        ofd.RestoreDirectory = true;
        ofd.CheckFileExists = true;
        if(_importAudiologicalDataPath.Length > 0)
          ofd.InitialDirectory = _importAudiologicalDataPath;

        if(ofd.ShowDialog() == DialogResult.OK) {
          // The folder is remembered for the next import during this session.
          _importAudiologicalDataPath = Path.GetDirectoryName(ofd.FileName);
          ImportAudiologicalData(ofd.FileName);
        }
      }
    }

    private static void ImportAudiologicalData(string aFilename) {
      // The reader is shared by every step below; each step seeks back to the start before
      // reading.
      StreamReader tr = new StreamReader(aFilename);
      // The file must contain a "SideSelector" line; without a usable side the import stops before
      // anything changes.
      Side side = IADGetSide(tr);
      if(side == Side.NotSet) {
        MessageBox.Show("No valid side specified!", "Import Audiological Data");
        return;
      }

      IFittingNode fitting = GetCurrentFitting(side);
      if(fitting == null) {
        MessageBox.Show(string.Format("Current patient has no fitting for [{0}]", side.ToString()),
          "Import Audiological Data");
        return;
      }

      ICurrentPatient currentPatient = FittingUtils.CurrentPatient;
      AcousticTransfer acousticTransfer = currentPatient.GetAcousticalCoupling(side).AcousticTransfer;
      Audiogram newAudiogram = currentPatient.GetDiagnostics(side).Audiogram;
      FrequencyResponse newReaddata = null;

      bool doPrecalc = false;
      bool updateDiags = false;
      bool updateAudiogram = false;

      // Each audiogram part is read on its own; a missing or broken tag leaves the existing
      // measurement unchanged.
      newAudiogram.AC = IAD_ReadAndAssignAudiogram(tr, newAudiogram.AC, "ACFrequency", "ACValues", out updateAudiogram);
      updateDiags |= updateAudiogram;
      newAudiogram.BC = IAD_ReadAndAssignAudiogram(tr, newAudiogram.BC, "BCFrequency", "BCValues", out updateAudiogram);
      updateDiags |= updateAudiogram;
      newAudiogram.UCL = IAD_ReadAndAssignAudiogram(tr, newAudiogram.UCL, "UCLFrequency", "UCLValues", out updateAudiogram);
      updateDiags |= updateAudiogram;

      // Try reading RECD (First "Add" might fail)...
      try {
        tr.BaseStream.Seek(0, SeekOrigin.Begin);
        tr.DiscardBufferedData();
        newReaddata = FrequencyResponse.FrequencyResponseFrom(tr, "RECDFrequency", "RECDValues", ",");
        // RECD is only applied when the coupling already has an RECD object; otherwise the data is
        // dropped.
        if((newReaddata.Count > 0) && (acousticTransfer.Recd != null)) {
          doPrecalc = true;
          acousticTransfer.Recd.Points = newReaddata;
        }
      } catch { }

      // Try reading OEG...
      try {
        tr.BaseStream.Seek(0, SeekOrigin.Begin);
        tr.DiscardBufferedData();
        newReaddata = FrequencyResponse.FrequencyResponseFrom(tr, "REURFrequency", "REURValues", ",");
        if(newReaddata.Count > 0) {
          doPrecalc = true;
          // Any OEG read from the file replaces the existing one and is marked as an average.
          acousticTransfer.Oeg = new Oeg(DataSource.Average, newReaddata);
        }
      } catch { }

      // Diagnostics and coupling are updated only if something was read, each in its own command.
      if(updateDiags) {
        using(CommonData.FacadeRoot.Command(Command.UpdateDiagnostics, side, false))
          currentPatient.UpdateDiagnostics(side);
      }
      if(doPrecalc)
        using(CommonData.FacadeRoot.Command(Command.UpdateAcousticalCoupling, side, false))
          currentPatient.UpdateAcousticalCoupling(side);

      // Having the freq response updated...
      FacadeRoot.FireEvent(null, new WorkflowEventArgs(WorkflowEventArgs.EAction.DataSourcesWritten, side));
    }

    private static AudiogramMeasurement IAD_ReadAndAssignAudiogram(StreamReader aReader, AudiogramMeasurement aAudio,
      string aFrequencyTag, string aValueTag, out bool aUpdate) {

      aUpdate = false;
      AudiogramMeasurement tAudio = aAudio;

      // Try read...
      try {
        // FrequencyResponseFrom reads from the current position, so the stream is rewound for
        // every tag.
        aReader.BaseStream.Seek(0, SeekOrigin.Begin);
        aReader.DiscardBufferedData();
        FrequencyResponse tReaddata = FrequencyResponse.FrequencyResponseFrom(aReader, aFrequencyTag, aValueTag, ",");

        if(tReaddata.Count > 0) {
          aUpdate = true;
          // A new measurement is created only when none exists and data was found.
          if(tAudio == null)
            tAudio = new AudiogramMeasurement(DataSource.Average, tReaddata, new MeasurementConditions());
          else
            tAudio.Points = tReaddata;
        }
      } catch { }

      return tAudio;
    }

    private static Side IADGetSide(StreamReader aReader) {
      Side returnValue = Side.NotSet;

      string lineData;
      while((lineData = aReader.ReadLine()) != null)
        if(lineData.IndexOf("SideSelector") == 0) {
          string[] splittedLine = lineData.Split(new char[] { ';' });

          if(splittedLine.Length == 4) {
            returnValue = new Side(splittedLine[3]);
            break;
          }
        }

      return returnValue;
    }
    #endregion

    #region Display Curve Dump Name

    public static void SetCurveDisplayName(Side side, string name) {
      // The side index is a Side, whereas the getter casts to int.
      _curveDisplayName[side] = name;
    }

    public static string GetCurveDisplayName(Side side) {
      bool replace = (_curveDisplayHiName[(int)side] != CommonData.GetCurrentHiName(side));
      // An empty stored name or a different HI name triggers a new default name.
      if(_curveDisplayName[(int)side] == "" || replace) {
        _curveDisplayHiName[(int)side] = CommonData.GetCurrentHiName(side);
        _curveDisplayHiName[(int)side] = _curveDisplayHiName[(int)side].Replace('/', '_');

        Assembly asm = Assembly.GetExecutingAssembly();
        string version = asm.GetName().Version.ToString();
        string[] versionParts = version.Split(new char[] { '.' });
        string partVersion = "_" + versionParts[0] + "." + versionParts[1];

        string sValue = ApplicationEnvironment.Instance.LogDirectory + @"\CurveDisplayTest_" + side.ToString("T") + "_" + _curveDisplayHiName[(int)side] + partVersion + ".txt";
        _curveDisplayName[(int)side] = sValue;
      }
      return _curveDisplayName[(int)side];
    }
    #endregion

    #region Feedback Threshold Name for Stringify CTest
    public static string GetFeedbackDumpName(Side side) {
      string hiName = CommonData.GetCurrentHiName(side);
      hiName = hiName.Replace('/', '_');

      Assembly asm = Assembly.GetExecutingAssembly();
      string version = asm.GetName().Version.ToString();
      string[] versionParts = version.Split(new char[] { '.' });
      string partVersion = "_" + versionParts[0] + "." + versionParts[1];

      string fileName = ApplicationEnvironment.Instance.LogDirectory + @"\FeedbackThreshold_" + side.ToString("T") + "_" + hiName + partVersion + ".txt";
      return fileName;
    }
    #endregion

    #region FeatureList Dump Name

    public static string GetFeatureListName(Side side) {
      bool replace = (_featureListHiName[(int)side] != CommonData.GetCurrentHiName(side));
      if(_featureListName[(int)side] == "" || replace) {
        _featureListHiName[(int)side] = CommonData.GetCurrentHiName(side);

        Assembly asm = Assembly.GetExecutingAssembly();
        string version = asm.GetName().Version.ToString();
        string[] versionParts = version.Split(new char[] { '.' });
        string partVersion = "_" + versionParts[0] + "." + versionParts[1];

        // Unlike the other dump names, the stored HI name keeps its slashes; they are replaced
        // only in the file name.
        _featureListName[(int)side] = ApplicationEnvironment.Instance.LogDirectory + @"\features_" + side.ToString("T") + "_"
            + _featureListHiName[(int)side].Replace('/', '_') + partVersion + ".txt";
      }
      return _featureListName[(int)side];
    }

    public static void SetFeatureListName(Side side, string name) {
      _featureListName[(int)side] = name;
    }
    #endregion

    #region Wireless HI

    /// <summary>
    /// In case of zooming, checks if MyPilot and Wireless are selected and optionally shows a error message.
    /// </summary>
    /// <returns>true if everything is ok, false if user cancels.</returns>
    public static bool CheckZoomControl() {
      // Zoom control needs both conditions; otherwise the user may let the code enable wireless
      // and add the accessory.
      return (IsMyPilotSelected && IsWirelessHiEnabled) || ResolveWirelessHiDialog(false);
    }

    /// <summary>
    /// Checks if Wireless is enabled and optionally shows a error message.
    /// </summary>
    /// <returns>true if everything is ok, false if user cancels.</returns>
    public static bool CheckWirelessHiEnabled() {
      return IsWirelessHiEnabled || ResolveWirelessHiDialog(true);
    }

    public static void SetWirelessHiMode(bool value) {
      // Writes the mode only when it actually changes; "ActiveHighRate" turns it on, "Off" turns
      // it off.
      if((!IsWirelessHiEnabled && value == true) || (IsWirelessHiEnabled && !value)) {
        using(CommonData.FacadeRoot.Command(Command.WirelessHiMode, FittingUtils.CurrentFitting.Side, false)) {
          Wireless.SetMode(value ? "ActiveHighRate" : "Off");
        }
      }
    }

    public static bool IsWirelessSupported {
      get {
        // Checks the fitting first, because Wireless dereferences the current fitting.
        return FittingUtils.CurrentFitting != null && Wireless != null;
      }
    }

    public static bool IsWirelessHiEnabled {
      get {
        IWirelessB wireless = Wireless;
        // Any mode other than "Off" counts as enabled; no feature means disabled.
        return wireless != null ? wireless.Mode.Value != "Off" : false;
      }
    }

    public static bool IsMyPilotSelected {
      get {
        return AccessoriesHelper.GetAccessoryNode("MyPilot", 0) != null;
      }
    }

    private static IWirelessB Wireless {
      get {
        return FittingUtils.CurrentFitting.GetFeature(typeof(IWirelessB)) as IWirelessB;
      }
    }

    private static bool ResolveWirelessHiDialog(bool wirelessHiOnly) {
      string msg = GetMessageString(wirelessHiOnly);
      string msgTitle = GuiStrings.GetString(wirelessHiOnly ? "Text.Wireless" : "ProgramType.Prog_DirectionalListening");
      // calculation takes some time, so notify first.
      if(MsgBox.Show(msg, msgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
        ResolveWirelessHiProblem(wirelessHiOnly);
        return true;
      }

      return false;
    }

    private static void ResolveWirelessHiProblem(bool wirelessHiOnly) {
      SetWirelessHiMode(true);

      // The accessory is added only on the zoom path and only if it is missing.
      if(!wirelessHiOnly && !IsMyPilotSelected) {
        AccessoriesHelper.AddAccessory("MyPilot");
      }
    }

    private static string GetMessageString(bool wirelessHiOnly) {
      if(wirelessHiOnly)
        return GuiStrings.GetString("Accessories.Msg.EnableWireless");
      if(!IsMyPilotSelected && !IsWirelessHiEnabled)
        return GuiStrings.GetString("ZoomControl.Msg.SelectMyPilotAndEnableWireless");
      if(!IsMyPilotSelected)
        return GuiStrings.GetString("ZoomControl.Msg.SelectMyPilot");
      if(!IsWirelessHiEnabled)
        return GuiStrings.GetString("ZoomControl.Msg.EnableWireless");
      return string.Empty;
    }
    #endregion

    #region Transfer Fitting

    /// <summary>
    /// Export Fitting data to file.
    /// </summary>
    public static void ExportSettingsToFile() {
      using(SaveFileDialog sfd = new SaveFileDialog()) {
        IPersonalData personalData = FittingUtils.CurrentPatient.GetPersonalData();

        using(AppCursor.Wait()) {
          sfd.Title = GuiStrings.GetString("Caption.ExportFittingData");
          sfd.Filter = string.Format(GuiStrings.GetString("Caption.ExportFittingFileFilter") + " (*.{0})|*.{0}", "tfb");
          sfd.FilterIndex = 0;
          sfd.DefaultExt = "tfb";
          // The default name is last name, plus first name when present, with spaces as
          // underscores.
          sfd.FileName = personalData.LastName.Replace(' ', '_');
          if(!string.IsNullOrEmpty(personalData.FirstName)) {
            sfd.FileName = sfd.FileName + "_" + personalData.FirstName.Replace(' ', '_');
          }
          // Can return an empty string when the test file cannot be written; the dialog then
          // starts without a name.
          sfd.FileName = ValidateFileName(sfd.FileName, sfd.DefaultExt, false);
        }

        if(sfd.ShowDialog(MainFrame.Instance) == DialogResult.OK) {
          CommonData.SaveTransferFittingData(true, sfd.FileName);
        }
      }
    }

    /// <summary>
    /// Validate given file name with different parameters.
    /// </summary>
    /// <param name="fileName">Target file name.</param>
    /// <param name="extension">File extension to be used.</param>
    /// <param name="hasDir">Flag to indicate if target file path is within user profile direcory.</param>
    /// <returns>Valid file name.</returns>
    private static string ValidateFileName(string fileName, string extension, bool hasDir) {
      if(!string.IsNullOrEmpty(fileName)) {
        // Characters not allowed in Windows file names are replaced by '_'.
        foreach(char choice in new char[] { '/', '*', '?', '\"', '<', '>', '|' }) {
          fileName = fileName.Replace(choice, '_');
        }
        // Without a directory, backslash and colon are also replaced, so the name stays a bare
        // file name.
        if(!hasDir) {
          fileName = fileName.Replace('\\', '_').Replace(':', '_');
        }
        string completeFileName = fileName;
        bool fileExists = false;
        bool fileOK = false;
        try {
          if(!hasDir) {
            // Tests writability under the roaming application data folder.
            completeFileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData).TrimEnd(new char[] { '\\' }) + '\\' + fileName;
            if(!string.IsNullOrEmpty(extension)) {
              completeFileName += '.' + extension;
            }
          }

          fileOK = fileExists = File.Exists(completeFileName);

          // Writability is proved by creating the file once; the file is deleted afterwards if it
          // did not exist before.
          if(!fileOK) {
            // file does not exist
            // try to create it
            StreamWriter sw = new StreamWriter(completeFileName);
            sw.WriteLine(completeFileName);
            sw.Close();
            fileOK = true;
          }
        } catch { }
        if(!fileOK) {
          fileName = string.Empty;
        } else if(!fileExists) {
          try {
            File.Delete(completeFileName);
          } catch { }
        }
      }
      return fileName;
    }

    /// <summary>
    /// Method to access the transfer fitting process by FIT scripting interface.
    /// </summary>
    /// <param name="settingsData">Settings data from file or HI.</param>
    /// <returns>Program numbers with a flag whether the program could be filled.</returns>
    public static IDictionary<int, bool> ImportFittingSettings(ITransferFittingData settingsData) {
      Dictionary<int, bool> progState = new Dictionary<int, bool>();

      iPfgReporting iPfgReporting = new iPfgReporting();

      Side side;
      // Binaural data or a binaural fitting imports both sides; otherwise left is preferred when
      // it has data.
      if(settingsData.IsBinaural || FittingUtils.CurrentFitting.IsBinaural)
        side = Side.Both;
      else if(settingsData.IsFittingAvailable(Side.Left))
        side = Side.Left;
      else
        side = Side.Right;

      using(CommonData.FacadeRoot.Command(Command.ImportFittingSettings, side, false)) {
        // 1. apply patient specific data
        // anamnese data
        FittingUtils.CurrentPatient.ClientType = (ClientType)Enum.Parse(typeof(ClientType), settingsData.ClientType);

        // formula mapping (has to be set first, because of diagnostic, which implies a precalculation and with it the target)
        using(CommonData.FacadeRoot.Command(Command.EditClientProfile, Side.Both, false))
          foreach(Side aSide in Side.Sides)
            if(FittingUtils.GetCurrentFitting(aSide) != null) {
              IHearingInstrumentData aHIData = settingsData.HearingInstrumentData[(int)aSide];
              if(aHIData != null) {
                string targetFormula = GetSupportedFormula(aHIData.FittingFormula, aSide);
                FittingUtils.CurrentPatient.SetTargetFormula(aSide, targetFormula);
              }
            }

        // 2. perform recalculated and set fine tuning state to initialized
        // costumization
        FittingUtils.CurrentPatient.CalculateTarget();
        // Stays true until the final recalculation; fine tuning below happens while it is set.
        FittingUtils.CurrentPatient.GetRecalcNode().IsTransferFittingActive = true;

        Recalculation recalculation = new Recalculation();
        recalculation.side = side;
        {
          recalculation.audiogramType[Side.Left] = GetAudiogramType(Side.Left);
          recalculation.audiogramType[Side.Right] = GetAudiogramType(Side.Right);

          recalculation.ResetHi = false;
          recalculation.ProgramID = 0;
          recalculation.ResetFeedbackThreshold = true;
          recalculation.ResetFineTuning = true;
          recalculation.ResetProgramOptions = true;
        }
        // A full recalculation with fine tuning, feedback and options reset, followed by clearing
        // manual programs and both push buttons, so the imported program chain starts empty.
        FittingUtils.CurrentPatient.GetRecalcNode().Recalculate(recalculation);
        FittingUtils.CurrentPatient.ProgramManagerNode.ApplyChanges();
        FittingUtils.CurrentPatient.ProgramManagerNode.ClearManualPrograms();
        FittingUtils.CurrentPatient.ProgramManagerNode.SetNone(ProgramSelectorID.PushButton1);
        FittingUtils.CurrentPatient.ProgramManagerNode.SetNone(ProgramSelectorID.PushButton2);


        // program independent data
        // experienceLevel
        FittingUtils.CurrentPatient.ExperienceLevel = FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetIpfgExperienceLevel(settingsData.ExperienceLevel);
        // occlusionLevel
        FittingUtils.CurrentPatient.Occlusion = FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetIpfgOcclusionLevel((int)settingsData.OcclusionLevel);
        // levelCompression
        FittingUtils.CurrentPatient.SetGlobalDegreeOfCompression(Side.Left,
          FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetIpfgGlobalDegreeOfCompression(settingsData.GlobalDegreeOfCompression[Side.Left]));
        FittingUtils.CurrentPatient.SetGlobalDegreeOfCompression(Side.Right,
          FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetIpfgGlobalDegreeOfCompression(settingsData.GlobalDegreeOfCompression[Side.Right]));

        // ensure that no empty manual programms are used in the user value rule. This is especially the case in HIS:BTE/SE.
        if(FittingUtils.CurrentPatient.ProgramManagerNode.GetAutoPilotProgramItems().Length < 1)
          foreach(ProgramSelectorID pgramSelect in FittingUtils.CurrentPatient.ProgramManagerNode.GetManualProgramSelectors()) {
            FittingUtils.CurrentPatient.ProgramManagerNode.SetNone(pgramSelect);
          }



        // 3. perform program dependent action
        // program selection
        // program preselect to get the correct program index for the selection mapping
        IList<ProgramStructureItem> programStructure = 
          settingsData.HearingInstrumentData[settingsData.IsFittingAvailable(Side.Left) ? Side.Left : Side.Right].ProgramStructure;

        Dictionary<int, IProgram> cachedPrograms = new Dictionary<int, IProgram>();
        IProgram prog = null;

        // set program chain
        foreach(ProgramStructureItem prgStruct in programStructure) {
          ProgramTypeBaseType type;
          ProgramTypeBaseType baseType = ProgramTypeBaseType.None;
          int variation = 0;
          // User-defined programs carry their base type in AppSpecificType; all others carry their
          // own type there.
          if(prgStruct.MainUsageProgram.StartsWith("UserDefined")) {
            baseType = (ProgramTypeBaseType)Enum.Parse(typeof(ProgramTypeBaseType), prgStruct.AppSpecificType, true);

            type = ProgramTypeBaseType.UserDefinedProgram;
          } else {
            // all other PropertyPrograms
            type = (ProgramTypeBaseType)Enum.Parse(typeof(ProgramTypeBaseType), prgStruct.AppSpecificType, true);
          }

          // add program selections
          for(int i = 0; i < prgStruct.AccessMethods.Count; i++) {
            ProgramSelectorID programSelectorId = FittingUtils.CurrentPatient.TransferFittingNode.MappingHelper.GetIpfgAccessMethod(prgStruct.AccessMethods[i]);
            
            // ProgramID cannot be identified directly via current structure, but PP selection method
            if(programSelectorId == ProgramSelectorID.NotDefined) {
              // Unmapped access methods are skipped, except program sequences, which go to the
              // first manual selector.
              if(prgStruct.AccessMethods[i].StartsWith("ProgramSequence"))
                programSelectorId = ProgramSelectorID.DefaultManual1;
              else
                continue;
            }

            programSelectorId = GetNextFreeProgramSelector(programSelectorId);

            switch(programSelectorId) {
              case ProgramSelectorID.DefaultAutopilot:
              case ProgramSelectorID.Telecoil:
              case ProgramSelectorID.RocketButton: {
                  IProgramNode programNode = null;
                  // For the automatic selector, the first automatic program of the same type is
                  // used.
                  if(programSelectorId == ProgramSelectorID.DefaultAutopilot) {
                    foreach(IProgramItem item in FittingUtils.CurrentPatient.ProgramManagerNode.GetAutoPilotProgramItems()) {
                      programNode = FittingUtils.CurrentPatient.ProgramManagerNode.GetProgram(item.ProgramId);
                      if(programNode != null && programNode.ProgramItem.Type == type) {
                        break;
                      }
                      programNode = null;
                    }                
                  } else if(FittingUtils.CurrentPatient.ProgramManagerNode.IsSelectorEnabled(programSelectorId)) {
                    programNode = FittingUtils.CurrentPatient.ProgramManagerNode.GetProgram(programSelectorId);
                  }
                  // The first program found per program number is cached and later receives the
                  // per-program data.
                  if(programNode != null && !cachedPrograms.ContainsKey(prgStruct.ProgramNr)) {
                    cachedPrograms.Add(prgStruct.ProgramNr, programNode.Program);
                  }
                  if(progState.ContainsKey(prgStruct.ProgramNr)) {
                    // A program number counts as filled if any of its access methods succeeded.
                    progState[prgStruct.ProgramNr] = progState[prgStruct.ProgramNr] | programNode != null;
                  } else {
                    progState.Add(prgStruct.ProgramNr, programNode != null);
                  }
                }
                break;
              default: {
                  IProgramItem programItem = new ProgramItem(type, baseType);
                  ProgramManagerErrorCodes errorCode = FittingUtils.CurrentPatient.ProgramManagerNode.SetProgramItem(programSelectorId, programItem, true, false, ref prog);
                  if(!cachedPrograms.ContainsKey(prgStruct.ProgramNr)) {
                    cachedPrograms.Add(prgStruct.ProgramNr, prog);
                    if(prog != null && prog.ProgramItem.Type == ProgramTypeBaseType.UserDefinedProgram) {
                      // numbering scheme: UserDefinedProgram<Enum value as int><Space><one based variation number>
                      int.TryParse(prgStruct.ProgramName.Substring(prgStruct.ProgramName.LastIndexOf(" ") + 1), NumberStyles.Any, CultureInfo.InvariantCulture, out variation);
                    }
                  }

                  // log success or failure
                  if(progState.ContainsKey(prgStruct.ProgramNr)) {
                    progState[prgStruct.ProgramNr] = progState[prgStruct.ProgramNr] | errorCode == ProgramManagerErrorCodes.Success;
                  } else {
                    progState.Add(prgStruct.ProgramNr, errorCode == ProgramManagerErrorCodes.Success);
                  }

                }
                break;
            }
          }

          // save manual user programs naming and variation
          // ProgramType.UserDefinedProgram.UserDefinedPrograms.Variation[0]=Test
          string key = "ProgramType."+ type + (type == ProgramTypeBaseType.UserDefinedProgram ? string.Format(".{0}.Variation[{1}]", baseType, variation) : string.Empty);
          ICustomResources custRes = iPfgReporting.GetCustomisableParagraphs(DictionaryOwner.HearingInstrumentModel);
          string nametag = custRes.GetString(key, null, DictionaryOwner.User, CultureInfo.InvariantCulture);
          if(!string.IsNullOrEmpty(prgStruct.CustomProgramName)) {
            // A custom name is written only when a user entry exists or a variation is known, it
            // differs, and the key is in the filter keys.
            if(string.IsNullOrEmpty(nametag) && variation <= 0) {
              // tag does not exist - do nothing (use standard tag from Patron)
            } else {
              if(nametag != prgStruct.CustomProgramName) {
                // tag is not set or is different - write custom value
                ICustomResources custResOwner = iPfgReporting.GetCustomisableParagraphs(DictionaryOwner.User);
                if(custResOwner != null) {
                  if(custResOwner.IsInFilterKeys(key)) {
                    custResOwner.SetResource(key, prgStruct.CustomProgramName, DictionaryOwner.User, CultureInfo.InvariantCulture);
                    custResOwner.CommitChanges();
                  }
                }
              }
            }
          }
        }

        // reload dictionary
        iPfgReporting.GetCustomisableParagraphs(DictionaryOwner.User).ReLoad();

        // apply program specific changes changes (e.g. programs available)
        // if no selector was enabled for HIS:BTE/SE set program 1 as manual
        FittingUtils.CurrentPatient.ProgramManagerNode.ApplyChanges();
        // When no program ended up assigned, a basic program on the first manual selector is the
        // fallback.
        if(FittingUtils.CurrentPatient.ProgramManagerNode.GetAutoPilotProgramItems().Length < 1 && FittingUtils.CurrentPatient.ProgramManagerNode.GetAllProgramItems().Length < 1) {
          IProgramItem programItem = new ProgramItem(ProgramTypeBaseType.Basic, ProgramTypeBaseType.None);
          ProgramManagerTools.SetProgramItem(ProgramSelectorID.DefaultManual1, programItem);
          FittingUtils.CurrentPatient.ProgramManagerNode.ApplyChanges();
        }

        // don't forget the wizard program for the fine tuning operation
        IProgramItem[] updatedProgramList = FittingUtils.CurrentPatient.ProgramManagerNode.GetAllProgramItems();
        foreach(IProgramItem program in updatedProgramList) {
          foreach(Side aSide in Side.Sides) {
            // 4.modify existing program by setting? 
            Side s = aSide;
            IFittingNode fitting = FittingUtils.GetCurrentFitting(s);
            if(fitting != null) {
              IProgramNode programNode = fitting.GetProgramNode(program.ProgramId);
              IHearingInstrumentData hiData = settingsData.HearingInstrumentData[(int)s];
              if(hiData != null) {
                // Throws if the formula string is not a FormulaID member.
                FormulaID targetFormula = (FormulaID)Enum.Parse(typeof(FormulaID), hiData.FittingFormula);
                // MaxOutputLimit is implicetly set through target calculation
                // activate fitting and do first fine tuning in form of [programNode.ApplyRealEarTarget();]
                programNode.ApplyRealEarTarget(hiData.RealEarInsertionGain, targetFormula);
              }
            }
          }
        }

        // set program specific data
        foreach(KeyValuePair<int, IProgram> pair in cachedPrograms) {
          foreach(Side aSide in Side.Sides) {
            // 5. losses related to hi features
            Side s = aSide;
            IHearingInstrumentData hiData = settingsData.HearingInstrumentData[(int)s];
            if(hiData != null) {
              ProgramStructureItem programData = hiData.GetProgramByNr(pair.Key);
              if(programData != null && pair.Value != null && pair.Value[s] != null) {
                IFrequencyCompressionA freqcomp =
                  pair.Value[s].GetFeature(typeof(IFrequencyCompressionA)) as IFrequencyCompressionA;

                // Frequency - Compression supported
                if(freqcomp != null) {
                  if(programData.FrequencyCompression.FeatureState == FrequencyCompressionData.State.NotSupported) {
                    freqcomp.Enabled = false;
                  } else {
                    freqcomp.Enabled = programData.FrequencyCompression.FeatureState == FrequencyCompressionData.State.On;

                    // Values outside the dynamic range are clamped to its nearest bound.
                    if(freqcomp.Compression.DynamicRange.IsInRange(programData.FrequencyCompression.Slope.Value)) {
                      freqcomp.SetCompression(programData.FrequencyCompression.Slope.Value);
                    } else {
                      if(programData.FrequencyCompression.Slope.Value > freqcomp.Compression.DynamicRange.MaxValue) {
                        freqcomp.SetCompression(freqcomp.Compression.DynamicRange.MaxValue);
                      } else if(programData.FrequencyCompression.Slope.Value < freqcomp.Compression.DynamicRange.MinValue) {
                        freqcomp.SetCompression(freqcomp.Compression.DynamicRange.MinValue);
                      }
                    }

                    if(freqcomp.CutOffFrequency.DynamicRange.IsInRange(programData.FrequencyCompression.CutOffFrequency.Value)) {
                      freqcomp.SetCutOffFrequency(programData.FrequencyCompression.CutOffFrequency.Value);
                    } else {
                      if(programData.FrequencyCompression.CutOffFrequency.Value > freqcomp.CutOffFrequency.DynamicRange.MaxValue) {
                        freqcomp.SetCutOffFrequency(freqcomp.CutOffFrequency.DynamicRange.MaxValue);
                      } else if(programData.FrequencyCompression.CutOffFrequency.Value < freqcomp.CutOffFrequency.DynamicRange.MinValue) {
                        freqcomp.SetCutOffFrequency(freqcomp.CutOffFrequency.DynamicRange.MinValue);
                      }
                    }
                  }
                }

                string curveInputMode = GetCurveInputMode(pair.Value[s].ProgramItem.Type, pair.Value[s].ProgramItem.BaseType, s);
                //Only if they could used a new program to fine tune or if the data was not restored actually
                // 6. fine tuning 
                //   a. expansion
                if(programData.CurveInputMode == curveInputMode && programData.DeltaFineTuningExpansionShape != null
                  && programData.DeltaFineTuningGainShape != null && programData.DeltaFineTuningMpo != null) {

                  pair.Value[s].ApplyDeltaFineTuning(programData.DeltaFineTuningExpansionShape, programData.DeltaFineTuningGainShape, programData.DeltaFineTuningMpo);
                }

                // activate changes made
                pair.Value[s].ApplyChanges();
              }
            }
          }
        }

        foreach(IProgramItem program in updatedProgramList) {
          bool wizardProgram = false;
          // Programs not filled from the import take the base program's delta fine tuning.
          foreach(IProgram cached in cachedPrograms.Values) {
            if(cached != null && cached.ProgramItem.ProgramId == program.ProgramId) {
              wizardProgram = true;
              break;
            }
          }
          if(!wizardProgram) {
            foreach(Side aSide in Side.Sides) {
              Side s = aSide;
              // 4.modify existing program by setting? 
              IFittingNode fitting = FittingUtils.GetCurrentFitting(s);
              if(fitting != null) {
                IProgramNode programNode = fitting.GetProgramNode(program.ProgramId);
                if(programNode != null && settingsData.HearingInstrumentData[(int)s] != null) {
                  ProgramStructureItem baseProgram = settingsData.HearingInstrumentData[(int)s].GetBaseProgram();
                  if(baseProgram != null && baseProgram.DeltaFineTuningExpansionShape != null
                    && baseProgram.DeltaFineTuningGainShape != null && baseProgram.DeltaFineTuningMpo != null) {
                    programNode.Program.ApplyDeltaFineTuning(baseProgram.DeltaFineTuningExpansionShape, baseProgram.DeltaFineTuningGainShape, baseProgram.DeltaFineTuningMpo);
                  }
                  programNode.Program.ApplyChanges();
                }
              }
            }
          }
        }

        // finish fitting after settings have been written
        Recalculation finishingRecalculation = new Recalculation();
        {
          finishingRecalculation.side = side;
          finishingRecalculation.ProgramID = 0;
          // !!! Only activate is allowed for writing hi driver parameters
          finishingRecalculation.KeepResponse = true;
          finishingRecalculation.ResetFineTuning = false;

          finishingRecalculation.ResetHi = false;
          finishingRecalculation.ResetFeedbackThreshold = true;
          finishingRecalculation.ResetProgramOptions = true;
        }

        using(AppCursor.Wait()) {
          // this recalculation does now omly activate the HI
          using(CommonData.FacadeRoot.Command(Command.RecalculateFromScratch, side, false)) {
            CommonData.RecalcNode.Recalculate(finishingRecalculation);
          }
        }
        // Cleared after the finishing pass. An exception above leaves it set.
        FittingUtils.CurrentPatient.GetRecalcNode().IsTransferFittingActive = false;
        NotifyFittingChanged(side);
      }
      // The feedback test is always recommended after an import, since the thresholds were reset.
      GuiTools.ShowNotification(GuiStrings.GetString("Caption.FeedbackTest"), GuiStrings.GetString("Balloon.RunFeedbackTest"));

      return progState;
    }

    /// <summary>
    /// Determin the inputmode in program from the programming scheme.
    /// </summary>
    /// <param name="type">The program type.</param>
    /// <param name="baseType">The program base type.</param>
    /// <param name="side">The side.</param>
    /// <returns>The curveinput mode (MIC, TCOIL, FM or HIBAN).</returns>
    public static string GetCurveInputMode(ProgramTypeBaseType type, ProgramTypeBaseType baseType, Side side) {
      string curveInputMode = "MIC";
      IFittingNode fitting = FittingUtils.CurrentFitting[side];

      // Telephone or telecoil becomes TCOIL, and FM types become FM, but only if the fitting has
      // that input; otherwise MIC is kept. HIBAN is checked on the type, not the base type.
      if(type == ProgramTypeBaseType.Telephone || baseType == ProgramTypeBaseType.Telephone ||
        type == ProgramTypeBaseType.Telecoil || baseType == ProgramTypeBaseType.Telecoil) {
        if(fitting != null && fitting.HasTCoil) {
          curveInputMode = "TCOIL";
        }
      } else if(
        type == ProgramTypeBaseType.FMT || baseType == ProgramTypeBaseType.FMT ||
        type == ProgramTypeBaseType.FMA || baseType == ProgramTypeBaseType.FMA) {
        if(fitting != null && fitting.HasFM) {
          curveInputMode = "FM";
        }
      } else {
        if(type == ProgramTypeBaseType.BihearingMode || type == ProgramTypeBaseType.BihearingWirelessLinking) {
          curveInputMode = "HIBAN";
        }
      }

      return curveInputMode;
    }

    /// <summary>
    /// Checks if selector is "free" (Not occupied).
    /// </summary>
    /// <param name="selectorID">ID of the selector that hte application wants to occupy.</param>
    /// <returns>The ID of the selector that can actually be occupied.</returns>
    private static ProgramSelectorID GetNextFreeProgramSelector(ProgramSelectorID selectorID) {
      // one selector can only occupy one program

      ProgramSelectorID[] occupied = FittingUtils.CurrentPatient.ProgramManagerNode.GetManualProgramSelectors();

      // A free, non-manual selector is returned unchanged; manual selectors are always moved to
      // the first empty manual selector.
      if(Array.IndexOf(occupied, selectorID) < 0) {
        // human interface selectors can be occupied multible times
        ProgramSelectorID[] multipleUsageSelectors = new ProgramSelectorID[] { ProgramSelectorID.DefaultManual1,
          ProgramSelectorID.DefaultManual2, ProgramSelectorID.DefaultManual3, ProgramSelectorID.DefaultManual4,
          ProgramSelectorID.DefaultManual5 };

        if(Array.IndexOf(multipleUsageSelectors, selectorID) < 0) {
          return selectorID;
        }
      }

      // Returns the first manual selector without a program, or NotDefined if all are used (or
      // none exist, with the original ID returned).
      foreach(ProgramSelectorID occ in occupied) {
        if(FittingUtils.CurrentPatient.ProgramManagerNode.GetProgramItem(occ).Type == ProgramTypeBaseType.None) {
          selectorID = occ;
          break;
        } else {
          selectorID = ProgramSelectorID.NotDefined;
        }
      }

      return selectorID;
    }

    /// <summary>
    ///  Get audiogram type to use for a given side.
    /// </summary>
    /// <param name="side">Side to be used.</param>
    /// <returns>Returns AC or InSitu according to decision algorithm.</returns>
    private static AudiogramType GetAudiogramType(Side side) {
      Diagnostics diags = FittingUtils.CurrentPatient.GetDiagnostics(side);
      // In-situ is chosen only when its AC part is complete at the configured frequencies (or none
      // are configured), it is newer than the audiogram, and it is marked for precalculation.
      if((diags != null) && (diags.InSituAudiogram != null) && (diags.InSituAudiogram.AC != null)) {
        bool isInSituComplete = false;
        double[] mandatoryFrequencies = ChinookConfig.GetInsituAudiometryMandatoryHTLFrequenciesAsDouble();

        if(mandatoryFrequencies == null) {
          isInSituComplete = true;
        } else {
          isInSituComplete = diags.InSituAudiogram.IsMeasurementComplete(AudiogramMeasurementType.AC, mandatoryFrequencies);
        }

        if(isInSituComplete == true) {
          DateTime acTime = diags.Audiogram.ModificationTime;
          DateTime insituTime = diags.InSituAudiogram.ModificationTime;
          if(acTime < insituTime && diags.InSituAudiogram.AC.UseForPrecalculation) {
            return AudiogramType.InSitu;
          }
        }
      }

      return AudiogramType.AC;
    }

    /// <summary>
    /// Check if formula is supported by HI and returns supported one if not supported.
    /// </summary>
    /// <param name="mappedFormulaID">formula ID received from file or hi.</param>
    /// <param name="side">current selected side.</param>
    /// <returns>The supported target formula ID.</returns>
    public static string GetSupportedFormula(string mappedFormulaID, Side side) {
      string formula = mappedFormulaID;

      switch(mappedFormulaID) {
        // formula could not be found in mapping table
        case "UnknownFormula":
          // An unmapped formula keeps the side's current formula.
          return FittingUtils.CurrentPatient.GetTargetFormula(side);
      }

      // OK, it has successfully readout
      formula = mappedFormulaID;
      IHiSelectionInfo hiSelInfo = FittingUtils.GetCurrentHiSelectionInfo(side);
      // Without selection info, the mapped formula is used without checking it.
      if(hiSelInfo == null)
        return formula;

      IEnumValueRange targetFormulas =
        FittingUtils.FacadeRoot.GetFittingFormulaNode().GetTargetFormulas(hiSelInfo.HIID);

      if(targetFormulas != null && !targetFormulas.IsInRange(formula)) {
        // An unsupported formula from the same family is replaced by the first supported one with
        // that prefix; otherwise the current formula is kept.
        if(formula.StartsWith("NewPhonakDigital")) {
          // first supported formula of the same kind, otherwise the default value
          formula = FittingUtils.CurrentPatient.GetTargetFormula(side);
          foreach(string supportedFormula in targetFormulas.Values) {
            if(supportedFormula.StartsWith("NewPhonakDigital")) {
              formula = supportedFormula;
              break;
            }
          }
        } else {
          // no NewPhonakDigitial type (more Target48 or DSL)
          // set default value
          formula = FittingUtils.CurrentPatient.GetTargetFormula(side);
        }
      }

      return formula;
    }
    #endregion
  }
}
