/*
 * Lets the user step the microphone attenuation of a program's input mixer up or down for the
 * left, right or both sides. Init finds either an IInputMixerA or an IStreamInputMixerA feature
 * and hides the control when neither exists. It enables the control only for sides whose input
 * source mixes in the microphone. In manual programs with the sniffer selector enabled, it drives
 * attenuation to maximum and locks the controls with a warning. _vals caches one value per side
 * index, with 255 marking a side without a mixer. InitModifier reloads the cache from the device,
 * UpdateModifier redraws the buttons and label from it, and modifierControl_ModifierChanged
 * applies steps, clamps them and writes them back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ZalleRo.AppPlatform.Hipi;

using IProgramNode = ZalleRo.AppPlatform.Facade.IProgramNode;
using IFittingNode = ZalleRo.AppPlatform.Facade.IFittingNode;

using IHIFeatureBinaural = ZalleRo.AppFramework.BusinessTypes.IHIFeatureBinaural;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using System.Linq;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppFramework.CustomResources;
using ZalleRo.Resources;

namespace ZalleRo.FittingApp.Fentanix
{


    #region MicAttenuationControl

   /// <summary>
    /// Control for Microphone Attenuation
    /// </summary>
    public class MicAttenuationControlEx : UserControl
    {
        private ZalleRo.AppPlatform.Gui.Panel panelMicAttenuation;
        private ModifierControl modControl;
        private SideSelector sideSelector1;
        private ZalleRo.AppPlatform.Gui.Label labelAttenuationDisabled;
        private System.ComponentModel.Container components = null;
        private IProgramNode _program;
        private IHIFeatureBinaural _inputMixer;
        /// <summary>
        /// Step size used to decide whether the up and down buttons can move at least one unit
        /// within range.
        /// </summary>
        private int _inc = 1;
        /// <summary>
        /// Cached attenuation per side index 0 and 1. The value 255 means the mixer has no entry
        /// for that side, and UpdateModifier uses it to choose between the binaural and monaural
        /// label.
        /// </summary>
        private int[] _vals = new int[2];


        /// <summary>
        /// Constructor.
        /// </summary>
        public MicAttenuationControlEx()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MicAttenuationControlEx));
            this.panelMicAttenuation = new ZalleRo.AppPlatform.Gui.Panel();
            this.sideSelector1 = new SideSelector();
            this.modControl = new ModifierControl();
            this.labelAttenuationDisabled = new ZalleRo.AppPlatform.Gui.Label();
            this.panelMicAttenuation.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMicAttenuation
            // 
            this.panelMicAttenuation.Controls.Add(this.sideSelector1);
            this.panelMicAttenuation.Controls.Add(this.modControl);
            this.panelMicAttenuation.Controls.Add(this.labelAttenuationDisabled);
            resources.ApplyResources(this.panelMicAttenuation, "panelMicAttenuation");
            this.panelMicAttenuation.Name = "panelMicAttenuation";
            // 
            // labelAttenuationDisabled
            // 
            resources.ApplyResources(this.labelAttenuationDisabled, "labelAttenuationDisabled");
            this.labelAttenuationDisabled.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelAttenuationDisabled.EdgeSize = new System.Drawing.Size(8, 8);
            this.labelAttenuationDisabled.Image = null;
            this.labelAttenuationDisabled.Name = "labelAttenuationDisabled";
            // 
            // sideSelector1
            // 
            resources.ApplyResources(this.sideSelector1, "sideSelector1");
            this.sideSelector1.Name = "sideSelector1";
            // 
            // modControl
            // 
            resources.ApplyResources(this.modControl, "modControl");
            this.modControl.BottomEnabled = true;
            this.modControl.LabelBottom = "Value";
            this.modControl.LabelTop = "Label";
            this.modControl.Name = "modControl";
            this.modControl.TopEnabled = true;
            // 
            // MicAttenuationControlEx
            // 
            this.Controls.Add(this.panelMicAttenuation);
            this.Name = "MicAttenuationControlEx";
            resources.ApplyResources(this, "$this");
            this.panelMicAttenuation.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Initilializes the control.
        /// </summary>
        /// <param name="program">The program.</param>
        public void Init(IProgramNode program)
        {
            this._program = program;
            // The plain input mixer is tried first; the stream variant is used only when the plain
            // one is absent.
            this._inputMixer = FeatureTools.GetFeature(this._program, typeof(IInputMixerA)) as IHIFeatureBinaural;
            if (this._inputMixer == null)
            {
                this._inputMixer = FeatureTools.GetFeature(this._program, typeof(IStreamInputMixerA)) as IHIFeatureBinaural;
            }
            if (this._inputMixer != null)
            {
                this.Visible = true;

                AppFramework.BusinessTypes.IInputSelectorWrap inputSelector = FeatureTools.GetFeature(this._program, typeof(IInputSelector)) as ZalleRo.AppFramework.BusinessTypes.IInputSelectorWrap;

                SideCollection sideCountFM = new SideCollection();
                
                foreach (ZalleRo.AppFramework.ESide eSide in ZalleRo.AppFramework.Side.Sides)
                {
                    ZalleRo.AppFramework.Side side = (ZalleRo.AppFramework.Side)eSide;

                    // Only sides with an input selector entry whose source is one of the three
                    // "MicPlus" values are collected; other sources leave that side out of
                    // sideCountFM.
                    if (inputSelector != null && inputSelector[side] != null)
                    {
                        string strInp = inputSelector.GetInputSource(side);

                        if (strInp.Equals("MicPlusTCoil")
                            || strInp.Equals("MicPlusAudioInput")
                            || strInp.Equals("MicPlusAudioStream"))
                        {
                            sideCountFM.Add(side);
                        }
                    }
                }

                // Enable only if the signal is not purely from FM (i.e. no microphones are part of the signal)
                this.Enabled = (sideCountFM.ToSide() != ZalleRo.AppFramework.Side.NotSet);
                //Inits the side selector.
                InitSideSelector(sideCountFM.ToSide());
                //Inits the modifier.
                InitModifier();

                //fade out the microphone attenuation ux control
                if (_program.ProgramItem.Type == ProgramTypeBaseType.Manual || _program.ProgramItem.BaseType == ProgramTypeBaseType.Manual)
                {
                    IProgramManagerNode node = FittingUtils.CurrentPatient.ProgramManagerNode;
                    ProgramSelectorID[] selIDs = node.GetProgramSelectorIDs(this._program.ProgramItem);
                    bool snifferInManProg = false;
                    bool fmInManProg = false;
                    bool fmEnabled = false;
                    // Any selector ID other than Sniffer sets snifferInManProg, and Sniffer itself
                    // sets fmInManProg, so both flags can be true at once.
                    foreach (ProgramSelectorID id in selIDs)
                    {
                        if (id != ProgramSelectorID.Sniffer)
                        {
                            snifferInManProg = true;
                        }
                        else
                        {
                            fmInManProg = true;
                        }
                    }

                    fmEnabled = node.IsSnifferEnabled(ProgramSelectorID.Sniffer);

                    //when the attenaution is already disabled because the FM option is active,
                    //there is no need to reset the attenuation value and pass it to the device again
                    if (fmInManProg)
                    {
                        if (fmEnabled)
                        {
                            foreach (ZalleRo.AppFramework.Side side in sideCountFM)
                            {
                                // Each collected side is written at the top of its parameter's
                                // dynamic range.
                                int attMax = GetMicAttenuation(side).DynamicRange.MaxValue;
                                SetMicAttenuation(side, attMax);
                            }

                            // Called again so the cache and label show the maximum values just
                            // written, not the values read before.
                            InitModifier();
                            string message = "";
                            // The warning text depends on whether the program also has selector
                            // IDs other than Sniffer.
                            if (!snifferInManProg)
                            {
                                message = GuiStrings.GetString("ProgramOption.MicrophoneAttenuation.WarningLabel.FMOnEasyFM");
                            }
                            else
                            {
                                message = GuiStrings.GetString("ProgramOption.MicrophoneAttenuation.WarningLabel.FMOnEasyFMAndManual");
                            }

                            labelAttenuationDisabled.Text = message;
                            labelAttenuationDisabled.Visible = true;
                            modControl.Enabled = false;
                            sideSelector1.Enabled = false;
                            return;
                         }

                   }

                    // Manual programs without an enabled sniffer selector, and every non-manual
                    // program, end with the warning hidden and both controls re-enabled.
                    labelAttenuationDisabled.Visible = false;
                    modControl.Enabled = true;
                    sideSelector1.Enabled = true;
                    return;
                 }
                //when the decive is in any modes other than manual program, activate the attenuation control;
                else
                {
                    labelAttenuationDisabled.Visible = false;
                    modControl.Enabled = true;
                    sideSelector1.Enabled = true;
                    return;
                }
            }
            
                // Reached only when neither mixer feature exists, because every path through the
                // mixer branch returns first.
                this.Visible = false;
            
        }

        #region SideSelector

        /// <summary>
        /// Inits the side selector.
        /// </summary>
        /// <param name="side">The side.</param>
        private void InitSideSelector(ZalleRo.AppFramework.Side side)
        {
            // Detached first so repeated Init calls do not stack handlers. It is reattached only
            // when enabled, so a disabled control ignores side changes.
            sideSelector1.SelectedSideChanged -= new EventHandler(this.sideSelector_SelectedSideChanged);
            sideSelector1.Enabled = this.Enabled;
            if (sideSelector1.Enabled)
            {
                sideSelector1.Enable(side);
                sideSelector1.SelectedSide = side;
                sideSelector1.SelectedSideChanged += new EventHandler(this.sideSelector_SelectedSideChanged);
            }
        }

    
        /// <summary>
        /// Sideselector selectedsidechanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void sideSelector_SelectedSideChanged(object sender, EventArgs e)
        {
            InitModifier();
        }
        #endregion SideSelector

        #region Modifier

        /// <summary>
        /// Initialisiert den Modifier.
        /// </summary>
        public void InitModifier()
        {
            for (int i = 0; i < 2; i++)
            {
                // Only sides with a mixer entry are read from the device; the others get the 255
                // marker.
                if (this._inputMixer != null && this._inputMixer[(ZalleRo.AppFramework.Side)i] != null)
                {
                    IIntParam param = GetMicAttenuation((ZalleRo.AppFramework.Side)i);
                    this._vals[i] = param.Value;
                }
                else
                {
                    this._vals[i] = 255;
                }
            }

            UpdateModifier();
        }

        /// <summary>
        /// Updates Modifier
        /// </summary>
        private void UpdateModifier()
        {
            // Detached at the start and reattached at the end only when Enabled, which keeps a
            // single subscription across repeated updates.
            modControl.ModifierChanged -= new ModifierChangedEventHandler(this.modifierControl_ModifierChanged);

            bool up = false;
            bool down = false;

            for (int i = 0; i < 2; i++)
            {
                if (IsSideActive(i))
                {
                    IIntParam param = GetMicAttenuation((ZalleRo.AppFramework.Side) i);
                    // Each flag is true if any active side can move one step. For example, values
                    // {10, 32} with a range of 0..32 enable up for side 0 only, and down for both.
                    up = (up || param.DynamicRange.IsInRange(this._vals[i] + this._inc));
                    down = (down || param.DynamicRange.IsInRange(this._vals[i] - this._inc));
                }
            }

            // reset values
            modControl.LabelTop = "";
            modControl.LabelBottom = "";

            // enable up/down
            modControl.TopEnabled = up;
            modControl.BottomEnabled = down;

            // With both sides present, the label shows index 1 then index 0. Values {12, 15} give
            // "15/12", and {255, 8} gives "8" through the monaural loop.
            if (this._vals[0] != 255 && this._vals[1] != 255)
            {
                // binaural
                modControl.LabelBottom = this._vals[1].ToString() + "/" + this._vals[0].ToString();
            }
            else
            {
                // monaural
                for (int i = 0; i < 2; i++)
                {
                    if (this._vals[i] != 255)
                    {
                        modControl.LabelBottom = this._vals[i].ToString();
                        break;
                    }
                }
            }

            if (this.Enabled)
            {
                modControl.ModifierChanged += new ModifierChangedEventHandler(this.modifierControl_ModifierChanged);
            }
        }

        private bool IsSideActive(int iSide)
        {
            // A side counts only when the control is enabled, the mixer has that side, and the
            // selector is on Both or on that side.
            return (this.Enabled
                    && this._inputMixer != null 
                    && this._inputMixer[(ZalleRo.AppFramework.Side)iSide] != null 
                    && (sideSelector1.SelectedSide == ZalleRo.AppFramework.Side.Both || sideSelector1.SelectedSide == (ZalleRo.AppFramework.Side)iSide));
        }

        private SideCollection GetActiveSides()
        {
            SideCollection sides = new SideCollection();
            for (int i = 0; i < 2; i++)
            {
                if (IsSideActive(i)) { sides.Add((ZalleRo.AppFramework.Side)i); }
            }
            return sides;
        }

        public void modifierControl_ModifierChanged(object sender, ModifierChangedEventArgs e)
        {
            SideCollection sides = GetActiveSides();
            // All writes for this step are grouped in one ChangeMicAttenuation command covering
            // the active sides.
            using (CommonData.FacadeRoot.Command(AppFramework.GUIResource.Command.ChangeMicAttenuation, sides.ToSide(), true))
            {
                for (int i = 0; i < 2; i++)
                {
                    if (sides.Contains((ZalleRo.AppFramework.Side)i))
                    {
                        this._vals[i] += e.Steps;
                        IIntParam param = GetMicAttenuation((ZalleRo.AppFramework.Side)i);
                        // The new value is clamped to the parameter range before writing. For
                        // example, 30 plus 5 steps with a maximum of 32 is stored as 32.
                        this._vals[i] = Math.Min(param.DynamicRange.MaxValue, this._vals[i]);
                        this._vals[i] = Math.Max(param.DynamicRange.MinValue, this._vals[i]);
                        this.SetMicAttenuation((ZalleRo.AppFramework.Side)i, this._vals[i]);

                        // Logging runs only when LogAllFittingActions is set, and any exception
                        // from it is swallowed, so the attenuation loop continues.
                        try
                        {
                            if (GuiConfig.LogAllFittingActions)
                            {
                                List<TraceParam> traceParams = new List<TraceParam>();
                                // Trace strings are built under the "en" culture so the logged
                                // program name and numbers do not follow the UI culture.
                                using (new SwitchCulture(new System.Globalization.CultureInfo("en")))
                                {
                                    traceParams.Add(new TraceParam("Program", new string[] { GuiStrings.GetProgramItemString(this._program.ProgramItem, DictionaryOwner.Dictionary_StringTable) }));
                                    traceParams.Add(new TraceParam("Side", new string[] { sides[i].ToString() }));
                                    traceParams.Add(new TraceParam("Steps", new string[] { e.Steps.ToString() }));
                                    traceParams.Add(new TraceParam("Feature", new string[] { "IInputMixerA" }));
                                    traceParams.Add(new TraceParam("FeatureValue", new string[] { this._vals[i].ToString() }));
                                }
                                FALogHelper.TraceCommand(TraceAction.ProgramOptionChanged, this, traceParams);
                            }
                        }
                        catch { }
                    }
                }
            }

            // Redraws from the clamped cache so the buttons reflect the new limits, then notifies
            // listeners with the selected side.
            UpdateModifier();

            FittingTools.NotifyFittingChanged(sideSelector1.SelectedSide);
        }

        #endregion Modifier

        #region SetterGetter
        /// <summary>
        /// Actually get Min Max values
        /// </summary>
        /// <param name="side">Side</param>
        /// <returns>mic attenuation parameter</returns>
        public IIntParam GetMicAttenuation(ZalleRo.AppFramework.Side side)
        {
            IIntParam intParam;
            // Picks the parameter by the concrete mixer type of that side. Callers are expected to
            // have checked that the mixer has an entry for the side, as InitModifier and
            // IsSideActive do.
            if (this._inputMixer[side] is IStreamInputMixerA)
            {
                intParam = ((IStreamInputMixerA)this._inputMixer[side]).MicAttenuation;
            }
            else
            {
                intParam = ((IInputMixerA)this._inputMixer[side]).MicAttenuation;
            }
            return intParam;
        }

        /// <summary>
        /// Actually set value
        /// </summary>
        /// <param name="side">Side</param>
        /// <param name="val">Value</param>
        public void SetMicAttenuation(ZalleRo.AppFramework.Side side, int val)
        {
            // Uses the same type dispatch as GetMicAttenuation, so reads and writes go through the
            // same mixer interface.
            if (this._inputMixer[side] is IStreamInputMixerA)
            {
                ((IStreamInputMixerA)this._inputMixer[side]).SetMicAttenuation(val);
            }
            else
            {
                ((IInputMixerA)this._inputMixer[side]).SetMicAttenuation(val);
            }
        }
        #endregion SetterGetter
    }

    #endregion MicAttenuationControl
}
