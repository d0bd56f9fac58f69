/*
 * Shows, for the current program, a grid of radio buttons that picks each fitted side's input
 * source: three columns shared by both sides and one row per side. Init stores the program node
 * and an optional beam-former control, then decides visibility and fills the grid.
 * OnInputSelectionChanged rebuilds the grid later. Column labels come from the superset of sources
 * for the fitted sides, and each row shows only the buttons for the sources its side supports.
 * Choosing a button writes the source through the input-selector feature, then refreshes the beam
 * former, the mic attenuation control and fitting listeners.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using ZalleRo.AppFramework;
    using ZalleRo.AppFramework.BusinessTypes;
    using ZalleRo.AppFramework.CustomResources;
    using ZalleRo.AppFramework.GUIResource;
    using ZalleRo.AppPlatform;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.GuiFramework;
    using ZalleRo.AppPlatform.Hipi;
    using ZalleRo.Resources;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;
    using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
    using RadioButton = ZalleRo.AppPlatform.Gui.RadioButton;
    using Label = ZalleRo.AppPlatform.Gui.Label;
    using Panel = ZalleRo.AppPlatform.Gui.Panel;

    public class InputSourceSelector : UserControl
    {
        private IProgramNode _program;
        private BeamFormerModeControl _beamFormerModeControl;
        /// <summary>
        /// Indexed as [side][column]: row 0 holds the left buttons and row 1 the right. This
        /// matches the integer casts between Side and the row index in InitRadios and GetSide.
        /// </summary>
        private RadioButton[][] _buttonsInput;
        private Label[] _radioButtonLabels;
        /// <summary>
        /// Maps each superset source name to its column index; it is rebuilt on every InitRadios
        /// call so both rows agree on columns.
        /// </summary>
        private Hashtable _RBIndexFromSource;
        private IContainer components;
        private CaptionPanel paneInputSource;
        private MicAttenuationControl micAttenuationControl;
        private Panel panelInputSelector;
        private Panel panelR;
        private Label labelR;
        private RadioButton radioButtonR0;
        private RadioButton radioButtonR2;
        private RadioButton radioButtonR1;
        private Panel panelL;
        private Label labelL;
        private RadioButton radioButtonL0;
        private RadioButton radioButtonL2;
        private RadioButton radioButtonL1;
        private Label labelInput2;
        private Label labelInput1;
        private Label labelInput0;

        public InputSourceSelector()
        {
            this.InitializeComponent();
            this._buttonsInput = new RadioButton[2][];
            this._buttonsInput[0] = new RadioButton[] { this.radioButtonL0, this.radioButtonL1, this.radioButtonL2 };
            this._buttonsInput[1] = new RadioButton[] { this.radioButtonR0, this.radioButtonR1, this.radioButtonR2 };
            this._radioButtonLabels = new Label[] { this.labelInput0, this.labelInput1, this.labelInput2 };
        }

        public void Init(IProgramNode program, BeamFormerModeControl beamFormerModeControl)
        {
            this._program = program;
            this._beamFormerModeControl = beamFormerModeControl;
            this.InitControls();
        }

        /// <summary>
        /// Looks the feature up again on every read. It yields null when the program's feature does
        /// not cast to IInputSelectorWrap, which IsVisibleCondition checks before the radios are
        /// built.
        /// </summary>
        private IInputSelectorWrap InputSelectorWrap
        {
            get
            {
                return (FeatureTools.GetFeature(this._program, typeof(IInputSelector)) as IInputSelectorWrap);
            }
        }

        private void InitControls()
        {
            if (!this.IsVisibleCondition)
            {
                this.Visible = false;
            }
            else
            {
                this.Visible = true;
                this.InitRadios();
            }
            // Runs whether the selector is shown or hidden.
            this.micAttenuationControl.Init(this._program);
        }

        /// <summary>
        /// When the feature returns more entries than the three column labels, the two audio-input
        /// names are dropped; for example, five sources containing both shrink to three.
        /// ArrayList.Remove ignores names that are absent.
        /// </summary>
        private string[] GetPossibleInputSources(ZalleRo.AppFramework.Side aSide, bool superset)
        {
            ArrayList list = new ArrayList(this.InputSelectorWrap.GetPossibleInputSources(aSide, superset));
            if (list.Count > this._radioButtonLabels.Length)
            {
                list.Remove("AudioInput");
                list.Remove("MicPlusAudioInput");
            }
            return (list.ToArray(typeof(string)) as string[]);
        }

        private void InitRadios()
        {
            string[] possibleInputSources = this.GetPossibleInputSources(FittingTools.FittingSides.ToSide(), true);
            this._RBIndexFromSource = new Hashtable();
            int index = 0;
            foreach (string str in possibleInputSources)
            {
                this._RBIndexFromSource.Add(str, index);
                this._radioButtonLabels[index].Text = GuiStrings.GetFeatureParamValueString(str);
                index++;
            }
            while (index < this._radioButtonLabels.Length)
            {
                this._radioButtonLabels[index].Text = "";
                index++;
            }
            if (FittingTools.FittingSides.Contains(ZalleRo.AppFramework.Side.Left))
            {
                this.InitRadios(ZalleRo.AppFramework.Side.Left);
            }
            else
            {
                this.panelL.Visible = false;
            }
            if (FittingTools.FittingSides.Contains(ZalleRo.AppFramework.Side.Right))
            {
                this.InitRadios(ZalleRo.AppFramework.Side.Right);
            }
            else
            {
                this.panelR.Visible = false;
            }
        }

        /// <summary>
        /// Hides every button in the row and detaches the handler first, so repeated calls leave no
        /// stale buttons and never attach the handler twice. Setting Checked below also cannot fire
        /// a source change. Each source the side supports is then shown in its superset column,
        /// tagged with its name, checked if it equals the current source, and only then reattached.
        /// </summary>
        private void InitRadios(ZalleRo.AppFramework.Side side)
        {
            RadioButton[] buttonArray = this._buttonsInput[(int)side];
            int index = 0;
            while (index < buttonArray.Length)
            {
                buttonArray[index].Visible = false;
                buttonArray[index].CheckedChanged -= new EventHandler(this.radioButton_CheckedChanged);
                index++;
            }
            index = 0;
            string inputSource = this.InputSelectorWrap.GetInputSource(side);
            string[] possibleInputSources = this.GetPossibleInputSources(side, false);
            foreach (string str2 in possibleInputSources)
            {
                // The column comes from the superset map, so a source the side lacks leaves a gap
                // in its column instead of shifting later buttons left.
                index = (int)this._RBIndexFromSource[str2];
                buttonArray[index].Visible = true;
                buttonArray[index].Tag = str2;
                buttonArray[index].Checked = str2.Equals(inputSource);
                buttonArray[index].CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            }
        }

        /// <summary>
        /// Checks both sides by casting 0 and 1 to Side. A side counts if it offers two or more
        /// sources, or exactly one named MicPlusTCoil or MicPlusAudioInput. A single source of any
        /// other name on both sides keeps the control hidden.
        /// </summary>
        private bool IsVisibleCondition
        {
            get
            {
                if (this.InputSelectorWrap == null)
                {
                    return false;
                }
                for (int i = 0; i < 2; i++)
                {
                    string[] possibleInputSources = this.GetPossibleInputSources((ZalleRo.AppFramework.Side)i, false);
                    if ((possibleInputSources != null) && ((possibleInputSources.Length > 1) || ((possibleInputSources.Length == 1) && ((possibleInputSources[0] == "MicPlusTCoil") || (possibleInputSources[0] == "MicPlusAudioInput")))))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the button being unchecked and for the one being checked.
        /// Only the checked one proceeds, and only once Init has supplied a program.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = sender as RadioButton;
            if ((this._program != null) && button.Checked)
            {
                ZalleRo.AppFramework.Side side = this.GetSide(button);
                // The write happens inside a command scope opened for the fitted sides, and the
                // using block closes that scope right after.
                using (CommonData.FacadeRoot.Command(Commands.CmdSetProgramFittingSides, FittingTools.Fittings.Sides, true))
                {
                    this.InputSelectorWrap.SetInputSource(side, button.Tag.ToString());
                }
                if (this._beamFormerModeControl != null)
                {
                    this._beamFormerModeControl.OnInputSelectionChanged(this.GetSide(button));
                }
                this.micAttenuationControl.Init(this._program);
                FittingTools.NotifyFittingChanged(side);
                // Trace values are built under an English culture. Any exception from logging is
                // swallowed so it cannot interrupt the change already applied.
                try
                {
                    if (GuiConfig.LogAllFittingActions)
                    {
                        List<IpfgFittingLogging.TraceParam> paraList = new List<IpfgFittingLogging.TraceParam>();
                        using (new SwitchCulture(new CultureInfo("en")))
                        {
                            paraList.Add(new IpfgFittingLogging.TraceParam("Program", new string[] { GuiStrings.GetProgramItemString(this._program.ProgramItem, DictionaryOwner.Family) }));
                            paraList.Add(new IpfgFittingLogging.TraceParam("Side", new string[] { side.ToString() }));
                            paraList.Add(new IpfgFittingLogging.TraceParam("Feature", new string[] { "InputSelectorSource" }));
                            paraList.Add(new IpfgFittingLogging.TraceParam("FeatureValue", new string[] { button.Tag.ToString() }));
                        }
                        IpfgFittingLogging.FALogHelper.TraceCommand(IpfgFittingLogging.TraceAction.ProgramOptionChanged, this, paraList);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Searches both rows linearly and casts the row index back to Side; a button in neither
        /// row yields Side.NotSet.
        /// </summary>
        private ZalleRo.AppFramework.Side GetSide(RadioButton rb)
        {
            for (int i = 0; i < this._buttonsInput.Length; i++)
            {
                for (int j = 0; j < this._buttonsInput[i].Length; j++)
                {
                    if (this._buttonsInput[i][j] == rb)
                    {
                        return (ZalleRo.AppFramework.Side)i;
                    }
                }
            }
            return ZalleRo.AppFramework.Side.NotSet;
        }

        /// <summary>
        /// Rebuilds labels and both rows from the feature's current lists, so Init must have run
        /// first.
        /// </summary>
        public void OnInputSelectionChanged()
        {
            this.InitRadios();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The caption panel holds the mic attenuation control and the selector panel, which holds
        /// one panel per side plus three column labels. ApplyResources supplies positions and
        /// texts.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InputSourceSelector));
            this.paneInputSource = new CaptionPanel();
            this.micAttenuationControl = new MicAttenuationControl();
            this.panelInputSelector = new Panel();
            this.panelR = new Panel();
            this.labelR = new Label();
            this.radioButtonR0 = new RadioButton();
            this.radioButtonR2 = new RadioButton();
            this.radioButtonR1 = new RadioButton();
            this.panelL = new Panel();
            this.labelL = new Label();
            this.radioButtonL0 = new RadioButton();
            this.radioButtonL2 = new RadioButton();
            this.radioButtonL1 = new RadioButton();
            this.labelInput2 = new Label();
            this.labelInput1 = new Label();
            this.labelInput0 = new Label();
            ((ISupportInitialize)this.paneInputSource).BeginInit();
            this.paneInputSource.SuspendLayout();
            this.panelInputSelector.SuspendLayout();
            this.panelR.SuspendLayout();
            this.panelL.SuspendLayout();
            this.SuspendLayout();
            // 
            // paneInputSource
            // 
            this.paneInputSource.BackColor = System.Drawing.Color.Gainsboro;
            this.paneInputSource.ButtonImage = null;
            this.paneInputSource.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.paneInputSource.Controls.Add(this.micAttenuationControl);
            this.paneInputSource.Controls.Add(this.panelInputSelector);
            resources.ApplyResources(this.paneInputSource, "paneInputSource");
            this.paneInputSource.EnableNumbering = true;
            this.paneInputSource.Name = "paneInputSource";
            this.paneInputSource.TextHeight = 20;
            // 
            // micAttenuationControl
            // 
            resources.ApplyResources(this.micAttenuationControl, "micAttenuationControl");
            this.micAttenuationControl.Name = "micAttenuationControl";
            // 
            // panelInputSelector
            // 
            resources.ApplyResources(this.panelInputSelector, "panelInputSelector");
            this.panelInputSelector.Controls.Add(this.panelR);
            this.panelInputSelector.Controls.Add(this.panelL);
            this.panelInputSelector.Controls.Add(this.labelInput2);
            this.panelInputSelector.Controls.Add(this.labelInput1);
            this.panelInputSelector.Controls.Add(this.labelInput0);
            this.panelInputSelector.Name = "panelInputSelector";
            // 
            // panelR
            // 
            this.panelR.Controls.Add(this.labelR);
            this.panelR.Controls.Add(this.radioButtonR0);
            this.panelR.Controls.Add(this.radioButtonR2);
            this.panelR.Controls.Add(this.radioButtonR1);
            resources.ApplyResources(this.panelR, "panelR");
            this.panelR.Name = "panelR";
            // 
            // labelR
            // 
            resources.ApplyResources(this.labelR, "labelR");
            this.labelR.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelR.ForeColor = System.Drawing.Color.Red;
            this.labelR.Name = "labelR";
            // 
            // radioButtonR0
            // 
            resources.ApplyResources(this.radioButtonR0, "radioButtonR0");
            this.radioButtonR0.BoxSize = new System.Drawing.Size(18, 18);
            this.radioButtonR0.Name = "radioButtonR0";
            // 
            // radioButtonR2
            // 
            resources.ApplyResources(this.radioButtonR2, "radioButtonR2");
            this.radioButtonR2.BoxSize = new System.Drawing.Size(18, 18);
            this.radioButtonR2.Name = "radioButtonR2";
            // 
            // radioButtonR1
            // 
            resources.ApplyResources(this.radioButtonR1, "radioButtonR1");
            this.radioButtonR1.BoxSize = new System.Drawing.Size(18, 18);
            this.radioButtonR1.Name = "radioButtonR1";
            // 
            // panelL
            // 
            resources.ApplyResources(this.panelL, "panelL");
            this.panelL.Controls.Add(this.labelL);
            this.panelL.Controls.Add(this.radioButtonL0);
            this.panelL.Controls.Add(this.radioButtonL2);
            this.panelL.Controls.Add(this.radioButtonL1);
            this.panelL.Name = "panelL";
            // 
            // labelL
            // 
            resources.ApplyResources(this.labelL, "labelL");
            this.labelL.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelL.ForeColor = System.Drawing.Color.Blue;
            this.labelL.Name = "labelL";
            // 
            // radioButtonL0
            // 
            resources.ApplyResources(this.radioButtonL0, "radioButtonL0");
            this.radioButtonL0.BoxSize = new System.Drawing.Size(18, 18);
            this.radioButtonL0.Name = "radioButtonL0";
            // 
            // radioButtonL2
            // 
            resources.ApplyResources(this.radioButtonL2, "radioButtonL2");
            this.radioButtonL2.BoxSize = new System.Drawing.Size(18, 18);
            this.radioButtonL2.Name = "radioButtonL2";
            // 
            // radioButtonL1
            // 
            resources.ApplyResources(this.radioButtonL1, "radioButtonL1");
            this.radioButtonL1.BoxSize = new System.Drawing.Size(18, 18);
            this.radioButtonL1.Name = "radioButtonL1";
            // 
            // labelInput2
            // 
            resources.ApplyResources(this.labelInput2, "labelInput2");
            this.labelInput2.Name = "labelInput2";
            // 
            // labelInput1
            // 
            resources.ApplyResources(this.labelInput1, "labelInput1");
            this.labelInput1.Name = "labelInput1";
            // 
            // labelInput0
            // 
            resources.ApplyResources(this.labelInput0, "labelInput0");
            this.labelInput0.Name = "labelInput0";
            // 
            // InputSourceSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.paneInputSource);
            this.Name = "InputSourceSelector";
            ((ISupportInitialize)this.paneInputSource).EndInit();
            this.paneInputSource.ResumeLayout(false);
            this.panelInputSelector.ResumeLayout(false);
            this.panelR.ResumeLayout(false);
            this.panelL.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
