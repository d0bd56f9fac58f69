/*
 * Runs a Windows Forms page where the user picks a sound situation and applies paired, stepwise
 * modifications to the selected program of each selected side, shown either as a picture or as
 * response curves. OnOpening calls InitControls, which sets up the controls, fills the sound types
 * and subscribes to fitting, acoustic-parameter and parent-reload events. Choosing a sound type
 * runs UpdateSelectedProgram, which may switch the selected program and then refreshes modifiers,
 * sound display and the program caption through UpdateControls. A modifier click reaches
 * ApplyModification, which applies the change for every selected side inside a GUI-snapshot
 * command. In curve mode a timer alternates between a short check interval and a longer "applied"
 * interval to show and hide modification descriptions on the curve displays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.SoundScenes;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Implements IGuiSnapshotSupport so the snapshot command can read which control properties to
	/// capture and the description text prepared by ApplyModification.
	/// </summary>
	public class FormSTT : ZalleRo.AppPlatform.GuiFramework.FormBase, IGuiSnapshotSupport
	{
		#region Private members
		/// <summary>
		/// Timer intervals in milliseconds; timerModificationInfo_Tick and
		/// sttModifierContainer_ModifierLeave tell the two phases apart by comparing Interval with
		/// modificationAppliedShowTime, so these two values must differ.
		/// </summary>
		const int modificationInfoShowCheckTime = 200;
		const int modificationAppliedShowTime = 1000;

		private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
		private SoundTypePicturePanel soundTypePicturePanel;
		private SideSelector sideSelector;
		private MediaToolBar mediaToolBar;
		private STTModifierContainer sttModifierContainer;
		private SoundTypeSelector soundTypeSelector;
		private ZalleRo.AppPlatform.Gui.TableControl tableControl2;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl3;
		private ZalleRo.AppPlatform.Gui.RowControl rowControl4;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl4;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl5;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl6;
		private ZalleRo.AppPlatform.Gui.ColumnControl columnControl7;
		private DebugContextMenu debugContextMenu;

		/// <summary>
		/// One curve display per side, indexed by (int)side and filled by InitCurveDisplay;
		/// UpdateSoundDisplay and UpdateCurveDisplay index it, so it must be registered before they
		/// run.
		/// </summary>
		private ZalleRo.AppPlatform.Gui.CurveDisplayControl[] _curveDisplay;

		/// <summary>
		/// Set by UpdateSelectedProgram; when true, ApplyModification uses single program coupling
		/// and UpdateProgramType drops the "+" marker.
		/// </summary>
		bool _singleModification;

		/// <summary>
		/// Assigned in ApplyModification before the snapshot command is created, so the snapshot
		/// taken for that command can report it.
		/// </summary>
		string _guiSnapshotDescription;

		string[] _guiSnapshotControlProps = new string[] 
			{
				"sideSelector.SelectedSide",
				"soundTypePicturePanel.PanelType",
				"curveDisplayToolBar:cbOutput.SelectedIndex",
				"curveDisplayToolBar:cbDisplayType.SelectedIndex",
				"curveDisplayToolBar:cbOptionalCurve.SelectedIndex",
				"curveDisplayToolBar:cbFrequency.SelectedIndex",
				"soundTypeSelector.ShowAllSoundGroups",
				"soundTypeSelector:captionPanel:treeListSoundType" // Because of side affects
			};

		/// <summary>
		/// Last modifier event and control, stored by sttModifierContainer_ModifierChanged; the
		/// timer tick reuses them to show the description again after the "applied" phase, and
		/// ModifierLeave clears the control so the tick hides the info instead.
		/// </summary>
		ModifierChangedEventArgs _eLast;
		STTModifierControl _modControlLast;

		ZalleRo.AppPlatform.Gui.CaptionPanel panelModifications;
		private System.Windows.Forms.Timer timerModificationInfo;
		
		/// <summary>
		/// Per-side description text, indexed by (int)side; ShowModificationApplied only updates
		/// sides whose text is non-empty.
		/// </summary>
		string[] _infoText = new string[2];

		/// <summary>
		/// Holds GuiConfig.DontShowMPOChangedMessage as it was before curve mode forced it to true;
		/// it is written back when the panel switches to Picture and in Dispose.
		/// </summary>
		bool _dontShowMpoChangedMessageState;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Backing delegate of ProgramTypeChangedEvent; it stays null while nobody subscribes, and
		/// UpdateProgramType skips its work in that case.
		/// </summary>
		private ProgramTypeChangedDelegate fb;

		#endregion

		/// <summary>
		/// The wait cursor stays up for the whole of InitializeComponent and the two handler
		/// hookups.
		/// </summary>
		public FormSTT()
		{
			using (AppCursor.Wait())
			{
				InitializeComponent();

				this.Resize += new System.EventHandler(this.FormSTT_Resize);

				soundTypeSelector.ButtonChanged += new System.EventHandler(this.soundTypeSelector_ButtonChanged);
			}
		}

		#region IGuiSnapshotSupport Members

		/// <summary>
		/// Only the TakeGuiSnapshot command is reported, matching the command ApplyModification
		/// opens.
		/// </summary>
		Command[] IGuiSnapshotSupport.SnapshotCommands
		{
			get
			{
				return new Command[] { Command.TakeGuiSnapshot };
			}
		}

		string[] IGuiSnapshotSupport.ControlProperties
		{
			get
			{
				return _guiSnapshotControlProps;
			}
		}

		string IGuiSnapshotSupport.Description
		{
			get
			{
				return _guiSnapshotDescription;
			}
		}

		#endregion

		#region Public methods
		/// <summary>
		/// Returns the shared selection held by FittingTools, not a copy; OnClosing clears it and
		/// sideSelector_SelectedSideChanged sets it.
		/// </summary>
		public SideCollection SelectedSides
		{
			get 
			{ 
				return FittingTools.SelectedSides; 
			}
		}

		public SideCollection FittingSides
		{
			get 
			{ 
				return FittingTools.FittingSides; 
			}
		}

        public ZalleRo.AppFramework.Side AnySelectedSide
        {
            get
            {
                return this.SelectedSides.Any;
            }
        }

        /// <summary>
        /// Both accessors are Synchronized, so adds and removes lock on this instance;
        /// Delegate.Combine with a null field yields the new handler, and removing the last handler
        /// sets fb back to null.
        /// </summary>
        public event ProgramTypeChangedDelegate ProgramTypeChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.fb = (ProgramTypeChangedDelegate)System.Delegate.Combine(this.fb, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.fb = (ProgramTypeChangedDelegate)System.Delegate.Remove(this.fb, value);
            }
        }
        #endregion

        #region Protected methods

		/// <summary>
		/// The order matters: sound types must be loaded and _curveDisplay registered before
		/// UpdateControls, because UpdateModifiers reads SelectedSoundType.SituationId and
		/// UpdateSoundDisplay indexes _curveDisplay. The handlers are attached only after this
		/// first refresh.
		/// </summary>
		private void InitControls()
		{
			mediaToolBar.Initialize();

			soundTypePicturePanel.PanelType = (PanelType) GuiConfig.GetIntValue("STT.PanelType", (int) PanelType.Picture);

			FittingTools.RegisterMPOChangedEvent();

			InitActualModifiers();

			InitSideButtons(Side.NotSet);

			InitDebugContextMenu();

			InitCurveDisplay();

			InitProgramsAndSoundTypes();

			UpdateControls();
			UpdateCurveDisplay();
			BinauralCurveDisplay.ShowGraphs(FittingSides);

            sttModifierContainer.ModifierChanged += new ModifierChangedEventHandler(sttModifierContainer_ModifierChanged);
			sttModifierContainer.ModifierEnter += new ModifierChangedEventHandler(sttModifierContainer_ModifierEnter);
			sttModifierContainer.ModifierLeave += new EventHandler(sttModifierContainer_ModifierLeave);

			FittingTools.SelectedProgramChanged += new EventHandler(FittingTools_SelectedProgramChanged);
			FittingTools.ProgramChanged += new ProgramChangedEventHandler(FittingTools_ProgramChanged);
			
			CommonData.AcousticParamsChanged += new SideEventHandler(CommonData_AcousticParamsChanged);
			((FormDialogBase) Parent).Reloading += new EventHandler(this.FormSTT_Reloading);

			// In curve mode the current MPO-message setting is saved and then forced on, the same
			// way soundTypePicturePanel_ShowPictureChanged does when switching to curves.
			if(PanelType == PanelType.Curves)
			{
				_dontShowMpoChangedMessageState = GuiConfig.DontShowMPOChangedMessage;
				GuiConfig.DontShowMPOChangedMessage = true;
			}
		}

		/// <summary>
		/// Only development versions get the debug menu, whose update callback is UpdateValues;
		/// otherwise the designer-assigned context menu is removed from columnControl4.
		/// </summary>
		void InitDebugContextMenu()
		{
			if (ChinookConfig.IsDevelopmentVersion())
				debugContextMenu.Initialize("STT", new DebugContextMenu.UpdateDelegate(this.UpdateValues));
			else
				columnControl4.ContextMenu = null;
		}

		private bool IsFittingDirty()
		{
			return FittingTools.IsFittingDirty(Side.Both);
		}
		#endregion

		#region Private methods
		BinauralCurveDisplay BinauralCurveDisplay
		{
			get { return soundTypePicturePanel.BinauralCurveDisplay; }
		}
		
		PanelType PanelType
		{
			get { return soundTypePicturePanel.PanelType; }
		}
		
		bool SingleModification
		{
			get { return _singleModification; }
		}

		private void InitProgramsAndSoundTypes()
		{
			InitSoundTypes();
			UpdateSelectedSoundType();
		}

		private void UpdateControls()
		{
			panelModifications.Text = GuiStrings.GetString("Caption.STTModifierCaptionPanelText") 
                + " " + GuiOption.StringAutoPilotPrograms;

			UpdateModifiers();
			UpdateSelectedSoundData();
			UpdateProgramType();
		}

		/// <summary>
		/// The SelectedSideChanged handler is detached while the selector is enabled and set, so
		/// that if the assignment raises the event, SelectedSides and modifiers are not updated a
		/// second time. Side.NotSet, or a side not in the current selection, keeps what
		/// InitSelectedSides produced; OnReloading passes the current side to keep it.
		/// </summary>
		private void InitSideButtons(Side preferredSide)
		{
			FittingTools.InitSelectedSides();

			sideSelector.SelectedSideChanged -= new EventHandler(sideSelector_SelectedSideChanged);
			sideSelector.Enable(SelectedSides.ToSide());
			
			if(preferredSide != Side.NotSet && SelectedSides.Contains(preferredSide))
				SelectedSides.Set(preferredSide);
			
			sideSelector.SelectedSide = SelectedSides.ToSide();
			sideSelector.SelectedSideChanged += new EventHandler(sideSelector_SelectedSideChanged);
		}

		public IFittingNode GetCurrentFitting(Side side)
		{
			return FittingTools.GetCurrentFitting(side);
		}

		/// <summary>
		/// Every side uses the one global SelectedProgramID, looked up in that side's current
		/// fitting.
		/// </summary>
		public IProgramNode GetSelectedProgram(Side side)
		{
			return GetCurrentFitting(side).GetProgramNode(FittingTools.SelectedProgramID);
		}

		/// <summary>
		/// GetAutoProgramSelectionUpdate gives the single-modification flag and the candidate
		/// program IDs; only the first ID is used. If it equals the current ID, nothing changes the
		/// selection, so the controls are refreshed directly here. An empty list forces single mode
		/// and falls back to the base program of any selected side.
		/// </summary>
		public void UpdateSelectedProgram()
		{
			ushort[] programIdentifier;
			_singleModification = STT.GetAutoProgramSelectionUpdate(SelectedSoundType.SituationId, out programIdentifier);
			
			if(programIdentifier.Length > 0)
			{
				ushort newProgramId = programIdentifier[0];
				if(newProgramId != FittingTools.SelectedProgramID)
					FittingTools.SelectedProgramID = newProgramId;
				else
					UpdateControls();
			}
			else
			{
				_singleModification = true;
				FittingTools.SelectedProgramID = GetCurrentFitting(AnySelectedSide).BaseProgramId;
				UpdateControls();
			}
			UpdateDisabledButtonText();
		}

		public IProgramNode GetSelectedProgram()
		{
			return GetSelectedProgram(this.SelectedSides.Any);
		}

		/// <summary>
		/// The tuning interface of the selected program on whichever selected side Any returns.
		/// </summary>
		public ISoundTypeTuning STT
		{
			get 
			{ 
				return GetSelectedProgram().STTInterface;
			}
		}

		/// <summary>
		/// Unlike STT, returns null when the side has no program node for the selected ID;
		/// IsSoundTypeModificationPossible skips such sides.
		/// </summary>
		private ISoundTypeTuning GetSTT(Side side)
		{
			IProgramNode programNode = GetSelectedProgram(side);
			if (programNode != null)
				return programNode.STTInterface;
			return null;
		}

        protected void InitCurveDisplay()
        {
            _curveDisplay = this.BinauralCurveDisplay.Register();
        }

		/// <summary>
		/// Works only in curve mode. The lower and upper limit curves share one frequency axis and
		/// the same two-element array is given to every fitting side's display.
		/// </summary>
		protected void UpdateSoundDisplay()
		{
			if (PanelType == PanelType.Curves && SelectedSoundType != null)
			{
				ISoundTypeInfo data = SelectedSoundType;
				if (data != null)
				{
					ITwoAssociationArray[] soundInput = new ITwoAssociationArray[2];
                    soundInput[0] = new TwoAssociationArray(data.SoundTypeData.Frequencies, data.SoundTypeData.LSL);
                    soundInput[1] = new TwoAssociationArray(data.SoundTypeData.Frequencies, data.SoundTypeData.USL);

					foreach (Side side in FittingSides)
					{
						_curveDisplay[(int)side].Program = GetSelectedProgram(side);
						_curveDisplay[(int)side].SoundInput = soundInput;

						_curveDisplay[(int)side].UpdateCurves();
					}
				}
			}
		}

        private ZalleRo.AppFramework.BusinessTypes.FittingStrategyType _oldFittingStrategy;

		/// <summary>
		/// Example: with the base program selected and coupling not single, the handler gets
		/// "(Name+)"; in single mode, or with another program selected, it gets "(Name)", where
		/// Name is the localized ProgramItem string.
		/// </summary>
		private void UpdateProgramType()
		{
            if (null != this.fb)
            {
                //use GetSelectedProgram, since we are looking at only Selected program.
                bool showAsStarred = this.GetSelectedProgram().ProgramID == this.GetCurrentFitting(this.AnySelectedSide).BaseProgramId;

                //No star when in single mode
                string msg = String.Format("({0}{1})",
                    GuiStrings.GetString(this.GetSelectedProgram().ProgramItem),
                    this.SingleModification || !showAsStarred ? "" : "+");

                this.fb(msg);
            }
		}

        /// <summary>
        /// Unlike UpdateSoundDisplay, this runs in either panel mode and only sets the program and
        /// redraws; it leaves the sound input untouched.
        /// </summary>
        private void UpdateCurveDisplay()
        {
            foreach (Side side in FittingSides)
            {
                _curveDisplay[(int)side].Program = GetSelectedProgram(side);
                _curveDisplay[(int)side].UpdateCurves();
            }
        }

		/// <summary>
		/// The selection-changed handler is detached while the selector is refilled, so refilling
		/// does not run UpdateSelectedProgram.
		/// </summary>
		private void InitSoundTypes()
		{
			soundTypeSelector.Initialize(STT);
			soundTypeSelector.SelectedSoundTypeChanged -= new EventHandler(soundTypeSelector_SelectedSoundTypeChanged);
			soundTypeSelector.InitSoundTypes(ProgramTypeBaseType.Unknown, true);
			soundTypeSelector.SelectedSoundTypeChanged += new EventHandler(soundTypeSelector_SelectedSoundTypeChanged);
		}

		/// <summary>
		/// Resets actual modifiers on the current fitting of each selected side through the current
		/// patient, before the side buttons are initialized.
		/// </summary>
		private void InitActualModifiers()
		{
			foreach (Side side in this.SelectedSides)
                FittingUtils.CurrentPatient.GetCurrentFitting(side).ResetActualModifier();
		}

        ISoundTypeInfo SelectedSoundType
        {
            get
            {
                return soundTypeSelector.SelectedSoundType as ISoundTypeInfo;
            }
        }

        IProgramNode GetBaseProgram(Side side)
        {
            return GetCurrentFitting(side).GetProgramNode(GetCurrentFitting(side).BaseProgramId);
        }

		/// <summary>
		/// Modification types come in pairs: control ctr gets entries 2*ctr and 2*ctr+1 and is
		/// shown only while 2*ctr &lt; noOfUI. Example: six types show controls 0, 1 and 2 and hide
		/// control 3, since 2*3 = 6. In wizard mode noOfUI is fixed at 4, so two controls are
		/// shown. Every shown control needs both of its entries in modTypes.
		/// </summary>
		private void UpdateModifiers()
		{
			SoundTypeModificationType[] modTypes = GetSelectedProgram().STTInterface.GetSoundTypeModifications(SelectedSoundType.SituationId, SoundTypeModifierSet.Autopilot);
			int noOfUI = CommonData.IsWizard ? 4 : modTypes.Length;

            for (int ctr = 0; ctr < sttModifierContainer.STTModifierControls.Length; ctr++)
            {
                STTModifierControl modControl = sttModifierContainer.STTModifierControls[ctr];
                // First hide all unused modifiers
                if (2 * ctr >= noOfUI)
                {
                    // A control past the used range is hidden and its Tag is not read.
                    modControl.Visible = false;
                }
                else
                {
                    modControl.Visible = true;
                    // Setting up the mod buttons
                    SoundTypeModificationType[] stms = new SoundTypeModificationType[2];
                    for (int i = 0; i < 2; ++i)
                        stms[i] = modTypes[2 * ctr + i];

                    // The pair stored in Tag is what UpdateEnabling, the enter and change handlers
                    // and UpdateDisabledButtonText read back.
                    modControl.Tag = stms;
                    UpdateEnabling(modControl);

                    // In curve mode, modifier descriptions appear on the curve displays through
                    // ModifierEnter, and tooltips stay off.
                    if (soundTypePicturePanel.PanelType == PanelType.Curves)
                    {
                        modControl.ToolTipsEnabled = false;
                    }
                    else
                    {
                        modControl.ToolTipsEnabled = false;
                        modControl.ToolTipsEnabled = true;
                    }
                }
            }
		}

		/// <summary>
		/// Index 0 pairs the right button and label with stms[0], and index 1 pairs the left ones
		/// with stms[1]; sttModifierContainer_ModifierChanged likewise picks mods[0] for positive
		/// steps. A disabled side gets a dark gray label, and an enabled one gets Color.Empty.
		/// </summary>
		void UpdateEnabling(STTModifierControl modControl)
		{
			SoundTypeModificationType[] stms = modControl.Tag as SoundTypeModificationType[];
			ModifierButton[] modButtons = new ModifierButton[] 
            { modControl.ButtonRight, modControl.ButtonLeft };
            ZalleRo.AppPlatform.Gui.Label[] modLabels = new ZalleRo.AppPlatform.Gui.Label[] 
            { modControl.LabelRight, modControl.LabelLeft };

            for (int i = 0; i <= 1; ++i)
            {
                bool newEnabled = IsSoundTypeModificationPossible(SelectedSoundType.SituationId, stms[i]);
                modButtons[i].Enabled = newEnabled;
                modLabels[i].ForeColor = newEnabled ?
                    Color.Empty : Color.DarkGray;
            }
		}

		/// <summary>
		/// Returns true if the modification is possible on at least one selected side; sides
		/// without a tuning interface are ignored, and no selected sides gives false.
		/// </summary>
		bool IsSoundTypeModificationPossible(string situationId, SoundTypeModificationType modType)
		{
			bool res = false;
            foreach (Side side in SelectedSides)
			{
                ISoundTypeTuning stt = GetSTT(side);
				if (stt != null)
					res |= stt.IsSoundTypeModificationPossible(situationId, modType);
			}
			return res;
		}

		/// <summary>
		/// The description is built first so the snapshot carries it. The label follows the
		/// direction, and steps is formatted with "+#;-#", so 2 becomes "+2" and -1 becomes "-1".
		/// </summary>
		void ApplyModification(STTModifierControl modControl, SoundTypeModificationType modifier, int steps)
		{
			_guiSnapshotDescription = GuiStrings.GetString("UndoRedo.Tooltip.ModificationSTT",
				GuiStrings.GetString("Side." + SelectedSides.ToSide()),
				GuiStrings.GetSoundTypeString(SelectedSoundType.SituationId), 
				steps > 0 ? modControl.LabelRight.Text : modControl.LabelLeft.Text,
				steps.ToString("+#;-#", CultureInfo.InvariantCulture));

			// The modifications run while both the snapshot command and the wait cursor are alive;
			// the two are disposed in reverse order when the block ends.
			using(ICommandCaller caller = CommonData.FacadeRoot.Command(Command.TakeGuiSnapshot, SelectedSides.ToSide(), true))
            using (AppCursor.Wait())
			{
				FittingTools.SuppressMpoChangedWarning = false;
                foreach (Side side in SelectedSides)
				{
                    IProgramNode program = GetSelectedProgram(side);
                    IProgramNode baseProgram = GetBaseProgram(side);
                    // Coupling follows SingleModification and is set on each side's fitting before
                    // the modification is applied.
                    GetCurrentFitting(side).FineTuningProgramCouplingType =
                        SingleModification ? ProgramCouplingType.Single : ProgramCouplingType.Both;
                    // Only the magnitude is passed on, because the direction is already carried by
                    // which modifier of the pair was chosen.
                    program.STTInterface.ApplySoundTypeModification(SelectedSoundType.SituationId, modifier, Math.Abs(steps));
				}
                //ENH 215 - MPO could be changed if level step criterias are met.
                FittingTools.SuppressMpoChangedWarning = true;
                FittingTools.MpoDamagewarningShowInAftOrStt = false;
			} 
			
			// Notification and refresh happen after the command scope has closed, and the
			// fitting-action log entry is written last.
			FittingTools.NotifyFittingChanged(SelectedSides);
			UpdateValues();
            FALogApplyModification(modifier, steps);
		}
     

        /// <summary>
        /// optimization to just do fa logging instead of inline commands.
        /// </summary>
        private void FALogApplyModification(SoundTypeModificationType modifier, int steps)
        {
            // Any failure while building or writing the log entry is swallowed, so logging never
            // stops the modification path.
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    Side side = SelectedSides.ToSide();
                    IProgramNode program = GetSelectedProgram(side);
                    List<TraceParam> traceParams = new List<TraceParam>();
                    traceParams.Add(new TraceParam("Side", new string[] { side.ToString() }));
                    traceParams.Add(new TraceParam("Program", new string[] { FALogHelper.GetProgramName(program.ProgramItem) }));
                    traceParams.Add(new TraceParam("Steps", new string[] { steps.ToString() }));
                    traceParams.Add(new TraceParam("PanelType", new string[] { soundTypePicturePanel.PanelType.ToString() }));
                    traceParams.Add(new TraceParam("SoundType", new string[] { SelectedSoundType.SituationId }));
                    traceParams.Add(new TraceParam("ModifierType", new string[] { modifier.ToString() }));

                    FALogHelper.TraceCommand(TraceAction.STTChanged, this, traceParams);
                }
            }
            catch
            {
            }
        }

		void UpdateSelectedSoundData()
		{
			UpdateSoundDisplay();
			UpdatePicturePanel();
		}

		void UpdatePicturePanel()
		{
			soundTypePicturePanel.SituationId = SelectedSoundType.SituationId;
		}

		/// <summary>
		/// A null group from the tuning interface leaves the selector's current group unchanged.
		/// </summary>
		private void UpdateSelectedSoundType()
		{
			ISoundTypeInfoGroup sti = STT.GetSoundTypeSelectionUpdate(GetSelectedProgram().ProgramItem.Type);
			if (sti != null)
				soundTypeSelector.SelectedSoundTypeGroup = sti;
		}

		void UpdateCurveDisplayResponse()
		{
			foreach (Side side in SelectedSides)
				_curveDisplay[(int)side].UpdateResponse();
		}

		void UpdateValues()
		{
			UpdateCurveDisplayResponse();
			UpdateModifiers();
		}

		/// <summary>
		/// Falls back to Manual when there is no selected program.
		/// </summary>
		FittingStrategyType CurrentFittingStrategy
		{
			get
            {
                return this.GetSelectedProgram() != null ? this.GetSelectedProgram().FittingStrategy : FittingStrategyType.Manual;
            }
		}

		/// <summary>
		/// Runs only when the fitting strategy differs from the value seen last time; the field
		/// starts at the enum's default. The control whose Tag pair is exactly STMR30/STMR31 gets
		/// the WDRC-only text when the strategy is WDRC, and an empty text otherwise. If several
		/// controls match, the last one wins.
		/// </summary>
		void UpdateDisabledButtonText()
		{
            if(CurrentFittingStrategy != this._oldFittingStrategy)
            {
                STTModifierControl modifer = null;
                // look for the Response modifier
                foreach (STTModifierControl modControl in sttModifierContainer.STTModifierControls)
                {
                    SoundTypeModificationType[] mods = modControl.Tag as SoundTypeModificationType[];
                    if (mods != null 
                        && mods[0] == SoundTypeModificationType.STMR30 
                        && mods[1] == SoundTypeModificationType.STMR31)
                    {
                        modifer = modControl;
                    }
                }
                if (modifer != null)
                    // only Modifer STTR is allowed, if Fitting formula = WDRC only
                    modifer.DisabledButtonText = (this.CurrentFittingStrategy  == FittingStrategyType.WDRC) ? 
                        GuiStrings.GetString("Text.ModifierWDRCOnly") : "";

                _oldFittingStrategy = this.CurrentFittingStrategy;
            }
		}



		/// <summary>
		/// The opening, including all of InitControls, is timed as an STT dialog measurement.
		/// </summary>
		protected override void OnOpening(EventArgs e)
		{
			using (new MeasureTime(MeasureTime.Types.SttDialog))
			{
				base.OnOpening(e);

				InitControls();
			}
		}

		protected override void OnOpened(EventArgs e)
		{
			base.OnOpened (e);
			// Laid out after opening because UpdateModifiers set each control's Visible during
			// InitControls.
			sttModifierContainer.LayoutVisibleControls();
			if(CommonData.IsWizard)
                // Here we change the original presentation because of the different toolbar.
                columnControl1.DockPadding.Top = columnControl2.DockPadding.Top;
		}
		
		/// <summary>
		/// Removes the external event subscriptions, releases the curve display and media toolbar,
		/// and stops any playing scene.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			SelectedSides.Clear();
			BinauralCurveDisplay.Unregister();
			BinauralCurveDisplay.Dispose();
			mediaToolBar.Dispose();

			FittingTools.SelectedProgramChanged -= new EventHandler(FittingTools_SelectedProgramChanged);
			FittingTools.ProgramChanged -= new ProgramChangedEventHandler(FittingTools_ProgramChanged);
			CommonData.AcousticParamsChanged -= new SideEventHandler(CommonData_AcousticParamsChanged);
			((FormDialogBase) Parent).Reloading -= new EventHandler(this.FormSTT_Reloading);

			if(SceneManager.Instance != null && SceneManager.Instance.ScenePlayer != null)
				((IPlayer) SceneManager.Instance.ScenePlayer).Stop();
			FittingTools.DeregisterMPOChangedEvent();
		}

		/// <summary>
		/// Modifier enabling depends on the selected sides, so the modifiers are rebuilt after the
		/// selection is set.
		/// </summary>
		private void sideSelector_SelectedSideChanged(object sender, System.EventArgs e)
		{
			SelectedSides.Set(sideSelector.SelectedSide);
			UpdateModifiers();
		}

		/// <summary>
		/// The chosen panel type is saved under "STT.PanelType", which InitControls reads on the
		/// next opening. Switching to Curves saves the MPO-message setting and then suppresses the
		/// message; switching to Picture restores the saved value.
		/// </summary>
		private void soundTypePicturePanel_ShowPictureChanged(object sender, EventArgs e)
		{
			UpdateSelectedSoundData();
			GuiConfig.SetValue("STT.PanelType", (int) soundTypePicturePanel.PanelType);
            UpdateModifiers();

			if(PanelType == PanelType.Curves)
			{
				_dontShowMpoChangedMessageState = GuiConfig.DontShowMPOChangedMessage;
				GuiConfig.DontShowMPOChangedMessage = true;
			}
			else if(PanelType == PanelType.Picture)
			{
				GuiConfig.DontShowMPOChangedMessage = _dontShowMpoChangedMessageState;
			}
		}
		#endregion

		#region Modifier help handling
		/// <summary>
		/// Hovering in curve mode shows the description of the modifier that matches the direction
		/// of e.Steps: positive steps take mods[0].
		/// </summary>
		private void sttModifierContainer_ModifierEnter(object sender, ModifierChangedEventArgs e)
		{
			if (soundTypePicturePanel.PanelType == PanelType.Curves)
			{
				STTModifierControl modControl = sender as STTModifierControl;
				SoundTypeModificationType[] mods = modControl.Tag as SoundTypeModificationType[];

				if (mods != null)
				{
					SoundTypeModificationType mod = mods[e.Steps > 0 ? 0 : 1];
					ShowModificationDescription(mod);
				}
			}
		}

		/// <summary>
		/// Clearing _modControlLast makes the next "applied"-phase tick hide the info. During the
		/// applied phase the info is left up so the applied notice stays for its full interval.
		/// </summary>
		void sttModifierContainer_ModifierLeave(object sender, EventArgs e)
		{
			if (soundTypePicturePanel.PanelType == PanelType.Curves)
			{
				_modControlLast = null;
				if(timerModificationInfo.Interval != modificationAppliedShowTime)
					HideModificationDescription();
			}
		}

		/// <summary>
		/// Each selected side's old info is hidden and rebuilt. A side with an empty description
		/// shows only the empty-title text. The timer then starts in the short check phase.
		/// </summary>
		private void ShowModificationDescription(SoundTypeModificationType modificationType)
		{
			foreach (Side side in SelectedSides)
			{
				soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side ].HideInfo();
				_infoText[(int)side] = GetDescriptionText(GetSTT(side).GetModificationDescription(SelectedSoundType.SituationId, modificationType));

				if(_infoText[(int)side] != "")
				{
					_infoText[(int)side] = GuiStrings.GetString("ModificationInfo.Title") + _infoText[(int)side];
					soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side].ShowInfo(_infoText[(int)side]);
				}
				else
				{
					soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side].ShowInfo(
						GuiStrings.GetString("ModificationInfo.TitleEmpty")); 
				}
			}

			soundTypePicturePanel.BinauralCurveDisplay.Refresh();

			timerModificationInfo.Interval = modificationInfoShowCheckTime;
			timerModificationInfo.Enabled = true;

			timerModificationInfo.Start();
		}

		/// <summary>
		/// Only sides whose description text is non-empty get the applied notice. The timer is
		/// switched to the longer interval only if it is already running, that is, only if a
		/// description was being shown.
		/// </summary>
		private void ShowModificationApplied()
		{
			foreach (Side side in SelectedSides)
			{
				if(_infoText[(int)side] != "")
				{
					soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side].UpdateInfo(
						GuiStrings.GetString("ModificationInfo.ChangeApplied"), 
						GuiTools.GetIcon("Images16.applied.ico"));
				}
			}

			if(timerModificationInfo.Enabled)
			{
				timerModificationInfo.Interval = modificationAppliedShowTime;
				timerModificationInfo.Start();
			}
		}

		/// <summary>
		/// Ticks in the check phase do nothing. Example: a click sets the interval to 1000 ms; when
		/// that tick arrives with the pointer still on the modifier, ShowModificationDescription
		/// shows the last direction again and resets the interval to 200 ms; if the pointer has
		/// left, everything is hidden.
		/// </summary>
		private void timerModificationInfo_Tick(object sender, System.EventArgs e)
		{
			if(timerModificationInfo.Interval == modificationAppliedShowTime)
				if(_modControlLast != null)
				{
					SoundTypeModificationType[] mods = _modControlLast.Tag as SoundTypeModificationType[];

					if (mods != null)
					{
                        using (new MeasureTime(MeasureTime.Types.SttModification))
                        {
                            SoundTypeModificationType mod = mods[_eLast.Steps > 0 ? 0 : 1];
                            ShowModificationDescription(mod);
                        }
					}
				}
				else HideModificationDescription();
		}

		/// <summary>
		/// Stops the timer and hides info on every side in Side.Sides, not just the selected ones.
		/// </summary>
		private void HideModificationDescription()
		{
			timerModificationInfo.Stop();
			timerModificationInfo.Enabled = false;

            foreach (Side side in ZalleRo.AppFramework.Side.Sides)
            {
                soundTypePicturePanel.BinauralCurveDisplay.CurveDisplay[(int)side].HideInfo();
            }
		}

		/// <summary>
		/// Each entry starts a new line. The key is matched on its last dot-separated segment, so
		/// "X.INoiseCancellerA" matches "INoiseCancellerA", while unmatched keys are looked up
		/// whole. Two values read "from A to B", and one value reads as A; values are localized as
		/// "Val."+value. An empty table yields "", which leads to the empty-title text. Hashtable
		/// order decides the line order.
		/// </summary>
		private string GetDescriptionText(Hashtable description)
		{
			string desc = "";

			foreach (DictionaryEntry entry in description)
			{
				desc = desc + System.Environment.NewLine;
				string [] splitted = entry.Key.ToString().Split(new char[] { '.' });
				string key = splitted[splitted.Length - 1];
				// Values that are not a string array come out null and add nothing.
				string[] values = entry.Value as string[];

				switch (key)
				{
					case "IAcousticAcknowledgeA":
						desc = desc + GuiStrings.GetString("Text.AcousticAcknowledge");
						break;
					case "INoiseCancellerA":
						desc = desc + GuiOption.StringNoiseCanceler;
                        if (GuiOption.DisplayOnOffNCRange)
                            ValidateValues(ref values);
						break;
					case "IInputSelectorA":
						desc = desc + GuiStrings.GetString("Text.InputSelector");
						break;
					case "IFeedbackCancellerA":
						desc = desc + GuiOption.StringFeedbackCanceler;
                        if (GuiOption.DisplayOnOffFCRange)
                            ValidateValues(ref values);
						break;
					case "IWindNoiseCancellerA":
                        desc = desc + GuiOption.StringWindNoiseCanceler;
                        if (GuiOption.DisplayOnOffWNCRange)
                            ValidateValues(ref values);
						break;
					case "IReverberationCancellerA":
                        desc = desc + GuiOption.StringReverberationCanceller;
                        if (GuiOption.DisplayOnOffRCRange)
                            ValidateValues(ref values);
						break;
					case "IFrequencyCompressionA":
						desc = desc + GuiStrings.GetString("Text.FrequencyCompression");
						break;
					case "ISmartControlA":
						desc = desc + GuiStrings.GetString("Text.SmartControl");
						break;
					default:
						desc = desc + GuiStrings.GetString(entry.Key.ToString());
						break;
				}

				if (values != null)
				{
					if (values.Length == 2)
					{
						desc = desc + " " + GuiStrings.GetString("ModificationInfo.HeaderFrom");
						desc = desc + " " + GuiStrings.GetString("Val." + values[0]);
						desc = desc + " " + GuiStrings.GetString("ModificationInfo.HeaderTo");
						desc = desc + " " + GuiStrings.GetString("Val." + values[1]);
					}
					else if (values.Length == 1)
					{
						desc = desc + " " + GuiStrings.GetString("Val." + values[0]);
					}
				}
			}

			return desc;
		}

		/// <summary>
		/// Changes the array elements in place, and the array is the one held in the description
		/// table. Example: {"OFF","3"} becomes {"OFF","ON"}.
		/// </summary>
		private void ValidateValues(ref string[] values)
		{
            for(int i=0; i<values.Length; i++)
                if (values[i] != "OFF")
                    values[i] = "ON";
		}
		#endregion

		/// <summary>
		/// The applied notice is shown and the last event and control are recorded before the
		/// modification runs. A control without a pair in Tag changes nothing.
		/// </summary>
		private void sttModifierContainer_ModifierChanged(object sender, ModifierChangedEventArgs e)
		{
			STTModifierControl modControl = sender as STTModifierControl;
			
			SoundTypeModificationType[] mods = modControl.Tag as SoundTypeModificationType[];

			if (soundTypePicturePanel.PanelType == PanelType.Curves)
				ShowModificationApplied();

			_eLast = e;
			_modControlLast = modControl;

			if (mods != null)
			{
				using (new MeasureTime(MeasureTime.Types.SttModification))
				{
					SoundTypeModificationType mod = mods[e.Steps > 0 ? 0 : 1];
					ApplyModification(modControl, mod, e.Steps);
					UpdateEnabling(modControl);
				}
			}
		}

		private void soundTypeSelector_SelectedSoundTypeChanged(object sender, EventArgs e)
		{
			UpdateSelectedProgram();
		}

		private void FittingTools_SelectedProgramChanged(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// Only these hints reload the sound types; every program change refreshes the controls.
		/// </summary>
		private void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e)
		{
			if(e.Hint == "AddProgram" || e.Hint == "ProgramType" || e.Hint == "ResetHI")
				InitProgramsAndSoundTypes();

			UpdateControls();
		}

		private void CommonData_AcousticParamsChanged(object sender, SideEventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// A reload of the parent dialog is forwarded to this form's own OnReloading.
		/// </summary>
		private void FormSTT_Reloading(object sender, EventArgs e)
		{
			this.OnReloading(e);
		}

		/// <summary>
		/// Repeats the InitControls sequence while keeping the current side. UpdateCurveDisplay
		/// runs with the existing _curveDisplay array before InitCurveDisplay registers it again.
		/// </summary>
		protected override void OnReloading(EventArgs e)
		{
			base.OnReloading (e);

			InitActualModifiers();
			InitSideButtons(SelectedSides.ToSide());
			InitProgramsAndSoundTypes();
			UpdateCurveDisplay();
			InitCurveDisplay();
			UpdateControls();
			BinauralCurveDisplay.ShowGraphs(FittingSides);
		}

		/// <summary>
		/// Descriptions are hidden whenever the form loses the user's attention, here and in
		/// OnLostFocus.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			HideModificationDescription();
			base.OnLeave (e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			HideModificationDescription();
			base.OnLostFocus (e);
		}

		private void FormSTT_Resize(object sender, System.EventArgs e)
		{
			GuiTools.CenterControlInParent(sttModifierContainer);
			GuiTools.CenterControlInParent(mediaToolBar);
			GuiTools.CenterControlInParent(sideSelector);
		}

		/// <summary>
		/// The MPO-message setting is restored only if the panel is still in curve mode at
		/// disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(PanelType == PanelType.Curves)
			{
				GuiConfig.DontShowMPOChangedMessage = _dontShowMpoChangedMessageState;
			}

			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSTT));
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.panelModifications = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.tableControl2 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl3 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl5 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.columnControl6 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.rowControl4 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl7 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.timerModificationInfo = new System.Windows.Forms.Timer(this.components);
			this.soundTypePicturePanel = new ZalleRo.FittingApp.Fentanix.SoundTypePicturePanel();
			this.soundTypeSelector = new ZalleRo.FittingApp.Fentanix.SoundTypeSelector();
			this.mediaToolBar = new ZalleRo.FittingApp.Fentanix.MediaToolBar();
			this.sttModifierContainer = new ZalleRo.FittingApp.Fentanix.STTModifierContainer();
			this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.debugContextMenu = new ZalleRo.FittingApp.Fentanix.DebugContextMenu();
			this.sideSelector = new ZalleRo.FittingApp.Fentanix.SideSelector();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl3.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl1.SuspendLayout();
			this.columnControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelModifications)).BeginInit();
			this.panelModifications.SuspendLayout();
			this.tableControl2.SuspendLayout();
			this.rowControl3.SuspendLayout();
			this.columnControl5.SuspendLayout();
			this.columnControl6.SuspendLayout();
			this.rowControl4.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableControl1
			// 
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Rows.Add(this.rowControl2);
			// 
			// rowControl1
			// 
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.Columns.Add(this.columnControl3);
			this.rowControl1.Controls.Add(this.columnControl3);
			this.rowControl1.Name = "rowControl1";
			// 
			// columnControl3
			// 
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.Controls.Add(this.soundTypePicturePanel);
			this.columnControl3.Name = "columnControl3";
			// 
			// rowControl2
			// 
			resources.ApplyResources(this.rowControl2, "rowControl2");
			this.rowControl2.Columns.Add(this.columnControl1);
			this.rowControl2.Columns.Add(this.columnControl2);
			this.rowControl2.Controls.Add(this.columnControl1);
			this.rowControl2.Controls.Add(this.columnControl2);
			this.rowControl2.HeightPercent = 40;
			this.rowControl2.HeightPixel = 250;
			this.rowControl2.HeightTypeInt = 2;
			this.rowControl2.Name = "rowControl2";
			// 
			// columnControl1
			// 
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.Controls.Add(this.soundTypeSelector);
			this.columnControl1.Name = "columnControl1";
			// 
			// columnControl2
			// 
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Controls.Add(this.panelModifications);
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.WidthPercent = 65;
			this.columnControl2.WidthTypInt = 1;
			// 
			// panelModifications
			// 
			this.panelModifications.ButtonImage = null;
			this.panelModifications.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.panelModifications.Controls.Add(this.tableControl2);
			resources.ApplyResources(this.panelModifications, "panelModifications");
			this.panelModifications.Name = "panelModifications";
			this.panelModifications.TextHeight = 20;
			// 
			// tableControl2
			// 
			resources.ApplyResources(this.tableControl2, "tableControl2");
			this.tableControl2.Controls.Add(this.rowControl3);
			this.tableControl2.Controls.Add(this.rowControl4);
			this.tableControl2.Name = "tableControl2";
			this.tableControl2.Rows.Add(this.rowControl3);
			this.tableControl2.Rows.Add(this.rowControl4);
			// 
			// rowControl3
			// 
			resources.ApplyResources(this.rowControl3, "rowControl3");
			this.rowControl3.Columns.Add(this.columnControl5);
			this.rowControl3.Columns.Add(this.columnControl6);
			this.rowControl3.Controls.Add(this.columnControl5);
			this.rowControl3.Controls.Add(this.columnControl6);
			this.rowControl3.Name = "rowControl3";
			// 
			// columnControl5
			// 
			resources.ApplyResources(this.columnControl5, "columnControl5");
			this.columnControl5.Controls.Add(this.mediaToolBar);
			this.columnControl5.Name = "columnControl5";
			this.columnControl5.WidthPercent = 10;
			this.columnControl5.WidthTypInt = 1;
			// 
			// columnControl6
			// 
			resources.ApplyResources(this.columnControl6, "columnControl6");
			this.columnControl6.Controls.Add(this.sttModifierContainer);
			this.columnControl6.Name = "columnControl6";
			// 
			// rowControl4
			// 
			resources.ApplyResources(this.rowControl4, "rowControl4");
			this.rowControl4.Columns.Add(this.columnControl7);
			this.rowControl4.Columns.Add(this.columnControl4);
			this.rowControl4.Controls.Add(this.columnControl7);
			this.rowControl4.Controls.Add(this.columnControl4);
			this.rowControl4.HeightPixel = 44;
			this.rowControl4.HeightTypeInt = 2;
			this.rowControl4.Name = "rowControl4";
			// 
			// columnControl7
			// 
			resources.ApplyResources(this.columnControl7, "columnControl7");
			this.columnControl7.Name = "columnControl7";
			this.columnControl7.WidthPercent = 10;
			this.columnControl7.WidthTypInt = 1;
			// 
			// timerModificationInfo
			// 
			this.timerModificationInfo.Tick += new System.EventHandler(this.timerModificationInfo_Tick);
			// 
			// soundTypePicturePanel
			// 
			this.soundTypePicturePanel.CaptionText = "captionPanel1";
			resources.ApplyResources(this.soundTypePicturePanel, "soundTypePicturePanel");
			this.soundTypePicturePanel.Image = null;
			this.soundTypePicturePanel.Name = "soundTypePicturePanel";
			this.soundTypePicturePanel.ShowPictureChanged += new System.EventHandler(this.soundTypePicturePanel_ShowPictureChanged);
			// 
			// soundTypeSelector
			// 
			resources.ApplyResources(this.soundTypeSelector, "soundTypeSelector");
			this.soundTypeSelector.Name = "soundTypeSelector";
			this.soundTypeSelector.SelectedSoundTypeGroup = null;
			this.soundTypeSelector.ShowAllSoundGroups = false;
			// 
			// mediaToolBar
			// 
			resources.ApplyResources(this.mediaToolBar, "mediaToolBar");
			this.mediaToolBar.MiniPlayer = true;
			this.mediaToolBar.Name = "mediaToolBar";
			// 
			// sttModifierContainer
			// 
			resources.ApplyResources(this.sttModifierContainer, "sttModifierContainer");
			this.sttModifierContainer.Name = "sttModifierContainer";
			// 
			// columnControl4
			// 
			resources.ApplyResources(this.columnControl4, "columnControl4");
			this.columnControl4.ContextMenu = this.debugContextMenu;
			this.columnControl4.Controls.Add(this.sideSelector);
			this.columnControl4.Name = "columnControl4";
			// 
			// sideSelector
			// 
			resources.ApplyResources(this.sideSelector, "sideSelector");
			this.sideSelector.Name = "sideSelector";
			// 
			// FormSTT
			// 
            this.Controls.Add(this.tableControl1);
			this.Name = "FormSTT";
			resources.ApplyResources(this, "$this");
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl3.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelModifications)).EndInit();
			this.panelModifications.ResumeLayout(false);
			this.tableControl2.ResumeLayout(false);
			this.rowControl3.ResumeLayout(false);
			this.columnControl5.ResumeLayout(false);
			this.columnControl6.ResumeLayout(false);
			this.rowControl4.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Logs the new ShowAllSoundGroups state when full fitting-action logging is on; errors are
        /// swallowed, as in FALogApplyModification.
        /// </summary>
        private void soundTypeSelector_ButtonChanged(object sender, EventArgs e)
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    List<TraceParam> traceParams = new List<TraceParam>();
                    traceParams.Add(new TraceParam("ShowAllSoundGroups", new string[] { this.soundTypeSelector.ShowAllSoundGroups.ToString() }));

                    FALogHelper.TraceCommand(TraceAction.STTChanged, soundTypeSelector, traceParams);
                }
            }
            catch
            {
            }
        }
	}
}
