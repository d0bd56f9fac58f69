/*
 * A Windows Forms user control for choosing a program's input source, either with one shared combo
 * box for both sides or with one combo box per side, and with a microphone attenuation control
 * below. Init stores the current fitting of each side, the program node and an optional microphone
 * mode control, then calls InitControls. InitControls hides the control when no side offers a real
 * choice; otherwise SetupComboBoxes fills the boxes. A user selection goes through OnValueChanged,
 * which writes the source through the program's input selector feature, refreshes the dependent
 * controls and reports the fitting change. The _ControlsInit flag keeps the boxes' own selection
 * events from writing back while they are being refilled.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ComboBox = System.Windows.Forms.ComboBox;

namespace ZalleRo.FittingApp.Fentanix 
{
    /// <summary>
    /// Shows cbBinaural in the Binaural state and cbLeft/cbRight in the Monaural state. btLeftRight
    /// switches between the two states, but only when both sides currently agree.
    /// </summary>
    public class InputSourceSelectorEx : UserControl
    {
        #region Fields
        //used for Pro+ because MicAttenuation depends on microphone input and is visible on PrminaryProgramConfig for Pro+
        private IProgramNode _program;
        
        //used for GP because changing microphone input also changes microphone attenuation and microphone mode (directional processing)
        private MicrophoneModeControl _micModeControl;

        /// <summary>
        /// Binaural is only a request: SetupComboBoxes falls back to Monaural whenever the two
        /// sides report different sources, and it records that fallback in _state.
        /// </summary>
        private enum State { Monaural, Binaural };
        private State _state;
        /// <summary>
        /// Indexed by (int)Side.Left and (int)Side.Right and filled in Init. A null entry means
        /// that side has no current fitting, so its combo box is hidden and its source is not read.
        /// </summary>
        private IFittingNode[] _fitting = new IFittingNode[2];
        /// <summary>
        /// False while SetupComboBoxes clears and refills the boxes, so the SelectedIndexChanged
        /// events raised by that refill are not written to the device.
        /// </summary>
        private bool _ControlsInit = false;
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.CaptionPanel paneInputSource;
        private ZalleRo.AppPlatform.Gui.ImageComboBox cbLeft;
        private ZalleRo.AppPlatform.Gui.ImageComboBox cbRight;
        private MicAttenuationControlEx micAttenuationControl;
        private AppPlatform.Gui.Label label2;
        private AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.ImageComboBox cbBinaural;
        private AppPlatform.Gui.Button btLeftRight;
		private System.Windows.Forms.ToolTip toolTip1;
        #endregion

        #region Constructors
        public InputSourceSelectorEx()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.label1.Text = GuiStrings.GetString("ProgOption.InputSource");
            this.label2.Text = GuiStrings.GetString("ProgramOption.MicAttenuation");

            toolTip1.SetToolTip(cbBinaural, GuiStrings.GetString("ProgOpt.Right+Left"));
            toolTip1.SetToolTip(cbLeft, GuiStrings.GetString("ProgOpt.Left"));
            toolTip1.SetToolTip(cbRight, GuiStrings.GetString("ProgOpt.Right"));
            // The delay is in milliseconds, so the tooltips appear after 100 ms of hovering.
            toolTip1.InitialDelay = 100;
        }
        #endregion

        #region Methods

        #region InputSourceSelectorEx Private Methods
        /// <summary>
        /// The feature is looked up on the current program each time this is read. The result is
        /// null when the program has no input selector or the feature is not an IInputSelectorWrap,
        /// and IsVisibleCondition tests for that null.
        /// </summary>
        private IInputSelectorWrap InputSelectorWrap
        {
            get
            {
                return FeatureTools.GetFeature(_program, typeof(ZalleRo.AppPlatform.Hipi.IInputSelector)) as IInputSelectorWrap;
            }
        }
        /// <summary>
        /// Visibility is decided first, and the combo boxes are only filled when the control is
        /// shown. The attenuation control is reinitialised with the current program in both cases.
        /// </summary>
        private void InitControls
            ( )
        {
            if ( !IsVisibleCondition ) 
            {
                Visible = false;
            }
            else
            {
                Visible = true;
                SetupComboBoxes();
            }
            micAttenuationControl.Init( _program );
        }
        /// <summary>
        /// Returns one side's source names with the first "Omni" renamed to "Mic"; for example,
        /// {"Omni","TCoil"} becomes {"Mic","TCoil"}. These names are used as "ProgOption." resource
        /// keys and are compared with the combo box tags.
        /// </summary>
        private string[] GetPossibleInputSources
            ( Side aSide
            , bool superset )
        {
            // The wrapper's result is copied into an ArrayList so an entry can be replaced in
            // place.
            ArrayList allInputSources =
                new ArrayList( InputSelectorWrap.GetPossibleInputSources( aSide, superset ));
            // rename Omni into Mic
            for( int i = 0; i < allInputSources.Count; i++ )
            {
                string inputSource = ( string )allInputSources[ i ];
                if( inputSource == "Omni" )
                {
                    allInputSources[ i ] = "Mic";
                    break;
                }
            }
            return allInputSources.ToArray( typeof( string )) as string[];
        }
        /// <summary>
        /// Reads the same list as an enum range, without the rename, and also returns its default
        /// value. InitCombobox pairs this list with the renamed one index by index, so both must
        /// have the same length and order.
        /// </summary>
        private string[] GetPossibleInputSources
            ( Side aSide
            , bool superset
            , out string defaultValue)
        {
            IBasicEnumValueRange range =
                InputSelectorWrap.GetPossibleInputSourcesAsEnumRange( aSide, superset );
            defaultValue = range.DefaultValue;
            return range.Values;
        }
        /// <summary>
        /// Rebuilds one box for a side. The renamed names supply the labels, the raw values decide
        /// which entry carries the target image, and the device's current source decides the
        /// selection.
        /// </summary>
        private void InitCombobox
            ( ImageComboBox aBox
            , Side aSide
            )
        {
            aBox.Items.Clear();
            aBox.Visible = true;
            aBox.Enabled = true;
            aBox.DisplayMember = "Value";
            aBox.ValueMember = "Key";

            // Stays 0 if no raw value equals the device's current source, so the first item is
            // selected in that case.
            int newIndex = 0;    // set default value in the combo box

            // add latest version of Toolbar image containing the target symbol
            var imageList = new ImageList();
            // The image list has a single image at index 0; items get index 0 to show the target
            // symbol or -1 to show nothing.
            imageList.Images.Add(ToolBarImageSet16.GetImage(ToolBarImageSet16.Target));
            aBox.ImageList = imageList;

            string defaultValue = "";
            //retrieve input source names
            string[] allInputSources = this.GetPossibleInputSources(aSide, true);
            string[] allValues = this.GetPossibleInputSources(aSide, true, out defaultValue);
            IEnumPreference inputSourcePreference = null;
            IBusinessAwarePreferenceCollection prefs 
                = CommonData.FacadeRoot.GetPreferencesNode().GetBusinessAwareFittingPreferences();
            // Business state for both sides is cached only for the duration of the preference read
            // and released when the block ends.
            using (prefs.CacheBusinessState(Side.Both))
            {
                // read input source preferences of current device from DSL
                inputSourcePreference = prefs
                    .GetHiFeatureBasedPreference<IEnumPreference>(_program.ProgramItem.Type, typeof(ZalleRo.AppPlatform.Hipi.IInputSelector), HIModelDefs.EParams.InputSource);
                // The stored preference overrides the range default only if its value is one of
                // the offered raw values. Otherwise the default from
                // GetPossibleInputSourcesAsEnumRange stays.
                if( inputSourcePreference != null && inputSourcePreference.HasNonNullValue )
                {
                    foreach( string val in allValues)
                    {
                        if (val == inputSourcePreference.Value)
                        {
                            defaultValue = inputSourcePreference.Value;
                        }
                    }
                }
            }
            // fill input source combo box with preference values and select the current input source
            if( allInputSources.Length > 0 )
            {
                string currentInputSource = InputSelectorWrap.GetInputSource(aSide);
                for( int i = 0; i < allInputSources.Length; i++ )
                {
                    int index;

                    // For example, with values {"Omni","TCoil"} and default "Omni", item 0 is
                    // labelled from "ProgOption.Mic" and is marked active with image 0.
                    bool bActive = defaultValue == allValues[i];
                    string label = GuiStrings.GetString("ProgOption." + allInputSources[i]) ;
                    index = aBox.Items.Add(new ImageComboBoxItem(label, bActive ? 0 : -1, bActive, aBox.ForeColor, allInputSources[i]));
                    // The current source is compared with the raw value, not with the renamed
                    // name.
                    if (allValues[i] == currentInputSource)
                    {
                        newIndex = index;
                    }
                }
                // Setting the index raises SelectedIndexChanged. When called from SetupComboBoxes,
                // the internal handlers ignore that event because _ControlsInit is false.
                aBox.SelectedIndex = newIndex;
            }
            else
            {
                // With no sources the box keeps no items and no selection, and it is shown
                // disabled with a grey border.
                aBox.Enabled = false;
                aBox.BorderColor = Color.Gray;
            }
        }
        //==============================================================================
        private void SetupComboBoxes()
        {
            // Cleared before refilling and set back to true at the end, so only user changes made
            // after setup reach OnValueChanged.
            _ControlsInit = false;
            // The shared box is used only when both sides agree and Binaural is requested.
            // Otherwise _state is forced to Monaural so GetSelectedInputSources and
            // SetInputSources read the per-side boxes.
            if (this.IsLeftAndRightInputSourceIdentical() && _state == State.Binaural)
            {
                cbLeft.Visible = false;
                cbRight.Visible = false;
                cbBinaural.Visible = true;
                this.InitCombobox(this.cbBinaural, Side.Both);
            }
            else
            {
                _state = State.Monaural;
                // Each side with a fitting gets its own box, and the other box is visible only if
                // that side also has a fitting. For example, left only gives cbLeft visible and
                // both cbRight and cbBinaural hidden.
                if (_fitting[(int)Side.Left] != null)
                {
                    cbRight.Visible = (_fitting[(int)Side.Right] == null) ? false : true;
                    cbBinaural.Visible = false;
                    cbLeft.Visible = true;
                    InitCombobox(this.cbLeft, Side.Left);
                }

                if (_fitting[(int)Side.Right] != null)
                {
                    cbLeft.Visible = (_fitting[(int)Side.Left] == null) ? false : true;
                    cbBinaural.Visible = false;
                    cbRight.Visible = true;
                    this.InitCombobox(this.cbRight, Side.Right);
                }
            }
            _ControlsInit = true;
        }
        /// <summary>
        /// The placeholders "L" and "R" differ, so a missing side, or a side without an input
        /// selection, does not make the result true through the fallback values. As a side effect
        /// it updates btLeftRight: both "Mic" enables it and returns true; only one side fitted
        /// hides it; any other mismatch disables it.
        /// </summary>
        private bool IsLeftAndRightInputSourceIdentical()
        {
            string inputSourceLeft = "L";
            string inputSourceRight = "R";

            if (_fitting[(int)Side.Left] != null)
            {
                if (InputSelectorWrap.GetInputSelection(Side.Left) != null)
                {
                    inputSourceLeft = InputSelectorWrap.GetInputSource(Side.Left); 
                }
            }
            
            if (_fitting[(int)Side.Right] != null)
            {
                if (InputSelectorWrap.GetInputSelection(Side.Right) != null)
                {
                    inputSourceRight = InputSelectorWrap.GetInputSource(Side.Right);
                }
            }

            if (inputSourceLeft == inputSourceRight)
            {
                btLeftRight.Enabled = true;
                return true;
            }
            else if (_fitting[(int)Side.Left] == null && _fitting[(int)Side.Right] != null)
            {
                btLeftRight.Visible = false;
                return false;
            }
            else if (_fitting[(int)Side.Right] == null && _fitting[(int)Side.Left] != null)
            {
                btLeftRight.Visible = false;
                return false;
            }

            btLeftRight.Enabled = false;
            return false;
        }
        /// <summary>
        /// True when some side's non-superset list has more than one source, or has exactly one of
        /// the three combined Mic-plus sources. For example, {"Mic"} on both sides gives false and
        /// the control is hidden, while {"MicPlusTCoil"} on either side gives true.
        /// </summary>
        private bool IsVisibleCondition
        {
            get
            {
                if( InputSelectorWrap == null )
                {
                    return false;
                }
                // Sides 0 and 1 are cast to Side, matching the (int)Side indexing used for
                // _fitting.
                for( int side = 0; side < 2; side++ )
                {
                    string[] sources
                        = GetPossibleInputSources( ( Side )side, false );
                    if( sources != null )
                    {
                        if( sources.Length > 1
                            ||
                            sources.Length == 1
                            && ( sources[ 0 ] == "MicPlusTCoil"
                            || sources[ 0 ] == "MicPlusAudioInput"
                            || sources[ 0 ] == "MicPlusAudioStream" ) )
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }
        //==============================================================================
        #endregion

        #region ControlNotifee Members
        public void OnInputSelectionChanged()
        {
            // Re-runs the visibility check and rebuilds the boxes from the device's current state.
            InitControls();
        }

        #endregion

        #region EventHandling
        private void OnSelectedIndexChangedRight(object sender, System.EventArgs e)
        {
            // Each side handler forwards its box's selection with the matching side, but only
            // after setup has finished.
            if (!_ControlsInit)
            {
                return;
            }

            this.OnValueChanged(cbRight.SelectedItem, Side.Right);
        }
        private void OnSelectedIndexChangedLeft(object sender, System.EventArgs e)
        {
            if (!_ControlsInit)
            {
                return;
            }

            this.OnValueChanged(cbLeft.SelectedItem, Side.Left);
        }
        private void OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!_ControlsInit)
            {
                return;
            }

            this.OnValueChanged(cbBinaural.SelectedItem, Side.Both);
        }
        /// <summary>
        /// Writes the chosen source inside a SetInputSource command scope, then refreshes state
        /// that depends on the input. That refresh covers the microphone mode control if one was
        /// given, the attenuation control, and the enabled or visible state of btLeftRight, before
        /// the fitting change is announced for the side.
        /// </summary>
        private void OnValueChanged(object item, Side side)
        {
            if( _program == null )
                return;
			
            // The entry is built from the item's Tag and Text, and its string form is what gets
            // compared and written.
            ListEntry entry = new ListEntry( ( ( ImageComboBoxItem )item ).Tag.ToString(), ( ( ImageComboBoxItem )item ).Text.ToString() );

            using (ICommandCaller setCommand = CommonData.FacadeRoot.Command(GUIResource.Command.SetInputSource, side,false))
            {
                if (side == Side.Both)
                {
                    // For Side.Both, each side is written only if its superset list contains the
                    // chosen name, so a side that lacks the source keeps its current one.
                    foreach (ESide iside in Side.Sides) 
                    {
                        Side theSide = (Side)iside;
                        string[] allInputSources = this.GetPossibleInputSources(theSide, true);
                        foreach (string s in allInputSources)
                        {
                            if (s == entry.ToString())
                            {
                                InputSelectorWrap.SetInputSource(theSide, entry.ToString());
                                FALogHelper.TraceCommand(this, "OnValueChanged", null, "SetInputSource." + theSide, entry);
                            }
                        }
                    }
                }
                else
                {
                    InputSelectorWrap.SetInputSource(side, entry.ToString());
                    FALogHelper.TraceCommand(this, "OnValueChanged", null, "SetInputSource."+ side, entry);
                }
            }
            if (_micModeControl != null)
            {
                this._micModeControl.OnInputSelectionChanged(side);
            }
            micAttenuationControl.Init(_program);

            // The return value is discarded; the call is made to update btLeftRight for the new
            // sources.
            this.IsLeftAndRightInputSourceIdentical();

            FittingTools.NotifyFittingChanged(side);
        }

        private void OnClickLeftRight(object sender, System.EventArgs e)
        {
            // A switch to Binaural takes effect only if both sides now agree, because
            // SetupComboBoxes otherwise resets the state to Monaural.
            _state = (_state == State.Binaural) ? State.Monaural : State.Binaural;
            this.SetupComboBoxes();
        }
        #endregion
        #endregion
        #region Public Methods
        /// <summary>
        /// Must run before the control is used, because every other path reads _program and
        /// _fitting. micModeControl may be null, since OnValueChanged checks it. The state is reset
        /// to Binaural so the shared box appears whenever both sides agree.
        /// </summary>
        public void Init(IProgramNode program, MicrophoneModeControl micModeControl)
        {
            for (int i = 0; i < 2; i++)
			{
                _fitting[i] = FittingUtils.CurrentPatient.GetCurrentFitting((Side)i);
			}

            _program = program;

            //Added this to support MicModeControl change event:
            _micModeControl = micModeControl;
            _state = State.Binaural;
            this.InitControls();
        }

        public void AddSelectedIndexChangedEventHandler_InputSource
            ( EventHandler handler )
        {
            // Removing the handler before adding it keeps it registered at most once per box even
            // if this method is called repeatedly. Unlike the internal handlers, these external
            // handlers also fire during refills.
            cbRight.SelectedIndexChanged -= handler;
            cbRight.SelectedIndexChanged += handler;
            cbLeft.SelectedIndexChanged -= handler;
            cbLeft.SelectedIndexChanged += handler;
            cbBinaural.SelectedIndexChanged -= handler;
            cbBinaural.SelectedIndexChanged += handler;
        }
        public void RemoveSelectedIndexChangedEventHandler_InputSource
            ( EventHandler handler )
        {
            cbRight.SelectedIndexChanged -= handler;
            cbLeft.SelectedIndexChanged -= handler;
            cbBinaural.SelectedIndexChanged -= handler;
        }
        /// <summary>
        /// Returns a two-element array indexed by (int)Side, holding each side's selected tag or
        /// null when nothing is selected. In the Binaural state both entries hold the shared box's
        /// tag.
        /// </summary>
        public string[] GetSelectedInputSources()
        {
            string[] result = new string[2];
            if (_state == State.Binaural)
            {
                if (this.cbBinaural.SelectedItem == null ||
                    this.cbBinaural.SelectedItem == null)
                {
                    result[(int)Side.Left] = null;
                    result[(int)Side.Right] = null;
                }
                else
                {
                    result[(int)Side.Left] = ((ImageComboBoxItem)this.cbBinaural.SelectedItem).Tag as string;
                    result[(int)Side.Right] = ((ImageComboBoxItem)this.cbBinaural.SelectedItem).Tag as string;
                }
            }
            else
            {
                foreach (ESide iside in Side.Sides)
                {
                    Side side = (Side)iside;
                    if (side == Side.Left)
                    {
                        if (this.cbLeft == null || this.cbLeft.SelectedItem == null)
                        {
                            result[(int)side] = null;
                        }
                        else 
                        {
                            result[(int)side] = ((ImageComboBoxItem)this.cbLeft.SelectedItem).Tag as string;
                        }
                    }
                    else 
                    {
                        if (this.cbRight == null || this.cbRight.SelectedItem == null)
                        {
                            result[(int)side] = null;
                        }
                        else
                        {
                            result[(int)side] = ((ImageComboBoxItem)this.cbRight.SelectedItem).Tag as string;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sets each requested side's attenuation to the lower bound of its parameter's dynamic
        /// range, then calls InitModifier on the attenuation control.
        /// </summary>
        public void SetMicrophoneAttenuationToMinimum( Side sides )
        {
            if( sides == Side.Both || sides == Side.Left )
            {
                IIntParam lcmp
                    = micAttenuationControl.GetMicAttenuation( Side.Left );
                micAttenuationControl.SetMicAttenuation
                    ( Side.Left, lcmp.DynamicRange.MinValue );
            }
            if( sides == Side.Both || sides == Side.Right )
            {
                IIntParam rcmp 
                    = micAttenuationControl.GetMicAttenuation( Side.Right );
                micAttenuationControl.SetMicAttenuation
                    ( Side.Right, rcmp.DynamicRange.MinValue );
            }
            micAttenuationControl.InitModifier();
        }

        /// <summary>
        /// Selects the item whose tag equals source, and a miss gives -1, which clears the
        /// selection. Because changing SelectedIndex raises the box's event, the choice is written
        /// to the device whenever setup has finished. A single side switches _state to Monaural
        /// without calling SetupComboBoxes, so which boxes are visible does not change.
        /// </summary>
        public void SetInputSources(String source, Side sides)
		{
            if (sides == Side.Both)
			{
                if (_state == State.Binaural)
                {
                    this.cbBinaural.SelectedIndex = this.FindFirstItemMatchingTag(source, this.cbBinaural.Items);
                }
                else
                {
                    this.cbLeft.SelectedIndex = this.FindFirstItemMatchingTag(source, this.cbLeft.Items);
                    this.cbRight.SelectedIndex = this.FindFirstItemMatchingTag(source, this.cbRight.Items);
                }
			}
			else 
			{
                _state = State.Monaural;
				if (sides == Side.Right) 
				{
                    this.cbRight.SelectedIndex = this.FindFirstItemMatchingTag(source, this.cbRight.Items);
				}
				else 
				{
                    this.cbLeft.SelectedIndex = this.FindFirstItemMatchingTag(source, this.cbLeft.Items);
				}
			}
		}

        /// <summary>
        /// A linear search that returns the index of the first item whose tag equals the given one,
        /// or -1 if none does. For example, tags {"Mic","TCoil"} with "TCoil" give 1.
        /// </summary>
        private int FindFirstItemMatchingTag(string tag, ComboBox.ObjectCollection items)
        {
            int result = -1;
            for (int i = 0; i < items.Count; i++)
            {
                ImageComboBoxItem item = (ImageComboBoxItem)items[i];
                if (item.Tag as string == tag)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }
		#endregion
		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// toolTip1 is created with components as its container, so it is disposed here
				// along with the container.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		#region Component initialization
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputSourceSelectorEx));
            this.paneInputSource = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.btLeftRight = new ZalleRo.AppPlatform.Gui.Button();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.cbLeft = new ZalleRo.AppPlatform.Gui.ImageComboBox();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.cbRight = new ZalleRo.AppPlatform.Gui.ImageComboBox();
            this.cbBinaural = new ZalleRo.AppPlatform.Gui.ImageComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.micAttenuationControl = new ZalleRo.FittingApp.Fentanix.MicAttenuationControlEx();
            ((System.ComponentModel.ISupportInitialize)(this.paneInputSource)).BeginInit();
            this.paneInputSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBinaural)).BeginInit();
            this.SuspendLayout();
            // 
            // paneInputSource
            // 
            this.paneInputSource.ButtonImage = null;
            this.paneInputSource.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.paneInputSource.Controls.Add(this.btLeftRight);
            this.paneInputSource.Controls.Add(this.label2);
            this.paneInputSource.Controls.Add(this.cbLeft);
            this.paneInputSource.Controls.Add(this.label1);
            this.paneInputSource.Controls.Add(this.cbRight);
            this.paneInputSource.Controls.Add(this.cbBinaural);
            this.paneInputSource.Controls.Add(this.micAttenuationControl);
            resources.ApplyResources(this.paneInputSource, "paneInputSource");
            this.paneInputSource.EnableNumbering = true;
            this.paneInputSource.Name = "paneInputSource";
            this.paneInputSource.TextHeight = 20;
            // 
            // btLeftRight
            // 
            resources.ApplyResources(this.btLeftRight, "btLeftRight");
            this.btLeftRight.Name = "btLeftRight";
            this.btLeftRight.UseVisualStyleBackColor = true;
            this.btLeftRight.Click += new System.EventHandler(this.OnClickLeftRight);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Image = null;
            this.label2.Name = "label2";
            // 
            // cbLeft
            // 
            resources.ApplyResources(this.cbLeft, "cbLeft");
            this.cbLeft.BorderColor = System.Drawing.Color.RoyalBlue;
            this.cbLeft.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbLeft.DropDownButtonColor = System.Drawing.Color.LightGray;
            this.cbLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLeft.FormattingEnabled = true;
            this.cbLeft.Name = "cbLeft";
            this.cbLeft.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedLeft);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Image = null;
            this.label1.Name = "label1";
            // 
            // cbRight
            // 
            resources.ApplyResources(this.cbRight, "cbRight");
            this.cbRight.BorderColor = System.Drawing.Color.Red;
            this.cbRight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbRight.DropDownButtonColor = System.Drawing.Color.LightGray;
            this.cbRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRight.FormattingEnabled = true;
            this.cbRight.Name = "cbRight";
            this.cbRight.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedRight);
            // 
            // cbBinaural
            // 
            resources.ApplyResources(this.cbBinaural, "cbBinaural");
            this.cbBinaural.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBinaural.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBinaural.FormattingEnabled = true;
            this.cbBinaural.Name = "cbBinaural";
            this.cbBinaural.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // micAttenuationControl
            // 
            resources.ApplyResources(this.micAttenuationControl, "micAttenuationControl");
            this.micAttenuationControl.Name = "micAttenuationControl";
            // 
            // InputSourceSelectorEx
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.paneInputSource);
            this.Name = "InputSourceSelectorEx";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.paneInputSource)).EndInit();
            this.paneInputSource.ResumeLayout(false);
            this.paneInputSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBinaural)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion

    }
}
