/*
 * Defines the steps of a hearing-instrument fitting wizard and the table that holds them.
 * WizFittingSteps registers every step both in its base table and in a private list that keeps
 * their order, and uses that list for step numbers and for finding a step's key or group from a
 * form type. Each step gives the form type to show, the keys of its next and previous steps, and
 * CheckNextStep/CheckPrevStep guards that can ask, show an error or block a move. The data-logging
 * steps and the tuning step share static state: a helper that ShouldShow or
 * CheckDataLoggingSelection fills in, a detection-failed flag, and a visited flag. Routing to and
 * past data logging depends on that state, and a patient change resets parts of it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Step table for the wizard. Each step is kept in registration order so that the steps can be
    /// numbered and found by form type.
    /// </summary>
    public class WizFittingSteps : FittingStepTable
    {
        /// <summary>
        /// Holds the steps in the order AddStep received them. GetStepNumber, FindKey and FindGroup
        /// all walk or index this list, so its order is the wizard's numbering order.
        /// </summary>
        private readonly ArrayList _orderedList = new ArrayList();
        public WizFittingSteps()
        {
            // In Noah mode the client, client-entry and audiogram steps are never registered, so
            // InstrumentsFittingStep becomes step 1.
            if (!CommonData.IsNoah)
            {
                AddStep(new ClientFittingStep());
                AddStep(new ClientEntryFittingStep());
                AddStep(new AudiogramFittingStep());
            }
            AddStep(new InstrumentsFittingStep());
            AddStep(new FeedbackFittingStep());
            AddStep(new AcousticParamsFittingStep());
            AddStep(new TuningFittingStep());
            AddStep(new DataLoggingOverviewFittingStep());
            AddStep(new DataLoggingUserPreferenceFittingStep());
            AddStep(new EndFittingStep());
            AddStep(new AccessorySynchronizationStep());
            AddStep(new InstructionMoviesFittingStep());
        }

        /// <summary>
        /// Adds the step to the ordered list and to the base table together, so the two always hold
        /// the same steps.
        /// </summary>
        private void AddStep(FittingStep fittingStep)
        {
            _orderedList.Add(fittingStep);
            Add(fittingStep);
        }

        public ArrayList OrderedList
        {
            get { return _orderedList; }
        }

        /// <summary>
        /// Gives a 1-based position. For example, outside Noah mode ClientFittingStep is 1 and
        /// InstrumentsFittingStep is 4. A step that is not in the list gives IndexOf -1, so the
        /// result is 0.
        /// </summary>
        public int GetStepNumber(FittingStep fittingStep)
        {
            return _orderedList.IndexOf(fittingStep) + 1;
        }

        /// <summary>
        /// Returns the key of the first step whose Form equals formType, or Undefined if none
        /// matches. Reading Form is not free of effects: for the data-logging steps it may return
        /// null, and it assigns the helper to the form class's static DLHelper.
        /// </summary>
        public FittingStepKey FindKey(Type formType)
        {
            foreach (FittingStep step in _orderedList)
            {
                if (step.Form == formType)
                {
                    return step.Key;
                }
            }
            return FittingStepKey.Undefined;
        }

        /// <summary>
        /// Works like FindKey but returns the group given as the second base constructor argument.
        /// For example, a FormFeedbackWiz type maps to group Instruments, not Feedback.
        /// </summary>
        public FittingStepKey FindGroup(Type formType)
        {
            foreach (FittingStep step in _orderedList)
            {
                if (step.Form == formType)
                {
                    return step.Group;
                }
            }
            return FittingStepKey.Undefined;
        }

        /// <summary>
        /// Every read calls ShouldShow(true). That clears and re-reads the shared data-logging
        /// helper and may show a busy message while reading from the instrument. It gives
        /// DataLoggingOverview when logging data is available and Fitting when it is not.
        /// </summary>
        public static FittingStepKey InitialTunigStep
        {
            get
            {
                if (DataLoggingOverviewFittingStep.ShouldShow(true))
                {
                    return FittingStepKey.DataLoggingOverview;
                }
                else
                {
                    return FittingStepKey.Fitting;
                }
            }
        }
    }

    /// <summary>
    /// First step of the wizard. It shows the client list, and its tool buttons depend on whether a
    /// patient is selected.
    /// </summary>
    public class ClientFittingStep : FittingStep
    {
        public ClientFittingStep()
            : base(FittingStepKey.Client, FittingStepKey.Client)
        {
            // The New entry goes to client entry only after the current patient has been
            // unselected. Delete and DisplayAll stay on the client list.
            AddToolEntry(FittingStepKey.ClientEntry, _tagNew, ToolSelect_NewClient);
            AddToolEntry(FittingStepKey.ClientEntry, _tagEdit);
            AddToolEntry(FittingStepKey.Client, _tagDelete, ToolSelect_DeleteClient);
            AddToolEntry(FittingStepKey.Client, _tagDisplayAll, ToolSelect_DisplayAllClients);
            // Enables or disables the Edit and Delete buttons again whenever the selected patient
            // changes.
            ClientTools.SelectedPatientChanged += ClientTools_SelectedPatientChanged;
        }

        #region Overrides of FittingStep

        public override Type Form
        {
            get { return typeof(FormClientList); }
        }

        public override FittingStepKey NextStep
        {
            get { return FittingStepKey.Audiogram; }
        }

        /// <summary>
        /// There is no step before the client list, so CheckPrevStep reports StartOfPage.
        /// </summary>
        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.Undefined; }
        }

        public override void Initialized()
        {
            base.Initialized();
            // An empty patient list gets a hint balloon. Terminate disposes it.
            if (ClientTools.NumberOfPatients == 0)
            {
                ShowEmptyClientListBalloon();
            }
            UpdateEnableButtons();
        }

        private void UpdateEnableButtons()
        {
            // Only entries whose control is a platform Button are touched. Other controls keep
            // their Enabled state.
            foreach (ToolEntry entry in ToolEntries)
            {
                if (entry.Control is ZalleRo.AppPlatform.Gui.Button)
                {
                    entry.Control.Enabled = IsButtonEnabled(entry.Label);
                }
            }
        }

        private bool IsButtonEnabled(string label)
        {
            // && binds tighter than ||, so the check reads (not Delete and not Edit) or a patient
            // is selected. With no patient selected, Delete gives false, while New and DisplayAll
            // give true.
            return label != _tagDelete && label != _tagEdit ||
                   CommonData.AnyPatientSelected;
        }

        public override void Terminate()
        {
            base.Terminate();
            HideEmptyClientListBalloon();
        }

        #endregion

        #region Implementation of IFittingStep

        /// <summary>
        /// Moving forward needs a selected patient. Otherwise ErrorMsg reports the message and its
        /// result is returned.
        /// </summary>
        public override bool CheckNextStep()
        {
            return CommonData.AnyPatientSelected ||
                ErrorMsg("SelectPatientFirstBeforeNextStep", "NextStep");
        }
        public override bool CheckPrevStep()
        {
            return ErrorMsg("StartOfPage", "PreviousStep");
        }


        #endregion

        /// <summary>
        /// The last balloon shown, kept so that HideEmptyClientListBalloon can dispose it when the
        /// step terminates.
        /// </summary>
        MessageBalloon _balloon;
        /// <summary>
        /// Callback for the posted ShowMessageBalloon command. It expects the balloon as the first
        /// parameter and does nothing if that is not a MessageBalloon.
        /// </summary>
        void ShowBalloonHandler(ZalleRo.AppPlatform.GuiFramework.IAppCommand cmd, params object[] p)
        {
            MessageBalloon balloon = p[0] as MessageBalloon;
            if (balloon != null) balloon.Show();
        }

        void HideEmptyClientListBalloon()
        {
            if (_balloon != null)
            {
                _balloon.Dispose();
                _balloon = null;
            }
        }

        /// <summary>
        /// Anchors the balloon at the control of the first tool entry, which is the New button
        /// given the constructor's order. Showing it is deferred through Commands.Post rather than
        /// done here directly.
        /// </summary>
        void ShowEmptyClientListBalloon()
        {
            MessageBalloon balloon = new MessageBalloon();
            balloon.Parent = ToolEntries[0].Control;
            balloon.Title = GuiStrings.GetString("Caption.EmptyClientList");
            balloon.TitleIcon = ToolTipIcon.Info;
            balloon.Text = GuiStrings.GetString("Msg.EmptyClientList");
            balloon.Align = BalloonAlignment.BottomCenter;
            balloon.Timeout = 10000;

            Commands.Post(
                "ShowMessageBalloon",
                ShowBalloonHandler,
                balloon
            );
            _balloon = balloon;
        }


        /// <summary>
        /// These strings serve both as the tool-entry labels and as the values that IsButtonEnabled
        /// compares against, so renaming one changes both.
        /// </summary>
        private static String _tagNew = "New";
        private static String _tagEdit = "Edit";
        private static String _tagDelete = "Delete";
        private static String _tagDisplayAll = "DisplayAll";

        /// <summary>
        /// Leaving for a new client entry is cancelled if the current patient cannot be unselected.
        /// </summary>
        private void ToolSelect_NewClient(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !ClientTools.UnSelectPatient();
        }

        /// <summary>
        /// Blocks the edit action with an error when no patient is selected.
        /// </summary>
        private void ToolSelect_EditClient(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CommonData.AnyPatientSelected)
            {
                ErrorMsg("SelectPatientFirstBeforeNextStep", "NextStep");
                e.Cancel = true;
            }
        }

        private void ToolSelect_DeleteClient(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The delete action is cancelled when DeleteSelectedPatient returns false.
            e.Cancel = !ClientTools.DeleteSelectedPatient();
        }

        private void ToolSelect_DisplayAllClients(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Showing all clients never cancels the action.
            ClientTools.SearchAll();
            e.Cancel = false;
        }

        private void ClientTools_SelectedPatientChanged(object sender, System.EventArgs e)
        {
            UpdateEnableButtons();
        }
    }

    /// <summary>
    /// Client-entry form, grouped under Client. Leaving it in either direction requires valid form
    /// data.
    /// </summary>
    public class ClientEntryFittingStep : FittingStep
    {
        public ClientEntryFittingStep()
            : base(FittingStepKey.ClientEntry, FittingStepKey.Client)
        {
            // The Cancel entry returns to the client list, and ToolSelect_Cancel runs first.
            AddToolEntry(FittingStepKey.Client, "Cancel", ToolSelect_Cancel);
        }

        #region Overrides of FittingStep

        public override Type Form
        {
            get { return typeof(FormClientEntry); }
        }

        public override FittingStepKey NextStep
        {
            get { return FittingStepKey.Audiogram; }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.Client; }
        }

        #endregion

        #region Implementation of IFittingStep

        public override bool CheckNextStep()
        {
            return ValidateData();
        }

        public override bool CheckPrevStep()
        {
            return ValidateData();
        }

        #endregion

        /// <summary>
        /// Casts the current main form to FormClientEntry and asks it to validate. This assumes the
        /// entry form is the one showing while this step is active.
        /// </summary>
        private bool ValidateData()
        {
            FormClientEntry syncForm = MainFormManager.Instance.CurrentForm as FormClientEntry;
            return syncForm.ValidateData();
        }

        private void ToolSelect_Cancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Turns off UpdateEnabled on the entry form before the wizard moves back to the client
            // list.
            FormClientEntry syncForm = MainFormManager.Instance.CurrentForm as FormClientEntry;
            syncForm.UpdateEnabled = false;
        }
    }

    /// <summary>
    /// Audiogram step, between client and instruments. It never blocks navigation in either
    /// direction.
    /// </summary>
    public class AudiogramFittingStep : FittingStep
    {
        public AudiogramFittingStep()
            : base(FittingStepKey.Audiogram, FittingStepKey.Audiogram)
        {
        }

        #region Overrides of FittingStep

        public override Type Form
        {
            get { return typeof(FormAudiogram); }
        }

        public override FittingStepKey NextStep
        {
            get { return FittingStepKey.Instruments; }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.Client; }
        }

        #endregion

        #region Implementation of IFittingStep

        public override bool CheckNextStep()
        {
            return true;
        }

        public override bool CheckPrevStep()
        {
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Instrument selection step. Its Feedback and AcousticCoupling tool entries exist only while
    /// an instrument is selected.
    /// </summary>
    public class InstrumentsFittingStep : FittingStep
    {
        public InstrumentsFittingStep()
            : base(FittingStepKey.Instruments, FittingStepKey.Instruments)
        {
        }

        #region Overrides of FittingStep

        public override Type Form
        {
            get { return typeof(FormInstrument); }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.Audiogram; }
        }

        /// <summary>
        /// Tool entries are built at initialization and rebuilt on every HI selection change until
        /// Terminate removes the handler.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitToolEntries();
            CommonData.SelectedHIChanged += CommonData_SelectedHIChanged;
        }

        public override void Terminate()
        {
            CommonData.SelectedHIChanged -= CommonData_SelectedHIChanged;
            base.Terminate();
        }

        public override bool CheckNextStep()
        {
            return
                CommonData.AnyHiSelected ||
                ErrorMsg("SelectInstrumentFirstBeforeNextStep", "NextStep");
        }

        public override bool CheckPrevStep()
        {
            // In Noah mode no earlier steps are registered, so going back is refused with
            // StartOfPage. Otherwise it is allowed.
            return !CommonData.IsNoah ||
                ErrorMsg("StartOfPage", "PreviousStep");
        }

        /// <summary>
        /// Skips the Feedback step when the feedback measurement is already done and goes on to
        /// InitialTunigStep, which may read data logging from the instrument.
        /// </summary>
        public override FittingStepKey NextStep
        {
            get
            {
                if (FittingTools.IsFeedbackMeasurementDone())
                {
                    return WizFittingSteps.InitialTunigStep;
                }
                return FittingStepKey.Feedback;
            }
        }

        #endregion

        #region Private

        private void InitToolEntries()
        {
            // With no instrument selected the step ends up with no tool entries.
            ClearToolEntries();
            if (CommonData.AnyHiSelected)
            {
                AddToolEntry(FittingStepKey.Feedback, "Feedback", ToolSelect_FormFeedback);
                AddToolEntry(FittingStepKey.AcousticParams, "AcousticCoupling", ToolSelect_AcousticParams);
            }
        }

        /// <summary>
        /// Blocks opening Feedback when no instrument is selected.
        /// </summary>
        private void ToolSelect_FormFeedback(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CommonData.AnyHiSelected)
            {
                ErrorMsg("SelectInstrumentFirstBeforeFeedback", "Feedback");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Blocks opening the acoustic parameters when no instrument is selected.
        /// </summary>
        private void ToolSelect_AcousticParams(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CommonData.AnyHiSelected)
            {
                ErrorMsg("SelectInstrumentFirstBeforeFeedback", "Feedback");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Rebuilds the entries for the new selection and tells listeners the entries changed.
        /// </summary>
        private void CommonData_SelectedHIChanged(object sender, EventArgs e)
        {
            InitToolEntries();
            NotifyToolEntriesChanged();
        }

        #endregion
    }

    /// <summary>
    /// Feedback measurement step, grouped under Instruments. It moves on to data logging or tuning
    /// through InitialTunigStep.
    /// </summary>
    public class FeedbackFittingStep : FittingStep
    {
        public FeedbackFittingStep()
            : base(FittingStepKey.Feedback, FittingStepKey.Instruments)
        {
        }

        #region Overrides of FittingStep

        public override Type Form
        {
            get { return typeof(FormFeedbackWiz); }
        }

        public override FittingStepKey NextStep
        {
            get { return WizFittingSteps.InitialTunigStep; }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.Instruments; }
        }

        #endregion

        #region Implementation of IFittingStep

        /// <summary>
        /// When the measurement is incomplete, the user is asked whether to continue anyway. A side
        /// name is put in front of the message only when both sides are fitted and exactly one side
        /// is missing its measurement. For example, if Left is done and Right is not, the
        /// collection holds Right and the message becomes "[right label]: message". If neither side
        /// is done, the count is 2 and no prefix is added.
        /// </summary>
        public override bool CheckNextStep()
        {
            if (!FittingTools.IsFeedbackMeasurementDone())
            {
                string sideString = "";
                if (FittingTools.FittingSides.ContainsBoth)
                {
                    SideCollection sideCollection = new SideCollection();
                    foreach (Side side in FittingTools.FittingSides)
                    {
                        if (!FittingTools.IsFeedbackMeasurementDone(side))
                        {
                            sideCollection.Add(side);
                        }
                    }
                    if (sideCollection.Count == 1) // One of the sides is done.
                    {
                        sideString = GuiStrings.GetString("Msg.Side." + sideCollection.ToSide());
                        // Removes trailing colons from the localized side label, so the "[{0}]: "
                        // format does not give a doubled colon.
                        sideString = sideString.TrimEnd(':');
                    }
                }
                string msg = GetMessage("FeedbackMeasurementNotComplete");
                if (sideString != "")
                {
                    msg = string.Format("[{0}]: {1}",
                                        sideString,
                                        msg);
                }
                string caption = GetCaption("Feedback");
                DialogResult result = MsgBox.Show(msg,
                                                  caption,
                                                  MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Question);
                // Answering Yes moves on even though the measurement is incomplete. No blocks the
                // move.
                return result == DialogResult.Yes;
            }
            return true;
        }

        public override bool CheckPrevStep()
        {
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Acoustic coupling step, grouped under Instruments. It goes to Feedback or straight to
    /// tuning.
    /// </summary>
    public class AcousticParamsFittingStep : FittingStep
    {
        /// <summary>
        /// Set when the last program change carried the "Recalculate" hint. It forces NextStep to
        /// go to Feedback even if the measurement is done.
        /// </summary>
        private bool _forceFeedbackTest;

        public AcousticParamsFittingStep()
            : base(FittingStepKey.AcousticParams, FittingStepKey.Instruments)
        {
        }

        #region Overrides of FittingStep

        public override Type Form
        {
            get { return typeof(FormAcousticParamsWiz); }
        }

        public override void Initialize()
        {
            base.Initialize();
            // Reset each time the step is initialized, so a flag from an earlier visit does not
            // carry over.
            _forceFeedbackTest = false;
            FittingTools.ProgramChanged += FittingTools_ProgramChanged;
        }

        public override void Terminate()
        {
            FittingTools.ProgramChanged -= FittingTools_ProgramChanged;
            base.Terminate();
        }

        public override FittingStepKey NextStep
        {
            get
            {
                // Calls UpdateData on the current form on every read of NextStep, before the
                // feedback check.
                MainFormManager.Instance.CurrentForm.UpdateData();
                if (FittingTools.IsFeedbackMeasurementDone() && !_forceFeedbackTest)
                {
                    return WizFittingSteps.InitialTunigStep;
                }
                return FittingStepKey.Feedback;
            }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.Instruments; }
        }

        #endregion

        #region Implementation of IFittingStep

        public override bool CheckNextStep()
        {
            return true;
        }

        public override bool CheckPrevStep()
        {
            return true;
        }
        #endregion

        private void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e)
        {
            // Only the most recent program change counts: any other hint clears the flag again.
            if (e.Hint == "Recalculate")
            {
                _forceFeedbackTest = true;
            }
            else
            {
                _forceFeedbackTest = false;
            }
        }
    }

    /// <summary>
    /// Main tuning step on FormAFT. It also records, in a static flag, whether tuning has been
    /// reached.
    /// </summary>
    public class TuningFittingStep : FittingStep
    {
        public TuningFittingStep()
            : base(FittingStepKey.Fitting, FittingStepKey.Fitting)
        {
            // The DataLogging tool entry reads logging data through CheckDataLoggingSelection,
            // which cancels the switch when no helper results.
            AddToolEntry(FittingStepKey.DataLoggingOverview, "DataLogging", DataLoggingOverviewFittingStep.CheckDataLoggingSelection);
            ClientTools.SelectedPatientChanged += ClientTools_SelectedPatientChanged;
        }

        #region Overrides of FittingStep
        public override void Initialize()
        {
            base.Initialize();
            // When no logging data is shown, the step counts as visited, so the data-logging steps
            // later route to EndFitting instead of back to tuning. The call also resets and
            // re-reads the shared helper.
            if (!DataLoggingOverviewFittingStep.ShouldShow(false))
            {
                s_visitedFormAFT = true;
            }
        }

        public override void Terminate()
        {
            base.Terminate();
        }

        public override Type Form
        {
            get { return typeof(FormAFT); }
        }

        public override FittingStepKey NextStep
        {
            get { return FittingStepKey.EndFitting; }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.Instruments; }
        }

        #endregion

        #region Implementation of IFittingStep

        public override bool CheckNextStep()
        {
            return true;
        }

        public override bool CheckPrevStep()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Read by both data-logging steps to choose between Fitting and EndFitting as their next
        /// step.
        /// </summary>
        public static bool VisitedFormAFT
        {
            get { return s_visitedFormAFT; }
        }

        /// <summary>
        /// A new patient has not visited tuning yet.
        /// </summary>
        private void ClientTools_SelectedPatientChanged(object sender, System.EventArgs e)
        {
            s_visitedFormAFT = false;
        }

        /// <summary>
        /// Static, so every instance and both data-logging steps see one shared value.
        /// </summary>
        private static bool s_visitedFormAFT;
    }

    /// <summary>
    /// Data-logging overview step, grouped under Fitting. It owns the static helper and the
    /// detection flag that both data-logging steps use.
    /// </summary>
    public class DataLoggingOverviewFittingStep : FittingStep
    {
        /// <summary>
        /// Filled in by ShouldShow and CheckDataLoggingSelection, and read by the Form getters of
        /// both data-logging steps. It is null when no logging data could be read.
        /// </summary>
        private static DataLoggingHelper _dlHelper;

        public DataLoggingOverviewFittingStep()
            : base(FittingStepKey.DataLoggingOverview, FittingStepKey.Fitting)
        {
            // Clears the detection-failed flag whenever the patient changes.
            ClientTools.SelectedPatientChanged += ClientTools_SelectedPatientChanged;
        }

        internal static DataLoggingHelper DataLoggingHelper
        {
            get { return _dlHelper; }
        }

        #region Overrides of FittingStep

        /// <summary>
        /// Without a helper there is no form to show, so null is returned. Otherwise the helper is
        /// handed to the form class through its static DLHelper before the type is returned.
        /// </summary>
        public override Type Form
        {
            get
            {
                if (_dlHelper != null)
                {
                    FormDataLoggingOverviewWiz.DLHelper = _dlHelper;
                    return typeof(FormDataLoggingOverviewWiz);
                }
                return null;
            }
        }

        /// <summary>
        /// Automatic program user preference takes priority. Otherwise the step goes back to tuning
        /// if tuning has not been visited, and to EndFitting if it has.
        /// </summary>
        public override FittingStepKey NextStep
        {
            get
            {
                if (GuiOption.HasAutomaticProgramUserPreference)
                {
                    return FittingStepKey.DataLoggingUserPreference;
                }
                else if (!TuningFittingStep.VisitedFormAFT)
                {
                    return FittingStepKey.Fitting;
                }
                else
                {
                    return FittingStepKey.EndFitting;
                }
            }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.Fitting; }
        }

        #endregion

        #region Implementation of IFittingStep

        public override bool CheckNextStep()
        {
            return true;
        }

        public override bool CheckPrevStep()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Builds the string key from the enum name of this step's key, which here is
        /// "Wizard.DataLoggingOverview".
        /// </summary>
        public override string SubTitle
        {
            get { return GuiStrings.GetString("Wizard." + Enum.GetName(typeof(FittingStepKey), Key)); }
        }

        /// <summary>
        /// Tool handler that reads logging data on demand. Errors are reported as a read-from-HI
        /// result, and the switch is cancelled when no helper is available afterwards.
        /// </summary>
        public static void CheckDataLoggingSelection(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                _dlHelper = DataLoggingTools.CheckDataLogging();
            }
            catch (Exception ex)
            {
                FittingTools.ShowResult(
                    new ChinookBaseException(
                        GuiStrings.GetString("Msg.DecompressHIError"),
                        ex.InnerException),
                    FittingTools.ActiveSides.ToSide(),
                    "Command.ReadFromHi");
            }
            e.Cancel = _dlHelper == null;
        }

        /// <summary>
        /// Runs detection only until it fails once. After that the flag stays true and detection is
        /// skipped until a patient change clears it. The sides are built from which sides have a
        /// current fitting, and detection fails if the result is null or any of those sides has no
        /// ComposedHiid. For example, with only a left fitting the side is Left, and a null
        /// ComposedHiid for Left sets the flag.
        /// </summary>
        private static bool CheckDetection()
        {
            if (!_detectionFailed)
            {
                using (AppCursor.Wait())
                {
                    bool[] fitting = { FittingTools.GetCurrentFitting(Side.Left) != null, FittingTools.GetCurrentFitting(Side.Right) != null };
                    Side side = new Side(fitting);
                    DetectionResult result = null;
                    IWorkflowContext context = null;
                    result = CommonData.FacadeRoot.GetHiNode().Detect(ref context, side);
                    foreach (Side sideToIterate in side)
                    {
                        if (result == null || result.ComposedHiid[(int)sideToIterate] == null)
                        {
                            _detectionFailed = true;
                            break;
                        }
                    }
                }
            }
            return _detectionFailed;
        }

        /// <summary>
        /// Returns false without reading when logging data is already displayed, because _dlHelper
        /// was just cleared. Reading happens only if CanReadHILoggingData accepts the prepared read
        /// workflow for both sides.
        /// </summary>
        public static bool ShouldShow(bool showMessage)
        {
            // This method sets the internal member _dlHelper. After this method has been
            // executed, the property get method DataLoggingHelper called internally will
            // return either the correct value or null.
            _dlHelper = null;
            try
            {
                if (!DataLoggingTools.LoggingDataDisplayed)
                {
                    CheckDetection();
                    // With showMessage true, the same read runs inside a busy message whose text
                    // is updated once data is found to be available. Otherwise it runs silently.
                    if (showMessage)
                    {
                        using (BusyMessage msg = BusyMessage.Show(GetMessage("CheckingDataLogging")))
                        {
                            var ctxStatusInfo = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.DataLoggingReadOperations, Side.Both, false, false);
                            if (DataLoggingTools.CanReadHILoggingData(ctxStatusInfo))
                            {
                                BusyMessage.SetMesssage(GuiStrings.GetString("Caption.LoggingDataAvailable") + "\n\nReading from HI...", false);
                                _dlHelper = DataLoggingTools.CheckDataLogging();
                            }
                        }
                    }
                    else
                    {
                        var ctxStatusInfo = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.DataLoggingReadOperations, Side.Both, false, false);
                        if (DataLoggingTools.CanReadHILoggingData(ctxStatusInfo))
                        {
                            _dlHelper = DataLoggingTools.CheckDataLogging();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported through ShowResult using its inner exception. Because
                // _dlHelper was cleared before the try, ShouldShow then returns false.
                FittingTools.ShowResult(
                    new ChinookBaseException(
                        GuiStrings.GetString("Msg.DecompressHIError"),
                        ex.InnerException),
                    FittingTools.ActiveSides.ToSide(),
                    "Command.ReadFromHi");
            }
            return _dlHelper != null;
        }

        private void ClientTools_SelectedPatientChanged(object sender, System.EventArgs e)
        {
            _detectionFailed = false;
        }
        /// <summary>
        /// Static, so one patient-change handler clears it for all uses of CheckDetection.
        /// </summary>
        private static bool _detectionFailed = false;
    }

    /// <summary>
    /// User-preference page for data logging, grouped under Fitting. It shows the helper that the
    /// overview step obtained.
    /// </summary>
    public class DataLoggingUserPreferenceFittingStep : FittingStep
    {
        public DataLoggingUserPreferenceFittingStep()
            : base(FittingStepKey.DataLoggingUserPreference, FittingStepKey.Fitting)
        {
        }

        #region Overrides of FittingStep

        /// <summary>
        /// Same rule as the overview step: null when no helper is available, otherwise the helper
        /// is passed to the form's static DLHelper.
        /// </summary>
        public override Type Form
        {
            get
            {
                if (DataLoggingOverviewFittingStep.DataLoggingHelper != null)
                {
                    FormDataLoggingUserPreferenceWiz.DLHelper = DataLoggingOverviewFittingStep.DataLoggingHelper;
                    return typeof(FormDataLoggingUserPreferenceWiz);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns to tuning if it has not yet been visited, else goes on to EndFitting.
        /// </summary>
        public override FittingStepKey NextStep
        {
            get
            {
                if (!TuningFittingStep.VisitedFormAFT)
                {
                    return FittingStepKey.Fitting;
                }
                else
                {
                    return FittingStepKey.EndFitting;
                }
            }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.DataLoggingOverview; }
        }

        #endregion

        #region Implementation of IFittingStep

        public override bool CheckNextStep()
        {
            return true;
        }

        public override bool CheckPrevStep()
        {
            return true;
        }
        #endregion

        /// <summary>
        /// Picks a variant of the instruction key from the learning setting for both sides, for
        /// example "X" becomes "X.Learning". DataLoggingHelper must be non-null when this is
        /// called.
        /// </summary>
        public override string GetInstructions(string toolKey)
        {
            if (DataLoggingOverviewFittingStep.DataLoggingHelper.DLProvider(Side.Both).LearningEnabled)
            {
                toolKey += ".Learning";
            }
            else
            {
                toolKey += ".Tuning";
            }
            return base.GetInstructions(toolKey);
        }

        /// <summary>
        /// Returns the overview label whatever toolKey is passed.
        /// </summary>
        public override string GetLabel(string toolKey)
        {
            return GuiStrings.GetString("Wizard.DataLoggingOverview.Label");
        }

        /// <summary>
        /// Like GetInstructions, this dereferences the shared helper, so it needs a non-null
        /// DataLoggingHelper.
        /// </summary>
        public override string SubTitle
        {
            get
            {
                if (DataLoggingOverviewFittingStep.DataLoggingHelper.DLProvider(Side.Both).LearningEnabled)
                {
                    return GuiStrings.GetString("DataLogging.UserPreferenceLearning");
                }
                else
                {
                    return GuiStrings.GetString("DataLogging.UserPreferenceTuning");
                }
            }
        }
    }

    /// <summary>
    /// Final step. It saves the fitting, or, when smart accessories are supported and unsaved,
    /// leads on to accessory synchronization.
    /// </summary>
    public class EndFittingStep : FittingStep
    {
        /// <summary>
        /// Accessory support is sampled once in Initialize. Terminate uses the same value, so the
        /// events it removes are exactly the ones that were added.
        /// </summary>
        private bool _areAccessoriesHibanSupported;
        private bool _isLastFittingStep;

        public EndFittingStep()
            : base(FittingStepKey.EndFitting, FittingStepKey.EndFitting)
        {
            // Tool entry that opens the instruction movies, which return here.
            AddToolEntry(FittingStepKey.InstructionMovies);
        }

        public override Type Form
        {
            get
            {
                return AccessoriesHelper.AreAccessoriesHibanSupported
                    ? typeof(FormEndFittingSmartAccessoriesWiz)
                    : typeof(FormEndFittingWiz);
            }
        }

        public override void Initialize()
        {
            _areAccessoriesHibanSupported = AccessoriesHelper.AreAccessoriesHibanSupported;
            // The step is last unless accessories are supported and the accessory manager still
            // needs saving. This is computed before base.Initialize, so the value is already set
            // while the base class initializes.
            _isLastFittingStep = !_areAccessoriesHibanSupported || !CommonData.AccessoryManagerNode.NeedsToBeSaved();
            base.Initialize();

            if (_areAccessoriesHibanSupported)
            {
                AccessoriesHelper.AccessoryChanged += AccessoriesHelper_AccessoryChanged;
                FittingTools.FittingChanged += FittingTools_FittingChanged;
            }
        }

        private void FittingTools_FittingChanged(object sender, EventArgs e)
        {
            NotifyAccessoryNavigationFlowChanged();
        }

        private void AccessoriesHelper_AccessoryChanged(object sender, AccessoriesHelper.AccessoryEventArgs e)
        {
            NotifyAccessoryNavigationFlowChanged();
        }

        /// <summary>
        /// Recomputes the last-step state and notifies only when it actually changed, which avoids
        /// redundant navigation updates on every accessory or fitting event.
        /// </summary>
        private void NotifyAccessoryNavigationFlowChanged()
        {
            bool isLastFittingStep = !_areAccessoriesHibanSupported || !CommonData.AccessoryManagerNode.NeedsToBeSaved();
            if (_isLastFittingStep != isLastFittingStep)
            {
                _isLastFittingStep = isLastFittingStep;
                NotifyNavigationFlowChanged();
            }
        }

        public override void Terminate()
        {
            if (_areAccessoriesHibanSupported)
            {
                AccessoriesHelper.AccessoryChanged -= AccessoriesHelper_AccessoryChanged;
                FittingTools.FittingChanged -= FittingTools_FittingChanged;
            }
            base.Terminate();
        }

        /// <summary>
        /// Undefined ends the wizard here. Otherwise Next leads to accessory synchronization.
        /// </summary>
        public override FittingStepKey NextStep
        {
            get { return IsLastFittingStep ? FittingStepKey.Undefined : FittingStepKey.AccessorySynchronization; }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.Fitting; }
        }

        /// <summary>
        /// When this is the last step, Next sets the wireless mode if wireless is supported,
        /// performs the final save and returns false, so the wizard does not advance itself.
        /// </summary>
        public override bool CheckNextStep()
        {
            if (!IsLastFittingStep)
            {
                return true;
            }

            if (FittingTools.IsWirelessSupported)
            {
                FittingTools.SetWirelessHiMode(AccessoriesHelper.IsAccessoryHibanSelected);
            }
            
            FormEndFittingWiz.FinalSave();
            return false;
        }

        public override bool CheckPrevStep()
        {
            return true;
        }

        public override bool IsLastFittingStep
        {
            get { return _isLastFittingStep; }
        }

        /// <summary>
        /// The same label and instructions are returned for every tool key.
        /// </summary>
        public override string GetLabel(string toolKey)
        {
            return GuiStrings.GetString("Wizard.EndFittingSmartAccessories.Label");
        }

        public override string GetInstructions(string toolKey)
        {
            return GuiStrings.GetString("Wizard.EndFittingSmartAccessories.Instructions");
        }
    }

    /// <summary>
    /// Accessory synchronization, reached from EndFitting when accessories need saving. It is
    /// always the last step.
    /// </summary>
    public class AccessorySynchronizationStep : FittingStep
    {
        /// <summary>
        /// False while a synchronization is running, which disables wizard navigation.
        /// </summary>
        private bool _isNavigationEnabled = true;

        public AccessorySynchronizationStep()
            : base(FittingStepKey.AccessorySynchronization, FittingStepKey.EndFitting)
        {
        }

        public override Type Form
        {
            get { return typeof(FormAccessorySynchronizationWiz); }
        }
        
        public override void Initialize()
        {
            base.Initialize();
            AccessoriesHelper.AccessorySynchronizationRunning += AccessoriesHelper_AccessorySynchronizationRunning;
        }

        private void AccessoriesHelper_AccessorySynchronizationRunning(object sender, AccessoriesHelper.AccessorySynchronizationRunningEventArgs e)
        {
            // Equal values mean the running state changed. For example, if navigation is enabled
            // and IsRunning is true, it becomes disabled and listeners are notified. A repeated
            // IsRunning true finds the values already different and does nothing.
            if (_isNavigationEnabled == e.IsRunning)
            {
                _isNavigationEnabled = !e.IsRunning;
                NotifyNavigationFlowChanged();
            }
        }

        public override void Terminate()
        {
            AccessoriesHelper.AccessorySynchronizationRunning -= AccessoriesHelper_AccessorySynchronizationRunning;
            base.Terminate();
        }

        public override FittingStepKey NextStep
        {
            get { return FittingStepKey.Undefined; }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.EndFitting; }
        }

        /// <summary>
        /// Next performs the final save and returns false, so the wizard does not move on.
        /// </summary>
        public override bool CheckNextStep()
        {
            FormEndFittingWiz.FinalSave();
            return false;
        }

        public override bool CheckPrevStep()
        {
            return true;
        }

        public override bool IsLastFittingStep
        {
            get { return true; }
        }

        public override bool IsNavigationEnabled
        {
            get { return _isNavigationEnabled; }
        }
    }

    /// <summary>
    /// Instruction movies, opened from the EndFitting tool entry. Both Next and Previous return to
    /// EndFitting.
    /// </summary>
    public class InstructionMoviesFittingStep : FittingStep
    {
        public InstructionMoviesFittingStep()
            : base(FittingStepKey.InstructionMovies, FittingStepKey.EndFitting)
        {
        }

        #region Overrides of FittingStep

        public override Type Form
        {
            get { return typeof(FormInstructionMovies); }
        }

        public override FittingStepKey NextStep
        {
            get { return FittingStepKey.EndFitting; }
        }

        public override FittingStepKey PrevStep
        {
            get { return FittingStepKey.EndFitting; }
        }

        #endregion

        #region Implementation of IFittingStep

        public override bool CheckNextStep()
        {
            return true;
        }

        public override bool CheckPrevStep()
        {
            return true;
        }

        #endregion
    }
}
