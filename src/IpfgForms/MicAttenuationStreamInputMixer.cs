/*
 * A user control that shows and edits the MicAttenuation parameter of the stream input mixer
 * feature for one program, per side. Init looks up the program's binaural IStreamInputMixerA
 * feature and hides the control when it is absent. Otherwise it sets the side selector to the
 * sides whose current fitting offers the feature. Current values are kept in _vals. The modifier
 * control's buttons step them through ApplyModification, which makes the program active, clamps
 * and writes the values, then refreshes the display. The active program id found at Init is put
 * back on Dispose.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Label = ZalleRo.AppPlatform.Gui.Label;

namespace ZalleRo.FittingApp.Fentanix.IpfgForms
{
    public class MicAttenuationStreamInputMixer : System.Windows.Forms.UserControl
    {
        System.ComponentModel.IContainer components;

        private ModifierControl modControl;
        private SideSelector sideSelector;
        private Label label;

        private IProgramNode _program;
        /// <summary>
        /// Step size used only to test whether one more step up or down stays inside the
        /// parameter's range.
        /// </summary>
        private int _inc = 1;
        /// <summary>
        /// Attenuation per side, indexed by the side's integer value; 255 marks a side without the
        /// mixer feature, and such a side is left out of the label.
        /// </summary>
        private int[] _vals = new int[2];
        private IHIFeatureBinaural _streamInputMixer;
        private Side _selectedSide = Side.NotSet;
        private bool _sideSelectorVisible;
        /// <summary>
        /// 65535 means Init never found the feature; Dispose restores the active program only when
        /// this holds a real id.
        /// </summary>
        private ushort _oldActiveProgramId = 65535;

        public MicAttenuationStreamInputMixer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hidden from designer serialization, so the designer writes no value; the setter touches
        /// the selector only when the value actually changes.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool SideSelectorVisible
        {
            get { return _sideSelectorVisible; }
            set
            {
                if (_sideSelectorVisible != value)
                {
                    _sideSelectorVisible = value;
                    sideSelector.Visible = value;
                }
            }
        }

        /// <summary>
        /// Passes straight through to the side selector, writing only when the value differs.
        /// </summary>
        [Browsable(false)]
        public Side SelectedSide
        {
            get { return sideSelector.SelectedSide; }
            set
            {
                if (sideSelector.SelectedSide != value)
                {
                    sideSelector.SelectedSide = value;
                }
            }
        }

        #region public methods
        /// <summary>
        /// Must be called before the control is used. The active program id is remembered for
        /// Dispose. The control is enabled only when some side supports the feature. The selector
        /// is set before InitModifier, because IsSideActive reads its selected side.
        /// </summary>
        public void Init(IProgramNode program)
        {
            _program = program;
            _streamInputMixer = FeatureTools.GetFeature(_program, typeof(IStreamInputMixerA)) as IHIFeatureBinaural;
            if (_streamInputMixer != null)
            {
                _oldActiveProgramId = FittingUtils.CurrentFitting.ActiveProgramId;
                Visible = true;
                Side side = this.SupportedSide;
                Enabled = (side != Side.NotSet);
                InitSideSelector(side);
                InitModifier();
            }
            else
            {
                Visible = false;
            }
        }
        #endregion public methods

        #region SideSelector

        /// <summary>
        /// The changed handler is detached while the selector is set, so setting SelectedSide here
        /// does not call back into InitModifier. It is reattached only when the selector is
        /// enabled, and detaching first keeps at most one subscription after repeated Init calls.
        /// </summary>
        private void InitSideSelector(Side side)
        {
            sideSelector.SelectedSideChanged -= new EventHandler(sideSelector_SelectedSideChanged);
            sideSelector.Enabled = this.Enabled;
            if (sideSelector.Enabled)
            {
                sideSelector.Enable(side);
                sideSelector.SelectedSide = side;
                sideSelector.SelectedSideChanged += new EventHandler(sideSelector_SelectedSideChanged);
            }
        }
        #endregion SideSelector


        #region Modifier Control

        /// <summary>
        /// Reads the current attenuation of every side, storing 255 for a side with no feature
        /// object, then refreshes the display.
        /// </summary>
        private void InitModifier()
        {
            foreach (ESide side in Side.Sides)
            {
                Side sde = (Side)side;
                if (_streamInputMixer != null && _streamInputMixer[sde] != null)
                {
                    IIntParam int1 = ((IStreamInputMixerA)_streamInputMixer[sde]).MicAttenuation;
                    _vals[(int)sde] = int1.Value;

                }
                else
                {
                    _vals[(int)sde] = 255;
                }
            }

            UpdateModifier();
        }

        /// <summary>
        /// The ModifierChanged handler is detached while labels and buttons are set, and reattached
        /// only when the control is enabled. The up button is enabled if any active side's value
        /// plus one step passes its dynamic range check, and the down button likewise for minus one
        /// step.
        /// </summary>
        private void UpdateModifier()
        {
            modControl.ModifierChanged -= new ModifierChangedEventHandler(modifierControl_ModifierChanged);
            bool x = false;
            bool y = false;
            foreach (ESide ess in Side.Sides)
            {
                Side s = (Side)ess;

                if (IsSideActive((int)s))
                {
                    IIntParam int1 = ((IStreamInputMixerA)_streamInputMixer[s]).MicAttenuation;
                    x = x || int1.DynamicRange.IsInRange(_vals[(int)s] + _inc);
                    y = y || int1.DynamicRange.IsInRange(_vals[(int)s] - _inc);
                }
            }

            modControl.LabelTop = "";
            modControl.LabelBottom = "";
            modControl.TopEnabled = x;
            modControl.BottomEnabled = y;
            // With both sides known the label reads right/left, so right 5 and left 7 show "5/7".
            // Otherwise it shows the first known side in Side.Sides order, or stays empty when
            // neither is known.
            if (_vals[(int)Side.Left] != 255 && _vals[(int)Side.Right] != 255)
            {
                modControl.LabelBottom = _vals[(int)Side.Right].ToString() + "/" + _vals[(int)Side.Left].ToString();
            }
            else
            {
                foreach (ESide ess in Side.Sides)
                {
                    Side s = (Side)ess;
                    if (_vals[(int)s] != 255)
                    {
                        modControl.LabelBottom = _vals[(int)s].ToString();
                        break;
                    }
                }
            }
            if (Enabled)
            {
                modControl.ModifierChanged += new ModifierChangedEventHandler(modifierControl_ModifierChanged);
            }
        }
        #endregion ModifierControl

        /// <summary>
        /// Collects each side whose current fitting exists and whose node for this program reports
        /// the mixer feature, then merges them with ToSide; Init treats a NotSet result as no
        /// supported side.
        /// </summary>
        private Side SupportedSide
        {
            get
            {
                SideCollection availableSides = new SideCollection();
                foreach (ESide s in Side.Sides)
                {
                    Side side = (Side)s;
                    if (FittingUtils.GetCurrentFitting(side) != null
                        && _program != null
                        && FittingUtils.GetCurrentFitting(side).GetProgramNode(_program.ProgramID).IsFeatureAvailable(typeof(IStreamInputMixerA)))
                    {
                        availableSides.Add(side);
                    }
                }

                return availableSides.ToSide();
            }
        }

        /// <summary>
        /// A side counts only when the control is enabled, the feature has an object for that side
        /// and the selector's current choice contains it.
        /// </summary>
        private bool IsSideActive(int side)
        {
            return (Enabled
                && _streamInputMixer != null
                && _streamInputMixer[(Side)side] != null
                && this.sideSelector.SelectedSide.Contains((Side)side));
        }

        /// <summary>
        /// Applies steps to every side in the selection inside a wait cursor and a StreamInputMixer
        /// command caller. The program is made active first if it is not, which Dispose later
        /// undoes. Each new value is clamped before being written; 8 plus 5 steps with a maximum of
        /// 10 gives 10. The display refresh, fitting-changed notification and log trace run after
        /// the command caller has been disposed.
        /// </summary>
        private void ApplyModification(int steps, Side side)
        {
            using (AppCursor appCursor = AppCursor.Wait())
            {
                using (ZalleRo.AppPlatform.Facade.ICommandCaller cc = CommonData.FacadeRoot.Command(ZalleRo.AppFramework.GUIResource.Command.StreamInputMixer, side, false))
                {
                    if (_program.ProgramID != FittingUtils.CurrentFitting.ActiveProgramId)
                    {
                        FittingUtils.CurrentFitting.ActiveProgramId = _program.ProgramID;
                    }
                    foreach (Side s in side)
                    {
                        _vals[(int)s] += steps;
                        IIntParam int1 = ((IStreamInputMixerA)_streamInputMixer[s]).MicAttenuation;
                        _vals[(int)s] = Math.Min(int1.DynamicRange.MaxValue, _vals[(int)s]);
                        _vals[(int)s] = Math.Max(int1.DynamicRange.MinValue, _vals[(int)s]);
                        ((IStreamInputMixerA)_streamInputMixer[s]).SetMicAttenuation(_vals[(int)s]);
                    }

                }
                UpdateModifier();
                FittingTools.NotifyFittingChanged(side);

                FALogHelper.TraceModifierControlChange(this.modControl, side, _program, steps);
            }
        }

        #region control event handlers

        private void sideSelector_SelectedSideChanged(object sender, EventArgs e)
        {
            InitModifier();
        }

        /// <summary>
        /// The steps from the event are applied to every side currently selected.
        /// </summary>
        private void modifierControl_ModifierChanged(object sender, ModifierChangedEventArgs e)
        {
            ApplyModification(e.Steps, sideSelector.SelectedSide);
        }

        #endregion control event handlers

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The active program is switched back only when Init stored an id and the active
            // program has changed since.
            if (disposing)
            {
                if (_oldActiveProgramId != 65535
                    && _oldActiveProgramId != FittingUtils.CurrentFitting.ActiveProgramId)
                {
                    FittingUtils.CurrentFitting.ActiveProgramId = _oldActiveProgramId;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer Load
        /// <summary>
        /// Designer-generated layout; the placeholder texts "Label" and "Value" are replaced by
        /// UpdateModifier once Init finds the feature.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MicAttenuationStreamInputMixer));
            this.sideSelector = new ZalleRo.FittingApp.Fentanix.SideSelector();
            this.label = new ZalleRo.AppPlatform.Gui.Label();
            this.modControl = new ZalleRo.FittingApp.Fentanix.ModifierControl();
            this.SuspendLayout();
            resources.ApplyResources(this.sideSelector, "sideSelector");
            this.sideSelector.Name = "sideSelector";
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            resources.ApplyResources(this.modControl, "modControl");
            this.modControl.BottomEnabled = true;
            this.modControl.LabelBottom = "Value";
            this.modControl.LabelTop = "Label";
            this.modControl.Name = "modControl";
            this.modControl.TopEnabled = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.label);
            this.Controls.Add(this.modControl);
            this.Controls.Add(this.sideSelector);
            this.Name = "MicAttenuationStreamInputMixer";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion

    }
}
