/*
 * Builds a dialog for the program options of the selected hearing program: a program selector at
 * the top and a column of feature controls that is rebuilt for each program. Load, a reload and a
 * program change from elsewhere all end in UpdateControls, which refreshes the selector, fetches
 * the program node and calls InitControls to initialise and stack the controls. InitControls then
 * adjusts the telecoil and streaming inputs so they agree. A 200 ms timer couples the selector's
 * programs while the mouse is over a coupled combo box. The side selection and command triggers
 * changed in the constructor are restored in OnClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.Resources;
using ZalleRo.AppFramework.Utils;


namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Summary description for FormProgramOpt.
    /// </summary>
    public class FormProgramOptEx : FormDialogBase
    {
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private DialogToolBar dialogToolBar;
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbSnapshot;
        private ZalleRo.AppPlatform.Gui.ToolBarButton tbSession;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private System.Windows.Forms.Panel panelControls;
        private ProgramSelector programSelector;
        private ZalleRo.AppPlatform.Gui.CaptionPanel panelAdjustFeature;
        private InputSourceSelectorEx inputSourceSelector1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Node of the program being shown; set by UpdateControls and by a selector change, and
        /// read by InitControls and the info box handlers, which treat null as "no program".
        /// </summary>
        private ZalleRo.AppPlatform.Facade.IProgramNode _program = null;
        /// <summary>
        /// Active sides saved before the constructor replaces the selected sides, so OnClosing can
        /// put them back.
        /// </summary>
        private ZalleRo.AppFramework.Side _side;

        /// <summary>
        /// Layout values in pixels, read by GetNextLocation, AddTitle and AddTitleOtherProgram;
        /// ScaleControl rescales all of them, so they must not be constants.
        /// </summary>
        private int _nOffset = 15;
        private int _yIncrement = 33;
        private Point _location = new Point(10, 25);
        private Point _firstTitleLocation = new Point(10, 45);

        // Array of ComboboxArrays representing dialog options
        // which can be coupled (SoundFlow <-> AutoPilot)
        private ComboboxArray[] _coupledFeaturesProgramOptionControls;
        private ZalleRo.AppPlatform.Gui.Label lblTitle2;
        private ZalleRo.AppPlatform.Gui.Label lblTitle1;

        // The timer checks, if the mouse is hovering
        // over relevant controls. In that case, autopilot and sound
        // programs are temporarily coupled.
        private System.Windows.Forms.Timer _timerCheckAutoPilotCoupling;
        private ComboboxArray comboboxArray1;
        private ComboboxArray comboboxArray2;
        private ComboboxArray comboboxArray5;
        private ComboboxArray comboboxArray4;
        private ComboboxArray comboboxArray3;
        private MicrophoneModeControl microphoneModeControl;
        private BinauralStreamingControl directTouchControl;
        private Zoomcontrol zoomcontrol1;
        private BinauralStreamingNewControl binauralStreamingControl;
        private InfoBoxControl infoBoxControl1;
        private ZalleRo.AppPlatform.Gui.Panel panelInfoBox;
        private ZalleRo.AppPlatform.Gui.Label labelInfoText;

        /// <summary>
        /// The steps must run in this order: designer controls first, then saving _side before
        /// SelectedSides is overwritten, then the subscriptions. The coupled array is filled before
        /// the timer starts, because each tick walks through it.
        /// </summary>
        public FormProgramOptEx()
        {
            using (new MeasureTime(MeasureTime.Types.ProgramOptionsDialog))
            {
                InitializeComponent();

                _side = FittingTools.ActiveSides.ToSide();

                // deadlock! Solved in Framework:FittingTools:GetFitting()
                FittingTools.SelectedSides.Set(FittingTools.FittingSides.ToSide());

                // FittingTools.ProgramChanged is a shared event, and OnClosing detaches this
                // handler so a closed dialog no longer receives it.
                FittingTools.ProgramChanged += new ProgramChangedEventHandler(FittingTools_ProgramChanged);

                AddTriggers();

                CommonData.CommandNode.DeleteCommands();

                // Only these two combo arrays are checked on each timer tick; a coupled feature
                // added to the layout but not to this array will not couple the programs on hover.
                _coupledFeaturesProgramOptionControls = new ComboboxArray[]
                        {
                            comboboxArray1 //feedback canceller
							,comboboxArray2 //smart control
						};

                // A WinForms timer ticks on the UI thread, so the hover check may touch the
                // controls directly; Dispose stops it.
                _timerCheckAutoPilotCoupling = new System.Windows.Forms.Timer();
                _timerCheckAutoPilotCoupling.Interval = 200;
                _timerCheckAutoPilotCoupling.Tick += new EventHandler(_timerCheckAutoPilotCoupling_Tick);
                _timerCheckAutoPilotCoupling.Start();

                infoBoxControl1.OnButtonMouseEnter += new InfoBoxControl.OnMouseMoveDelegate(infoBoxControl1_OnMouseEnter);
                infoBoxControl1.OnButtonMouseLeave += new InfoBoxControl.OnMouseMoveDelegate(infoBoxControl1_OnMouseLeave);
            }
        }

        /// <summary>
        /// A change this dialog made itself is already shown, so only changes from other senders
        /// rebuild the controls.
        /// </summary>
        public void FittingTools_ProgramChanged(object sender, ProgramChangedEventArgs e)
        {
            // Don't change the controls if this instance of the dialog caused the program changed event.
            if (sender != this)
                UpdateControls();
        }

        /// <summary>
        /// Binds the session and snapshot toolbar buttons to their shared commands; RemoveTriggers
        /// undoes exactly these two bindings and is called from OnClosing.
        /// </summary>
        public void AddTriggers()
        {
            Commands.AddTriggerItem(Commands.CmdShowSessions, tbSession);
            Commands.AddTriggerItem(Commands.CmdAddSnapshot, tbSnapshot);
        }

        public void RemoveTriggers()
        {
            Commands.RemoveTriggerItem(Commands.CmdShowSessions, tbSession);
            Commands.RemoveTriggerItem(Commands.CmdAddSnapshot, tbSnapshot);
        }

        //Checks, if the mouse is within a controls area to couple or decouple Smart Control and SoundFlow
        private void CheckAutoPilotProgramsCoupling()
        {   
            // Recomputed from false on every tick, so coupling lasts only while the pointer stays
            // over a visible, enabled combo array that reports coupling, and ends on the first
            // tick after it leaves.
            bool autoPilotPrograms = false;

            foreach (ComboboxArray guiCombo in _coupledFeaturesProgramOptionControls)
            {
                if (guiCombo.Visible && guiCombo.Enabled && guiCombo.AutoPilotProgramsCoupled)
                {
                    // MousePosition is in screen coordinates, so it is converted into the combo's
                    // own client space before the rectangle test.
                    if (guiCombo.ClientRectangle.Contains(guiCombo.PointToClient(Control.MousePosition)))
                    {
                        autoPilotPrograms = true;
                        break;
                    }
                }
            }
            programSelector.AutoPilotProgramsCoupled = autoPilotPrograms;
        }

        /// <summary>
        /// The selector is refreshed first so GetSelectedProgram reads its new ID, and _program is
        /// set before InitControls, which dereferences it without a null check.
        /// </summary>
        private void UpdateControls()
        {
            UpdateProgramSelector();
            _program = GetSelectedProgram();

            InitControls();
            dialogToolBar.Initialize();
        }

        private void UpdateProgramSelector()
        {
            // The change handler is detached while the list is rebuilt and the ID is written back,
            // so these programmatic changes do not start a second InitControls and write the ID
            // into FittingTools again.
            programSelector.SelectedProgramIDChanged -= new System.EventHandler(this.programSelector_SelectedProgramIDChanged);
            programSelector.InitPrograms();
            programSelector.SelectedProgramID = FittingTools.SelectedProgramID;
            programSelector.SelectedProgramIDChanged += new System.EventHandler(this.programSelector_SelectedProgramIDChanged);
        }

        private IProgramNode GetSelectedProgram()
        {
            // The selector's ID is cast to ushort for the fitting lookup, so an ID outside 0 to
            // 65535 wraps around instead of failing.
            return FittingUtils.CurrentFitting.GetProgramNode((ushort)programSelector.SelectedProgramID);
        }

        /// <summary>
        /// Lays the feature controls out from top to bottom, starting at _location. A control moves
        /// down one row only when its Init reports that it is shown, so hidden features leave no
        /// gap. Example at scale 1 with all shown: feedback canceller at Y 58, smart control at 91,
        /// and, with the SoundFlow title, the reverberation canceller at 157.
        /// </summary>
        private void InitControls()
        {
            bool bSoundFlowAvailable = false;
            Point location = _location;
            String descr = GuiStrings.GetProgramItemKey(_program.ProgramItem, true, false);
            String progName = ElrotoSharedResourceProvider.Instance.GetString(descr);

            // Wireless features stay allowed only if every side that has a fitting allows them;
            // one side that forbids them turns them off for both sides, and a side with no fitting
            // does not count.
            bool bIsWirelessAllowed = true;
            foreach (ESide eSide in Side.Sides)
            {
                Side side = (Side)eSide;
                if (FittingUtils.CurrentFitting[side] != null && 
                    !ChinookConfig.IsWirelessFunctionalityAllowed(FittingUtils.GetCurrentHiProductID(side), FittingUtils.GetCurrentFamily()))
                {
                    bIsWirelessAllowed = false;
                }
            }
            // Enables the zoom and direct touch controls first;
            // SetInGuiAccessibleStreamingFeatures may disable them again once the streaming
            // control is set up.
            SetStreamingFeatures(true);

            //Compare Dios: FC used to be on the left because SoundFlow was there too...now components are in the desired order
            String title;
            title = GuiOption.StringFeedbackCanceler;
            if (comboboxArray1.Init(title, programSelector, typeof(IFeedbackCancellerA), GuiOption.DisplayOnOffFCRange))
            {
                comboboxArray1.Location = this.GetNextLocation(ref location);
            }

            // Called after comboboxArray1.Init because AddTitle reads that control's coupling flag
            // to choose the first heading.
            bSoundFlowAvailable = AddTitle(progName);

            //Compare Dios: SoundFlow used to be on the right, SC is now where it used to be
            title = GuiStrings.GetString("Text.SmartControl");
            if (comboboxArray2.Init(title, programSelector, typeof(ISmartControlA), false))
            {
                comboboxArray2.Location = this.GetNextLocation(ref location);
            }

            // Runs after the smart control, so the second heading for the single program comes
            // below the settings shared by the coupled programs.
            AddTitleOtherProgram(ref location, bSoundFlowAvailable, progName);

            //Compare Dios: RC used to be in the middle (NC was there), RC is now where it used to be
            title = GuiOption.StringReverberationCanceller;
            if (comboboxArray3.Init(title, programSelector, typeof(IReverberationCancellerA), GuiOption.DisplayOnOffRCRange))
            {
                comboboxArray3.Location = this.GetNextLocation(ref location);
            }

            //Compare Dios: NC used to be in the middle (RC was there), NC is now where it used to be
            title = GuiOption.StringNoiseCanceler;            
            if (comboboxArray4.Init(title, programSelector, typeof(INoiseCancellerA), GuiOption.DisplayOnOffNCRange))
            {
                comboboxArray4.Location = this.GetNextLocation(ref location);
            }

            title = GuiOption.StringWindNoiseCanceler;
            if (comboboxArray5.Init(title, programSelector, typeof(IWindNoiseCancellerA), GuiOption.DisplayOnOffWNCRange))
            {
                comboboxArray5.Location = this.GetNextLocation(ref location);
            }


            //only show microphone control if not Florence AND not FlorenceArtLike
            //          AND Base products
            if ((!GuiOption.IsFlorence && !GuiOption.IsFlorenceArtLike && !GuiOption.IsHongkong_IX && !GuiOption.IsCRT312_IX) ||
                _program.ProgramItem.Type != ProgramTypeBaseType.Base && _program.ProgramItem.BaseType != ProgramTypeBaseType.Base)
            {
                // The handler is removed before the selector is initialised and added back
                // afterwards, so loading saved values does not run OnInputSourceValuesChanged, and
                // repeated InitControls calls do not subscribe it more than once.
                microphoneModeControl.Init(true, inputSourceSelector1, programSelector);
                microphoneModeControl.Location = this.GetNextLocation(ref location);

                // events should not cause activation/deactivation of unmodifiable features...
                inputSourceSelector1.RemoveSelectedIndexChangedEventHandler_InputSource(new EventHandler(this.OnInputSourceValuesChanged));

                inputSourceSelector1.Init(_program, microphoneModeControl);

                inputSourceSelector1.AddSelectedIndexChangedEventHandler_InputSource(new EventHandler(this.OnInputSourceValuesChanged));
            }
            else
            {
                // ... the event itself leads to sporadic exceptions, for some reason...
                microphoneModeControl.Init(false, inputSourceSelector1, programSelector);
                inputSourceSelector1.Visible = false;
            }

            // Starts as true so direct touch and zoom can still be shown when the binaural
            // streaming branch is skipped; only a failed binaural Init hides them.
            bool bValid = true;
            bool infoboxActive = false;

            if (_program.IsFeatureAvailable(typeof(IBinauralStreamingManualProgB)) &&
                (_program.ProgramItem.Type != ProgramTypeBaseType.Base && _program.ProgramItem.BaseType != ProgramTypeBaseType.Base) &&
                bIsWirelessAllowed)
            {
                bValid = binauralStreamingControl.Init(_program);
                if (bValid)
                {
                    binauralStreamingControl.Location = this.GetNextLocation(ref location);
                    binauralStreamingControl.AddSelectedIndexChangedEventHandler(new EventHandler(this.OnBinauralStreamingValueChanged));
                    SetInGuiAccessibleStreamingFeatures();
                }
                // Whether the streaming control is visible after Init decides if the info box
                // counts it.
                infoboxActive = binauralStreamingControl.Visible;
            }
            else
            {
                binauralStreamingControl.Visible = false;
                infoboxActive = false;
            }

            bool directTouchisActive = false;
            //Direct Touch control init
            if (bValid && bIsWirelessAllowed &&
                (_program.IsFeatureAvailable(typeof(IBinauralStreamingManualProgA)) ||
                 _program.IsFeatureAvailable(typeof(IBinauralStreamingManualProgB))))
            {
                //Florence and FlorenceLike always wireless and base...
                //Compare Dios: check for binaural properties as on PC
                directTouchControl.Location = this.GetNextLocation(ref location);
                directTouchControl.Init(_program);
                directTouchControl.Refresh(true);
                directTouchisActive = directTouchControl.Visible;
            }
            else
            {
                directTouchControl.Visible = false;
                directTouchisActive = false;
            }

            // Zoom is shown under the same conditions as direct touch, and also for base programs
            // when GuiOption.IsFlorence or GuiOption.IsAudeoWHSLike is set.
            bool zoomcontrolisActive = false;
            //zoomcontrol is displayed if matching the logig of directaccess and if is Florence-Base, which was no DA, but should be displayed here
            if ((bValid && bIsWirelessAllowed && 
                (_program.IsFeatureAvailable(typeof(IBinauralStreamingManualProgA)) ||
                 _program.IsFeatureAvailable(typeof(IBinauralStreamingManualProgB)))) ||
               ((GuiOption.IsFlorence || GuiOption.IsAudeoWHSLike) && _program.ProgramItem.Type == ProgramTypeBaseType.Base))
            {
                // Zoom moves one row further down only when direct touch kept its row; otherwise
                // it takes the position already reached.
                if (directTouchControl.Visible)
                    this.GetNextLocation(ref location);
                zoomcontrol1.Location = location;
                zoomcontrol1.Init(_program); 
                zoomcontrol1.Refresh(); 
                zoomcontrolisActive = zoomcontrol1.Visible;

            }
            else
            {
                zoomcontrol1.Visible = false;
                zoomcontrolisActive = false;
            }

            // For a base program without direct touch the info icon is hidden even if zoom is
            // shown.
            if (infoboxActive || directTouchisActive || zoomcontrolisActive)
            {
                if (IsProgramOfType(ProgramTypeBaseType.Base) && !directTouchControl.Visible)
                {
                    infoBoxControl1.Visible = false;
                }
                else
                {
                    // Each active control adds one row height. lastYPos is overwritten in the
                    // order zoom, direct touch, streaming, so the streaming control's top wins
                    // when it is active.
                    int multiplicator = 0;
                    int lastYPos = 0;

                    if (zoomcontrolisActive)
                    {
                        multiplicator += _yIncrement;
                        lastYPos = zoomcontrol1.Top;
                    }
                    if (directTouchisActive)
                    {
                        multiplicator += _yIncrement;
                        lastYPos = directTouchControl.Top;
                    }

                    if (infoboxActive)
                    {
                        multiplicator += _yIncrement;
                        lastYPos = binauralStreamingControl.Top;
                    }

                    // Example at scale 1 with two active controls: height is 66 - 15/2 = 66 - 7 =
                    // 59 by integer division, and the top is 15 below the chosen control's top.
                    infoBoxControl1.Top = _nOffset + lastYPos;
                    infoBoxControl1.SetNormalControlHeight((multiplicator - _nOffset / 2));
                    infoBoxControl1.Visible = true;
                }
            }
            else
            {
                infoBoxControl1.Visible = false;
            }

            // This must run before SetValuesDependingOnInputSource: it replaces "TCoil" with
            // "MicPlusTCoil", which IsInputSourceTCoil no longer matches, so streaming stays
            // enabled.
            ResolveInputSourceDuoPhoneDependencies();
            SetValuesDependingOnInputSource();
        }

        /// <summary>
        /// Resolve dependencies between InputSource Fix selection TCoil <--> DuoPhone
        /// </summary>
        private void ResolveInputSourceDuoPhoneDependencies()
        {
            // As by 30.07.09 only for Pre-Inca hearing instruments
            if (_program.ProgramItem.Type == ProgramTypeBaseType.Direct ||
                _program.ProgramItem.BaseType == ProgramTypeBaseType.Direct ||
                _program.ProgramItem.Type == ProgramTypeBaseType.Telecoil ||
                _program.ProgramItem.BaseType == ProgramTypeBaseType.Telecoil)
            {
                // An unknown streaming state counts as off, so nothing is changed.
                bool bBSEnabled = binauralStreamingControl.IsBinauralStreamingEnabled ?? false;

                Side side = Side.NotSet;

                // The returned array is indexed by the integer value of each side.
                string[] inputSources = inputSourceSelector1.GetSelectedInputSources();
                foreach (ESide eside in Side.Sides)
                {
                    Side s = (Side)eside;
                    // A TCoil on one side selects that side; a TCoil on the other side as well
                    // turns the selection into Both.
                    if (inputSources[(int)s] == "TCoil")
                    {
                        if (side != Side.NotSet)
                            side = Side.Both;
                        else
                            side = s;
                    }
                }

                // Changes the input only when streaming is on and at least one side uses TCoil;
                // otherwise the selection is left as it is.
                if (bBSEnabled == true && side != Side.NotSet)
                {
                    inputSourceSelector1.SetInputSources("MicPlusTCoil", side);
                    inputSourceSelector1.SetMicrophoneAttenuationToMinimum(side);
                }

            }
        }

        /// <summary>
        /// Moves the shared cursor down one row in place and returns the new point, so callers both
        /// place a control and advance the layout in one call. Example: Y 25 becomes 58 at scale 1.
        /// </summary>
        private Point GetNextLocation(ref Point location)
        {
            location.Y += _yIncrement;
            return location;
        }

        private void OnInputSourceValuesChanged(object sender, EventArgs e)
        {
            SetValuesDependingOnInputSource();
        }

        /// <summary>
        /// A plain TCoil input in a visible selector switches streaming off and locks it. In every
        /// other case the control is unlocked but its value is left alone, so switching away from
        /// TCoil does not turn streaming back on.
        /// </summary>
        private void SetValuesDependingOnInputSource()
        {
            bool bIsInputSourceTCoil = IsInputSourceTCoil();

            if (bIsInputSourceTCoil && inputSourceSelector1.Visible)
            {
                // deactivate streaming for selected ones
                binauralStreamingControl.Enabled = false;

                binauralStreamingControl.SetBinauralStreamingEnabled(false);
            }
            else
            {
                binauralStreamingControl.Enabled = true;
            }
            binauralStreamingControl.Refresh();
        }

        /// <summary>
        /// Returns true if any side's input is exactly "TCoil"; mixed inputs such as "MicPlusTCoil"
        /// do not match, and an empty array gives false.
        /// </summary>
        private bool IsInputSourceTCoil()
        {
            string[] inputSources = inputSourceSelector1.GetSelectedInputSources();
            bool bIsInputSourceTcoil = false;

            foreach (string source in inputSources)
            {
                if (source == "TCoil")
                {
                    bIsInputSourceTcoil = true;
                }
            }
         
            return bIsInputSourceTcoil;  
        }

        private void OnBinauralStreamingValueChanged(object sender, EventArgs e)
        {
            SetInGuiAccessibleStreamingFeatures();
        }

        /// <summary>
        /// The zoom and direct touch controls follow the streaming value; when that value is null,
        /// meaning it is not known, both stay enabled.
        /// </summary>
        private void SetInGuiAccessibleStreamingFeatures()
        {
            bool enabled = true;

            // no possibility to change binaural streaming - look at loaded value;
            if (binauralStreamingControl != null)
            {
                // user cannot change streaming value
                if (binauralStreamingControl.IsBinauralStreamingEnabled != null)
                {
                    enabled = binauralStreamingControl.IsBinauralStreamingEnabled.Value;
                }
            }
            SetStreamingFeatures(enabled);
        }

        /// <summary>
        /// Direct touch is refreshed with the streaming control's initialised flag.
        /// </summary>
        private void SetStreamingFeatures(bool enabled)
        {
           
            zoomcontrol1.Enabled = enabled;
            directTouchControl.Enabled = enabled;
            zoomcontrol1.Refresh();
            directTouchControl.Refresh(binauralStreamingControl.IsInitialized);
        }

        /// <summary>
        /// Returns true when the feedback canceller's programs are coupled; the caller then adds a
        /// second heading for the single program.
        /// </summary>
        private bool AddTitle(String progName)
        {
            bool bSoundFlowAvailable = false;
            //if AP Program is coupled with SoundPrograms, title should be 'Settings for all SoundFlow
            if (comboboxArray1.AutoPilotProgramsCoupled)
            {
                lblTitle1.Text = GuiStrings.GetString("ProgOpt.SettingsForAllSoundFlowPrograms");
                lblTitle1.Location = _firstTitleLocation;
                bSoundFlowAvailable = true;
            }
            else
            {
                lblTitle1.Text = GuiStrings.GetString("ProgOpt.SettingsForProgram");
                lblTitle1.Text += progName;
                lblTitle1.Location = _firstTitleLocation;
            }
            return bSoundFlowAvailable;
        }

        /// <summary>
        /// Example at scale 1: from Y 91 the cursor goes to 106, the heading is placed at 139, and
        /// the cursor drops back to 124. The heading sits 15 pixels lower than a normal row, and
        /// the controls after it continue one row further down.
        /// </summary>
        private void AddTitleOtherProgram(ref Point location, bool bSoundFlowAvailable, String progName)
        {
            if (bSoundFlowAvailable)
            {
                location.Y += _nOffset;
                lblTitle2.Text = GuiStrings.GetString("ProgOpt.SettingsForProgram");
                lblTitle2.Text += progName;
                lblTitle2.Location = this.GetNextLocation(ref location);
                location.Y -= _nOffset;
                lblTitle2.Visible = true;
            }
            else
            {
                lblTitle2.Visible = false;
            }
        }

        private void _timerCheckAutoPilotCoupling_Tick(object sender, EventArgs e)
        {
            CheckAutoPilotProgramsCoupling();
        }

        /// <summary>
        /// The wait cursor stays up while the controls are rebuilt. The new ID is stored in
        /// FittingTools before the rebuild, so the controls read the program now selected.
        /// </summary>
        private void programSelector_SelectedProgramIDChanged(object sender, EventArgs e)
        {
            using (AppCursor.Wait())
            {
                FittingTools.SelectedProgramID = programSelector.SelectedProgramID;
                _program = GetSelectedProgram();
                InitControls();
                FittingTools.SelectedProgramID = programSelector.SelectedProgramID;
            }
        }

        /// <summary>
        /// The layout fields are multiplied in place, so each call scales the values left by the
        /// previous call. Math.Round rounds halves to even: at 1.5 the offset 15 becomes 22 and the
        /// row step 33 becomes 50.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);

            _nOffset = (int)Math.Round(factor.Height * _nOffset);
            _yIncrement = (int)Math.Round(factor.Height * _yIncrement);
            _location.Y = (int)Math.Round(factor.Height * _location.Y);
            _location.X = (int)Math.Round(factor.Width * _location.X);
            _firstTitleLocation.Y = (int)Math.Round(factor.Height * _firstTitleLocation.Y);
            _firstTitleLocation.X = (int)Math.Round(factor.Width * _firstTitleLocation.X);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Stopping the timer keeps a tick from checking controls that are being disposed.
                _timerCheckAutoPilotCoupling.Stop();

                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Only a saved value of Left, Right or Both is restored; any other value keeps the
            // sides the constructor set.
            if (_side == Side.Left || _side == Side.Right || _side == Side.Both)
                FittingTools.SelectedSides.Set(_side);

            base.OnClosing(e);

            // Undoes the constructor's subscription, trigger bindings and command setup. The
            // delegate is built again, but it compares equal to the attached one because it has
            // the same target and method.
            FittingTools.ProgramChanged -= new ProgramChangedEventHandler(FittingTools_ProgramChanged);
            RemoveTriggers();
            CommonData.CommandNode.DeleteCommands();
        }

        /// <summary>
        /// A reload rebuilds the whole dialog through the same path as Load.
        /// </summary>
        protected override void OnReloding(EventArgs e)
        {
            base.OnReloding (e);
            UpdateControls();
        }

        /// <summary>
        /// Centres the dialog on the main window's bounds instead of using the base placement.
        /// </summary>
        protected override void SetFormDesktopBounds(Rectangle mainFormDesktopBounds)
        {
            GuiTools.CenterFormBounds(this, mainFormDesktopBounds);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgramOptEx));
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.dialogToolBar = new ZalleRo.FittingApp.Fentanix.DialogToolBar();
            this.tbSnapshot = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.tbSession = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.panelControls = new System.Windows.Forms.Panel();
            this.infoBoxControl1 = new ZalleRo.FittingApp.Fentanix.InfoBoxControl();
            this.panelInfoBox = new ZalleRo.AppPlatform.Gui.Panel();
            this.labelInfoText = new ZalleRo.AppPlatform.Gui.Label();
            this.panelAdjustFeature = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.lblTitle2 = new ZalleRo.AppPlatform.Gui.Label();
            this.zoomcontrol1 = new ZalleRo.FittingApp.Fentanix.Zoomcontrol();
            this.lblTitle1 = new ZalleRo.AppPlatform.Gui.Label();
            this.microphoneModeControl = new ZalleRo.FittingApp.Fentanix.MicrophoneModeControl();
            this.directTouchControl = new ZalleRo.FittingApp.Fentanix.BinauralStreamingControl();
            this.comboboxArray5 = new ZalleRo.FittingApp.Fentanix.ComboboxArray();
            this.comboboxArray4 = new ZalleRo.FittingApp.Fentanix.ComboboxArray();
            this.comboboxArray3 = new ZalleRo.FittingApp.Fentanix.ComboboxArray();
            this.comboboxArray2 = new ZalleRo.FittingApp.Fentanix.ComboboxArray();
            this.comboboxArray1 = new ZalleRo.FittingApp.Fentanix.ComboboxArray();
            this.binauralStreamingControl = new ZalleRo.FittingApp.Fentanix.BinauralStreamingNewControl();
            this.programSelector = new ZalleRo.FittingApp.Fentanix.ProgramSelector();
            this.inputSourceSelector1 = new ZalleRo.FittingApp.Fentanix.InputSourceSelectorEx();
            this.panelDialogButtons.SuspendLayout();
            this.panelControls.SuspendLayout();
            this.panelInfoBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAdjustFeature)).BeginInit();
            this.panelAdjustFeature.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.tbSnapshot);
            this.panelDialogButtons.Controls.Add(this.tbSession);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.tbSession, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.tbSnapshot, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            // 
            // dialogToolBar
            // 
            resources.ApplyResources(this.dialogToolBar, "dialogToolBar");
            this.dialogToolBar.Name = "dialogToolBar";
            this.dialogToolBar.ShowMediaToolbar = true;
            // 
            // tbSnapshot
            // 
            this.tbSnapshot.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbSnapshot, "tbSnapshot");
            this.tbSnapshot.Name = "tbSnapshot";
            // 
            // tbSession
            // 
            this.tbSession.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.tbSession, "tbSession");
            this.tbSession.Name = "tbSession";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // panelControls
            // 
            resources.ApplyResources(this.panelControls, "panelControls");
            this.panelControls.Controls.Add(this.infoBoxControl1);
            this.panelControls.Controls.Add(this.panelInfoBox);
            this.panelControls.Controls.Add(this.panelAdjustFeature);
            this.panelControls.Controls.Add(this.programSelector);
            this.panelControls.Controls.Add(this.inputSourceSelector1);
            this.panelControls.Name = "panelControls";
            // 
            // infoBoxControl1
            // 
            this.infoBoxControl1.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.infoBoxControl1, "infoBoxControl1");
            this.infoBoxControl1.Name = "infoBoxControl1";
            // 
            // panelInfoBox
            // 
            this.panelInfoBox.BackColor = System.Drawing.Color.White;
            this.panelInfoBox.BorderColor = System.Drawing.Color.DimGray;
            this.panelInfoBox.Controls.Add(this.labelInfoText);
            resources.ApplyResources(this.panelInfoBox, "panelInfoBox");
            this.panelInfoBox.Name = "panelInfoBox";
            this.panelInfoBox.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // labelInfoText
            // 
            this.labelInfoText.Image = null;
            resources.ApplyResources(this.labelInfoText, "labelInfoText");
            this.labelInfoText.Name = "labelInfoText";
            // 
            // panelAdjustFeature
            // 
            resources.ApplyResources(this.panelAdjustFeature, "panelAdjustFeature");
            this.panelAdjustFeature.ButtonImage = null;
            this.panelAdjustFeature.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.panelAdjustFeature.Controls.Add(this.lblTitle2);
            this.panelAdjustFeature.Controls.Add(this.zoomcontrol1);
            this.panelAdjustFeature.Controls.Add(this.lblTitle1);
            this.panelAdjustFeature.Controls.Add(this.microphoneModeControl);
            this.panelAdjustFeature.Controls.Add(this.directTouchControl);
            this.panelAdjustFeature.Controls.Add(this.comboboxArray5);
            this.panelAdjustFeature.Controls.Add(this.comboboxArray4);
            this.panelAdjustFeature.Controls.Add(this.comboboxArray3);
            this.panelAdjustFeature.Controls.Add(this.comboboxArray2);
            this.panelAdjustFeature.Controls.Add(this.comboboxArray1);
            this.panelAdjustFeature.Controls.Add(this.binauralStreamingControl);
            this.panelAdjustFeature.EnableNumbering = true;
            this.panelAdjustFeature.Name = "panelAdjustFeature";
            this.panelAdjustFeature.TextHeight = 20;
            // 
            // lblTitle2
            // 
            resources.ApplyResources(this.lblTitle2, "lblTitle2");
            this.lblTitle2.FontStyle = System.Drawing.FontStyle.Bold;
            this.lblTitle2.Image = null;
            this.lblTitle2.Name = "lblTitle2";
            // 
            // zoomcontrol1
            // 
            resources.ApplyResources(this.zoomcontrol1, "zoomcontrol1");
            this.zoomcontrol1.Name = "zoomcontrol1";
            // 
            // lblTitle1
            // 
            resources.ApplyResources(this.lblTitle1, "lblTitle1");
            this.lblTitle1.FontStyle = System.Drawing.FontStyle.Bold;
            this.lblTitle1.Image = null;
            this.lblTitle1.Name = "lblTitle1";
            // 
            // microphoneModeControl
            // 
            resources.ApplyResources(this.microphoneModeControl, "microphoneModeControl");
            this.microphoneModeControl.Name = "microphoneModeControl";
            // 
            // directTouchControl
            // 
            resources.ApplyResources(this.directTouchControl, "directTouchControl");
            this.directTouchControl.Name = "directTouchControl";
            // 
            // comboboxArray5
            // 
            resources.ApplyResources(this.comboboxArray5, "comboboxArray5");
            this.comboboxArray5.Name = "comboboxArray5";
            // 
            // comboboxArray4
            // 
            resources.ApplyResources(this.comboboxArray4, "comboboxArray4");
            this.comboboxArray4.Name = "comboboxArray4";
            // 
            // comboboxArray3
            // 
            resources.ApplyResources(this.comboboxArray3, "comboboxArray3");
            this.comboboxArray3.Name = "comboboxArray3";
            // 
            // comboboxArray2
            // 
            resources.ApplyResources(this.comboboxArray2, "comboboxArray2");
            this.comboboxArray2.Name = "comboboxArray2";
            // 
            // comboboxArray1
            // 
            resources.ApplyResources(this.comboboxArray1, "comboboxArray1");
            this.comboboxArray1.Name = "comboboxArray1";
            // 
            // binauralStreamingControl
            // 
            resources.ApplyResources(this.binauralStreamingControl, "binauralStreamingControl");
            this.binauralStreamingControl.Name = "binauralStreamingControl";
            // 
            // programSelector
            // 
            resources.ApplyResources(this.programSelector, "programSelector");
            this.programSelector.KeepCouplingSettings = false;
            this.programSelector.Name = "programSelector";
            this.programSelector.ShowCouplingCheckbox = false;
            this.programSelector.ShowRoot = false;
            // 
            // inputSourceSelector1
            // 
            resources.ApplyResources(this.inputSourceSelector1, "inputSourceSelector1");
            this.inputSourceSelector1.Name = "inputSourceSelector1";
            // 
            // FormProgramOptEx
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.dialogToolBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FormProgramOptEx";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FormProgramOptEx_Load);
            this.Controls.SetChildIndex(this.dialogToolBar, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.panelControls, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.panelControls.ResumeLayout(false);
            this.panelInfoBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelAdjustFeature)).EndInit();
            this.panelAdjustFeature.ResumeLayout(false);
            this.panelAdjustFeature.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Builds the hover text from the program type and the current state of the streaming,
        /// direct touch and zoom controls, then sizes the white panel to fit the text and places it
        /// next to the info icon.
        /// </summary>
        private void infoBoxControl1_OnMouseEnter(object sender, EventArgs e)
        {
            if (_program != null && _program.ProgramItem != null)
            {
                System.Text.StringBuilder text = new System.Text.StringBuilder();

                // Direct, telecoil and tinnitus programs describe streaming; with zoom and direct
                // touch both hidden, only the streaming state and the TCoil note are shown.
                if (IsProgramOfType(ProgramTypeBaseType.Direct) ||
                   IsProgramOfType(ProgramTypeBaseType.Telecoil) ||
                   IsProgramOfType(ProgramTypeBaseType.Tinnitus))
                {
                    if (!zoomcontrol1.Visible && !directTouchControl.Visible)
                    {
                        if (binauralStreamingControl.IsBinauralStreamingEnabled ?? false)
                        {
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOn"));
                        }
                        else
                        {
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOff"));
                            if (IsInputSourceTCoil())
                            {
                                text.AppendLine();
                                text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOffOthersDisabled.TCoil"));
                            }
                        }
                    }
                    else
                    {
                        // Duophone disabled
                        if (!(zoomcontrol1.Enabled || directTouchControl.Enabled) && !(binauralStreamingControl.IsBinauralStreamingEnabled ?? true))
                        {
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOff"));
                            text.AppendLine();
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOffOthersDisabled"));
                            if (IsInputSourceTCoil())
                            {
                                text.AppendLine();
                                text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOffOthersDisabled.TCoil"));
                            }
                        }
                        else if ((binauralStreamingControl.IsBinauralStreamingEnabled ?? false) && directTouchControl.IsDirectTouchEnabled)
                        {
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOn"));
                            // The extra note appears only for a program selector 101 entry that is
                            // not an EasyPhone program.
                            if (_program.ProgramItem.Type != ProgramTypeBaseType.EasyPhone &&
                                _program.ProgramItem.ProgramSelector == ProgramSelectorID.ProgramSelector_101)
                            {
                                text.AppendLine();
                                text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOnDirectTouchOn.AccessibleViaEasyAndManual"));
                            }
                            text.AppendLine();
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOnDirectTouchOn"));
                        }
                        else if ((binauralStreamingControl.IsBinauralStreamingEnabled ?? false) && !directTouchControl.IsDirectTouchEnabled)
                        {
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOn"));
                            text.AppendLine();
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.DuoPhoneOnDirectTouchOff"));
                        }
                    }
                }
                else if (IsProgramOfType(ProgramTypeBaseType.Base))
                {
                    // For a base program only the direct touch state is described; with direct
                    // touch hidden the text is empty, but the panel still opens at its minimum
                    // height.
                    if (directTouchControl.Visible)
                    {
                        if (directTouchControl.IsDirectTouchEnabled)
                        {
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.ZoomControl.DirectTouchOn"));
                        }
                        else
                        {
                            text.AppendLine(GuiStrings.GetString("ProgOption.DirectTouch.InfoBox.ZoomControl.DirectTouchOff"));
                        }
                    }
                }

                panelInfoBox.Visible = true;

                // Compare Dios: calculate the needed height for the label text in the panel

                string infoText = text.ToString();
                // The text is measured at the label's current width, so long lines wrap and add
                // height; the panel is at least 35 pixels tall and 5 taller than the label.
                using (Graphics g = this.CreateGraphics())
                {
                    SizeF labelSize = g.MeasureString(infoText, labelInfoText.Font, labelInfoText.Width);

                    labelInfoText.Height = (int)Math.Ceiling(labelSize.Height);
                    panelInfoBox.Height = Math.Max(35, labelInfoText.Height + 5);
                }


                labelInfoText.Text = infoText;
                panelInfoBox.Top = infoBoxControl1.Top;
                // The panel is placed level with the info icon and 29 pixels to the right of its
                // left edge.
                panelInfoBox.Left = (infoBoxControl1.Left + 24 + 5);
            }
        }

        /// <summary>
        /// Compares both Type and BaseType, so a derived program type also matches its base;
        /// returns false when there is no program or program item.
        /// </summary>
        private bool IsProgramOfType(ProgramTypeBaseType progType)
        {
            return  _program != null &&
                    _program.ProgramItem != null &&
                    (_program.ProgramItem.Type == progType || _program.ProgramItem.BaseType == progType);
        }

        /// <summary>
        /// Hides the panel as soon as the mouse leaves the icon; the text is built again on the
        /// next enter.
        /// </summary>
        private void infoBoxControl1_OnMouseLeave(object sender, EventArgs e)
        {
            panelInfoBox.Visible = false;
        }

        /// <summary>
        /// The first build happens on Load, so it runs once the designer layout and ScaleControl
        /// have already been applied.
        /// </summary>
        private void FormProgramOptEx_Load(object sender, EventArgs e)
        {
            UpdateControls();
        }
    }
}
