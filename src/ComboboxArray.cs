/*
 * Shows one feature of the selected program as a labeled set of combo boxes: either a single
 * shared box for both sides, or separate left and right boxes. Init loads the fitting for each
 * side and calls SetupComboBoxes. That method calls IsLeftAndRightValueIdentical, which fills the
 * per-side program and feature-provider arrays and sets up the toggle button, and then fills the
 * visible boxes through InitCombobox. Picking an item sends the raw value to each affected side's
 * provider inside one command, re-checks whether the sides still agree, and reports the fitting as
 * changed. The _controlsInit flag stays false while boxes are being filled, so setting a selection
 * in code writes nothing back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using ZalleRo;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Button = ZalleRo.AppPlatform.Gui.Button;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// User control that edits a single feature for the left side, the right side, or both at once;
	/// the button switches between a merged view and a per-side view.
	/// </summary>
	public class ComboboxArray : System.Windows.Forms.UserControl
	{
        #region Data members
        private System.ComponentModel.IContainer components;
        private Label label;
        private Button btLeftRight;
        private ImageComboBox cbBinaural;
        private ImageComboBox cbRight;
        private ImageComboBox cbLeft;
        private ToolTip toolTip1;
        #endregion

        #region Constructor

        public ComboboxArray()
		{
            InitializeComponent();
            // Each box gets a localized tooltip that names the side or sides it edits.
            toolTip1.SetToolTip(cbBinaural, GuiStrings.GetString("ProgOpt.Right+Left")); 
            toolTip1.SetToolTip(cbLeft, GuiStrings.GetString("ProgOpt.Left"));
            toolTip1.SetToolTip(cbRight, GuiStrings.GetString("ProgOpt.Right"));
            // The tooltip appears after 100 ms.
            toolTip1.InitialDelay = 100;
		}
        #endregion

        /// <summary>
        /// Index 0 holds the left side and 1 the right side, matching the (Side)i casts. A side
        /// with no fitting stays null and counts as not fitted everywhere below.
        /// </summary>
        private IFittingNode[] _fitting = new IFittingNode[2];
        private IProgramNode[] _program = new IProgramNode[2];
        private FeatureProvider[] _featureProvider = new FeatureProvider[2];
        
        /// <summary>
        /// When true, the boxes offer only Off and On and no enumeration values.
        /// </summary>
        private bool _onlyOnOff;
        private Type _featureProgramOption;
        /// <summary>
        /// False while SetupComboBoxes is filling the boxes; the selection handlers ignore events
        /// until it turns true.
        /// </summary>
        private bool _controlsInit;
        private State _state;
        private ProgramSelector _programSelector;
        /// <summary>
        /// Set by SetupComboBoxes when any box is shown; Init uses it to decide whether the whole
        /// control is visible.
        /// </summary>
        private bool _bVisible;
        /// <summary>
        /// When null, every value in the dynamic range is listed; otherwise only the values this
        /// list contains are added.
        /// </summary>
        public ArrayList _reducedValueRange;

        private enum State
        {
            Monaural,
            Binaural
        }

        /// <summary>
        /// True when the selected program's ID is among the programs coupled for this feature. The
        /// left program is used if it exists, otherwise the right one.
        /// </summary>
        public bool AutoPilotProgramsCoupled
        {
            get
            {
                if (_featureProgramOption != null && FittingUtils.CurrentFitting != null)
                {
                    ArrayList list = new ArrayList(FittingUtils.CurrentFitting.GetProgramsIDsCoupledFeature(_featureProgramOption));
                    int i = _program[0] != null ? 0 : 1; //use left or right one, because both have the same couplingProperty
                    return list.Contains(_program[i].ProgramID);
                }
                return false;
            }
        }

		/// <summary>
		/// Always starts in the Binaural state, so the shared box appears whenever the sides agree.
		/// Returns whether anything was shown.
		/// </summary>
		public bool	Init(string lbl, ProgramSelector programSelector, Type featureType, bool onlyOnOff)
		{
            _controlsInit = false;
			_featureProgramOption = featureType;
			_onlyOnOff = onlyOnOff;
            _state = State.Binaural;
			
            _programSelector = programSelector;
			_bVisible = false;
            for (int i=0; i<2; i++)
            {
                // The provider and program for each side are reset here and refilled by
                // IsLeftAndRightValueIdentical during SetupComboBoxes.
                _fitting[i] = FittingUtils.CurrentPatient.GetCurrentFitting((Side)i);
                _featureProvider[i] = null;
                _program[i] = null;
            }

            SetupComboBoxes();

            if (_bVisible)
			{
				// Labels shorter than 42 characters are kept whole; longer ones are cut to 40. For
				// example, a 41-character label stays as it is, while a 45-character label becomes
				// 40.
				this.label.Text = lbl.Length < 42 ? lbl : lbl.Substring(0, 40);
				this.Visible = true;
				return true;
			}
			else
			{
				this.Visible = false;
				return false;
			}
		}
        /// <summary>
        /// When the programs are coupled for this feature, only programs of type Child can be
        /// edited; in every other case editing is allowed.
        /// </summary>
        private bool IsEnable()
        {
            if (AutoPilotProgramsCoupled)
            {
                int i = _program[0] != null ? 0 : 1;
                if (_program[i].ProgramItem.Type != ProgramTypeBaseType.Child)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Rebuilds the view from the current state. All three boxes are hidden first, and only the
        /// boxes that apply are shown again.
        /// </summary>
        private void SetupComboBoxes()
        {
            _controlsInit = false;
            cbLeft.Visible = false;
            cbRight.Visible = false;
            cbBinaural.Visible = false;
            // IsLeftAndRightValueIdentical is evaluated first, so the per-side programs, providers
            // and button are refreshed even in the Monaural state.
            if (IsLeftAndRightValueIdentical() && _state == State.Binaural)
            {
                cbBinaural.Visible = true;
                _bVisible = true;
                InitCombobox(cbBinaural, (int)Side.Both);
            }
            else
            {
                // Once the sides differ, the state stays Monaural until the button is clicked.
                _state = State.Monaural;
                if (_fitting[(int)Side.Left] != null && _featureProvider[(int)Side.Left] != null)
                {
                    cbRight.Visible = _fitting[(int)Side.Right] != null ? true : false;
                    cbLeft.Visible = true;
                    _bVisible = true;
                    InitCombobox(cbLeft, (int)Side.Left);
                }
                else if (_fitting[(int)Side.Left] != null && _featureProvider[(int)Side.Left] == null)
                {
                    // A side that is fitted but has no provider for this feature keeps an empty,
                    // disabled, gray box.
                    cbLeft.Enabled = false;
                    cbLeft.BorderColor = Color.Gray;
                    cbLeft.Items.Clear();
                }
                if (_fitting[(int)Side.Right] != null && _featureProvider[(int)Side.Right] != null)
                {
                    cbLeft.Visible = _fitting[(int)Side.Left] != null ? true : false;
                    cbRight.Visible = true;
                    _bVisible = true;
                    InitCombobox(cbRight, (int)Side.Right);
                }
                else if (_fitting[(int)Side.Right] != null && _featureProvider[(int)Side.Right] == null)
                {
                    cbRight.Enabled = false;
                    cbRight.BorderColor = Color.Gray;
                    cbRight.Items.Clear();
                }
            }
            _controlsInit = true;
        }
        /// <summary>
        /// Besides returning whether both sides match, this fills _program and _featureProvider and
        /// sets the button's visibility and enabled state. The checks run in order, and the first
        /// match decides. A missing provider on either side gives false. Both sides disabled gives
        /// true, whatever their values. A different enabled state gives false. Different enum
        /// values or ranges give false. After that, a feedback-canceller mismatch still forces
        /// false.
        /// </summary>
        private bool IsLeftAndRightValueIdentical()
        {
            FeatureEnumProvider[] fep = new FeatureEnumProvider[2];
            IEnable[] enable = new IEnable[2];
            for (int i=0; i<2; i++)
            {
                if (_fitting[i] != null)
                {
                    _program[i] = FittingUtils.GetCurrentFitting((Side)i).GetProgramNode((ushort)_programSelector.SelectedProgramID);
                    if (_program[i] != null)
                    {
                        _featureProvider[i] = FeatureTools.GetFeatureProvider(_program[i], _featureProgramOption);
                        if(_featureProvider[i] != null)
                        {
                            fep[i] = _featureProvider[i] as FeatureEnumProvider;
                            enable[i] = _featureProvider[i].Feature as IEnable;
                        }
                    }
                }
            }
            bool result = true;
            if (_featureProvider[(int)Side.Left] == null || _featureProvider[(int)Side.Right] == null)
            {
                result = false;
            }
            else if (enable[(int)Side.Left] != null && enable[(int)Side.Right] != null && !enable[(int)Side.Left].Enabled && !enable[(int)Side.Right].Enabled)
            {
                result = true;
            }
            else if (enable[(int)Side.Left] != null && enable[(int)Side.Right] != null && enable[(int)Side.Left].Enabled != enable[(int)Side.Right].Enabled)
            {
                result = false;
            }
            else if (fep[(int)Side.Left] != null && fep[(int)Side.Right] != null && _featureProvider[(int)Side.Left].Value.ToString() != _featureProvider[(int)Side.Right].Value.ToString())
            {
                result = false;
            }
            else if (fep[(int)Side.Left] != null && fep[(int)Side.Right] != null && !AreEnumValueRangeIdentical(fep[(int)Side.Left].EnumParam.DynamicRange, fep[(int)Side.Right].EnumParam.DynamicRange))
            {
                result = false;
            }
            if (!AreFeedbackCancellerIdentical()) 
            {
                result = false;
            }
            btLeftRight.Visible = true;
            btLeftRight.Enabled = result && IsEnable(); 
            // The button is hidden when the feature has neither an enable switch nor enum values,
            // or when only one side is fitted.
            if ((enable[(int)Side.Left] == null && enable[(int)Side.Right] == null && fep[(int)Side.Left] == null && fep[(int)Side.Right] == null))
            {
                btLeftRight.Visible = false;
            }
            else if (_fitting[(int)Side.Left] == null && _fitting[(int)Side.Right] != null)
            {
                btLeftRight.Visible = false;
            }
            else if (_fitting[(int)Side.Right] == null && _fitting[(int)Side.Left] != null)
            {
                btLeftRight.Visible = false;
            }
            return result;
        }
        /// <summary>
        /// Ranges match when both are null, or when they hold the same number of values and every
        /// value of the first is in the second. For example, {Low, High} and {High, Low} match,
        /// while {Low} and {Low, High} fail on the count.
        /// </summary>
        public static bool AreEnumValueRangeIdentical(IEnumValueRange range, IEnumValueRange rangeOther)
        {
            if (range == null && rangeOther == null)
            {
                return true;
            }
            if (range == null || rangeOther == null)
            {
                return false;
            }
            if (range.Values.Count != rangeOther.Values.Count)
            {
                return false;
            }
            foreach (object val in range.Values)
            {
                if (!rangeOther.IsValueObjectInRange(val))
                    return false;
            }
            return true;
        }


		/// <summary>
		/// Fills one box and selects the current value. For Both, the left side's provider and
		/// program are read. The proposed item is marked with the image at index 0 of the one-image
		/// list.
		/// </summary>
		private  void InitCombobox(ImageComboBox box, int iSide) // iSide = 0 Left, 1 Right, 2 Both.
		{
 			box.Items.Clear();
            box.Enabled = IsEnable();
			box.DisplayMember = "Value";
			box.ValueMember = "Key";
			int i = 0;
            ImageList myImageList = new ImageList();
            myImageList.Images.Add(ToolBarImageSet16.GetImage(ToolBarImageSet16.Target));
            box.ImageList = myImageList;
 			// This runs after box.Enabled is set from IsEnable so it can narrow that further, and
 			// before SetColor so the border reflects the final enabled state.
 			EnableFeedbackCanceller(box, iSide);
			SetColor(box, iSide);
			if (iSide == (int)Side.Both) iSide = (int)Side.Left; // Both->Left, for comparing Provider to enum values
            FeatureEnumProvider fEP = _featureProvider[iSide] as FeatureEnumProvider;
			IEnumValueRange evr = _program[iSide].GetFeatureParamDynamicRange(_featureProgramOption, HIModelDefs.EParams.Enumeration.ToString()) as IEnumValueRange;
			IBoolValueRange bvr = _program[iSide].GetFeatureParamDynamicRange(_featureProgramOption, HIModelDefs.EParams.IsActive.ToString()) as IBoolValueRange;
			string proposeValue = "";
			if (evr != null) // e.g. progAssist, direction
			{
				// The enum range's default becomes the proposed value.
				proposeValue = evr.DefaultValue;
			}
			bool proposeOnOn = false;
			bool proposeExeception = false;
			if (bvr != null) // e.g noise red (on/off, low hi, high), feedbk canceller (on/off)
			{
                // proposeOnOn means the Off item is proposed; this happens when the IsActive
                // default is false.
                proposeOnOn = !bvr.DefaultValue;
			}
            IEnumPreference pref = null;
            IBusinessAwarePreferenceCollection prefsColl = CommonData.FacadeRoot.GetPreferencesNode().GetBusinessAwareFittingPreferences();
            using (prefsColl.CacheBusinessState(Side.Both))
            {
                pref = prefsColl.GetHiFeatureBasedPreference<IEnumPreference>(_program[iSide].ProgramItem.Type, _featureProgramOption, HIModelDefs.EParams.Enumeration);
                // Note: we are here getting the preference for the activeside, instead of specifically the left side in the binaural case. 
                // We try to use the value for the active side as proposal. 
                if (pref != null && pref.HasNonNullValue
                    && ((evr != null && evr.IsValueObjectInRange(pref.Value.ToLower())) || evr == null || pref.Value.ToLower() == "off"))
                {
                    proposeValue = pref.Value.ToLower();
                    proposeOnOn = proposeValue == "off";
                }
            }
			// When a feedback threshold is already applied, Off is never proposed.
			if (_featureProgramOption == typeof(IFeedbackCancellerA) && _fitting[iSide].GetInSituNode().FeedbackManagerNode.IsFeedbackThresholdApplied)
			{
				proposeOnOn = false;
			}
			// The Off and On items are added before the enum values, so they come first in the
			// list. The return value is true when the feature is currently disabled.
			bool feedbInactive = AddOnOff(box, iSide, proposeOnOn);
            if (_onlyOnOff) return;
            if (fEP.EnumParam == null) return;

			// Each value from the enum provider's dynamic range is turned into one item, unless
			// _reducedValueRange leaves it out.
			foreach (object ob in fEP.EnumParam.DynamicRange.Values)
			{
				if (_reducedValueRange == null || _reducedValueRange.Contains(ob))
				{
					// While Off is proposed, the flag keeps its initial false, so no enum item is
					// marked.
					if (!proposeOnOn)
						proposeExeception = ob.ToString() == proposeValue;
					string itemText = GuiStrings.GetFeatureParamValueString(ob.ToString());
					// Image index 0 marks the proposed item; -1 shows no image.
					ImageComboBoxItem item = new ImageComboBoxItem(itemText, proposeExeception ? 0 : -1, proposeExeception, box.ForeColor, ob);
					int index = box.Items.Add(item);
					// i remembers the index of the provider's current value. It stays 0 when no
					// item matches.
					if (ob.Equals(fEP.Value))
					{
						i = index;
					}
				}
			}
			// A disabled feature keeps the Off selection that AddOnOff made.
			if (!feedbInactive)
			{
				box.SelectedIndex = i;
			}
		}
		/// <summary>
		/// This applies only to the feedback canceller and only while the program can be edited.
		/// The shared box is enabled when every fitted side supports the canceller; a single-side
		/// box needs that side to be fitted and to support it.
		/// </summary>
		private void EnableFeedbackCanceller(ImageComboBox box, int iSide) // iSide = 0 : left  1: right   2: both
		{
			if (_featureProgramOption != typeof(IFeedbackCancellerA)) return;
            if (!IsEnable()) return;
			if (iSide == (int)Side.Both) 
			{
                box.Enabled = (_fitting[(int)Side.Left] == null || IsFeedbackCanceller((int)Side.Left))
                    && (_fitting[(int)Side.Right] == null || IsFeedbackCanceller((int)Side.Right));
                return;
			}
            box.Enabled = _fitting[iSide] != null && IsFeedbackCanceller(iSide);

		}
		/// <summary>
		/// When only one side is fitted, this returns false, which keeps the view monaural for the
		/// feedback canceller.
		/// </summary>
		private bool AreFeedbackCancellerIdentical()
		{
			if (_featureProgramOption != typeof(IFeedbackCancellerA)) return true;
            if (!IsEnable()) return true;
            if (_fitting[(int)Side.Left] == null && _fitting[(int)Side.Right] == null)
            {
                return true;
            }
            if (_fitting[(int)Side.Left] != null && _fitting[(int)Side.Right] == null)
            {
                return false;
            }
            if (_fitting[(int)Side.Left] == null && _fitting[(int)Side.Right] != null)
            {
                return false;
            }
            return IsFeedbackCanceller((int)Side.Left) == IsFeedbackCanceller((int)Side.Right);
		}
        /// <summary>
        /// A side supports the canceller when a threshold is applied or when estimated thresholds
        /// are supported.
        /// </summary>
        private bool IsFeedbackCanceller(int iSide)
        {
            return _fitting[iSide].GetInSituNode().FeedbackManagerNode.IsFeedbackThresholdApplied
                || _fitting[iSide].GetInSituNode().FeedbackManagerNode.SupportsEstimatedFeedbackThresholds();
        }
		private void SetColor(ImageComboBox box, int iSide)
		{
			// A disabled box gets a gray border, left gets blue and right gets red; an enabled
			// shared box keeps its current border.
			if (!box.Enabled) box.BorderColor = Color.Gray;
			else if (iSide == (int)Side.Left) box.BorderColor = Color.RoyalBlue;
			else if (iSide == (int)Side.Right) box.BorderColor = Color.Red;

            box.DisabledForeColor = Color.Black;
            
        }
		/// <summary>
		/// An Off item is added when the feature has an enable switch or when the box is on/off
		/// only; an On item is added only in the on/off-only case. The marking goes to Off when
		/// proposed is true and to On otherwise. Returns true when the feature exists and is
		/// disabled.
		/// </summary>
		private bool AddOnOff(ImageComboBox box, int iSide, bool proposed)
		{
			IEnable en = _featureProvider[iSide].Feature as IEnable;
			int i = 0;
			if (en != null || _onlyOnOff)
			{
				ImageComboBoxItem itemOff = new ImageComboBoxItem(OffText, proposed ? 0 : -1, proposed, box.ForeColor, OffValue);
				i = box.Items.Add(itemOff);
				if (en != null && !en.Enabled)
				{
					box.SelectedIndex = i;
				}
			}
			if (_onlyOnOff)
			{
				ImageComboBoxItem itemOn = new ImageComboBoxItem(OnText, !proposed ? 0 : -1, !proposed, box.ForeColor, OnValue);
				i = box.Items.Add(itemOn);
				if (en != null && en.Enabled)
				{
					box.SelectedIndex = i;
				}
			}
			return en != null && !en.Enabled;
		}
		private string OffText
		{
			get {return GuiStrings.GetString("Text.Off");}
		}
		private string OnText
		{
			get {return GuiStrings.GetString("Text.On");}
		}
		/// <summary>
		/// This raw value, not the localized text, is stored as the item tag and compared in
		/// SetFeatureValue and in the feedback check.
		/// </summary>
		private string OffValue
		{
			get {return "Off";}
		}
		private string OnValue
		{
			get {return "On";}
		}

		/// <summary>
		/// The handlers do nothing during filling, so selections set in code are not written back.
		/// </summary>
		private void OnSelectedIndexChangedLeft(object sender, System.EventArgs e)
		{
			if (!_controlsInit) return;
			SetFeatureValue(cbLeft.SelectedItem, Side.Left);
		}

		private void OnSelectedIndexChangedRight(object sender, System.EventArgs e)
		{
			if (!_controlsInit) return;
			SetFeatureValue(cbRight.SelectedItem, Side.Right);
		}

		private void OnSelectedIndexChangedBinaural(object sender, System.EventArgs e)
		{
			if (!_controlsInit) return;
			SetFeatureValue(cbBinaural.SelectedItem, Side.Both);
		}

        /// <summary>
        /// The tag holds the raw value. Off disables the feature and any other item enables it; the
        /// value itself is written only when it is neither Off nor On. For example, picking High in
        /// the shared box enables each side that has a provider and sets its value to High.
        /// </summary>
        private void SetFeatureValue(object item, Side side)
        {
            this.BeforeFeatureValueChanged();

            object dynamicValue = (item as ImageComboBoxItem).Tag;
            string itemText = GuiStrings.GetFeatureParamValueString(dynamicValue.ToString());

            ListEntry value = new ListEntry(dynamicValue.ToString(), itemText);

			// The command key is taken from the first side that has a provider.
			Command key = _featureProvider[0] != null ? _featureProvider[0].ResKey : _featureProvider[1].ResKey;

            // All writes for the affected sides happen inside this one command scope.
            using (ICommandCaller c = CommonData.FacadeRoot.Command(key, side, false))
            {
                foreach (Side s in side)
                {
                    if (_featureProvider[(int)s] != null) // Fittingside need not be fitted
                    {
                        IEnable enable = _featureProvider[(int)s].Feature as IEnable;
                        if (enable != null)
                        {
                            if (value.ToString() != OffValue)
                            {
                                enable.Enabled = true;
                            }
                            else
                            {
                                enable.Enabled = false;
                            }
                        }
                        if (value.ToString() != OffValue && value.ToString() != OnValue)
                        {
                            _featureProvider[(int)s].Value = value;
                        }
                        FALogHelper.TraceCommand(this, "SetFeatureValue." + s, null, _featureProvider[(int)s].Feature.HIFeatureID, value);
                    }
                }
            }
            
            this.AfterFeatureValueChanged(value, (int)side);
        }

        private void BeforeFeatureValueChanged()
        {
            // Program coupling for fine tuning is cleared before any value is written.
            FittingUtils.CurrentFitting.FineTuningProgramCouplingType = ProgramCouplingType.None;
        }

        private void AfterFeatureValueChanged(object value, int iSide)
        {
            // Only the button's state and the provider arrays are refreshed here; the boxes are
            // not rebuilt.
            IsLeftAndRightValueIdentical();
            CheckForApplyEstimatedFBThresholdWithoutFBTest((Side)iSide, value);
            FittingTools.NotifyFittingChanged(this);
        }

		private void CheckForApplyEstimatedFBThresholdWithoutFBTest(Side iSide, object value)
		{
			if (_featureProgramOption == typeof(IFeedbackCancellerA))
			{
			    // The first side handled is passed true and each later side false.
			    bool firstFittingSide = true;
			    foreach (Side side in iSide)
			    {
			        // The estimated threshold check is told whether the new value is anything
			        // other than Off.
			        FittingTools.GetCurrentFitting(side).GetInSituNode().FeedbackManagerNode.
			            CheckForApplyEstimatedFBThreshold(value.ToString() != OffValue, firstFittingSide);
			        firstFittingSide = false;
			    }
			}
		}

        /// <summary>
        /// Flips the state and rebuilds. Switching to Binaural still shows separate boxes if the
        /// sides differ, and the state drops back to Monaural.
        /// </summary>
        private void OnLeftRightClick(object sender, System.EventArgs e)
        {
            _state = _state == State.Binaural ? State.Monaural : State.Binaural;
            SetupComboBoxes();
        }
        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container, which owns the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The initial border colors match what SetColor assigns to each side, and
        /// the selection handlers are connected here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComboboxArray));
            this.cbRight = new ZalleRo.AppPlatform.Gui.ImageComboBox();
            this.cbLeft = new ZalleRo.AppPlatform.Gui.ImageComboBox();
            this.label = new ZalleRo.AppPlatform.Gui.Label();
            this.btLeftRight = new ZalleRo.AppPlatform.Gui.Button();
            this.cbBinaural = new ZalleRo.AppPlatform.Gui.ImageComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cbRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBinaural)).BeginInit();
            this.SuspendLayout();
            // 
            // cbRight
            // 
            resources.ApplyResources(this.cbRight, "cbRight");
            this.cbRight.BorderColor = System.Drawing.Color.Red;
            this.cbRight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRight.FormattingEnabled = true;
            this.cbRight.Name = "cbRight";
            this.cbRight.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedRight);
            // 
            // cbLeft
            // 
            resources.ApplyResources(this.cbLeft, "cbLeft");
            this.cbLeft.BorderColor = System.Drawing.Color.RoyalBlue;
            this.cbLeft.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLeft.FormattingEnabled = true;
            this.cbLeft.Name = "cbLeft";
            this.cbLeft.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedLeft);
            // 
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.Image = null;
            this.label.Name = "label";
            // 
            // btLeftRight
            // 
            resources.ApplyResources(this.btLeftRight, "btLeftRight");
            this.btLeftRight.Name = "btLeftRight";
            this.btLeftRight.UseVisualStyleBackColor = true;
            this.btLeftRight.Click += new System.EventHandler(this.OnLeftRightClick);
            // 
            // cbBinaural
            // 
            resources.ApplyResources(this.cbBinaural, "cbBinaural");
            this.cbBinaural.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbBinaural.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBinaural.FormattingEnabled = true;
            this.cbBinaural.Name = "cbBinaural";
            this.cbBinaural.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedBinaural);
            // 
            // ComboboxArray
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btLeftRight);
            this.Controls.Add(this.label);
            this.Controls.Add(this.cbLeft);
            this.Controls.Add(this.cbRight);
            this.Controls.Add(this.cbBinaural);
            this.Name = "ComboboxArray";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.cbRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBinaural)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
