/*
 * Lists the possible beam-former directions as radio buttons and writes the chosen one for both
 * sides. Init resets every button, then takes the next button for each direction the input
 * selector offers. Each button gets localised text, the raw value in Tag, and a check if it
 * matches the current direction. A checked button calls SetBFDirection, which writes the value
 * inside a command and then notifies. A hint label with a wireless icon is shown only when
 * wireless is off while a selector exists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;

using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
    public class DirectionalListeningDefaultControl : BeamFormerModeControl
    {
        private IContainer components;
        private ZalleRo.AppPlatform.Gui.RadioButtonArray radioButtonArray;
        private ZalleRo.AppPlatform.Gui.Label labelEnableHint;

        public DirectionalListeningDefaultControl()
        {
            InitializeComponent();
            // The hint label exists only after InitializeComponent, so the image is assigned here.
            labelEnableHint.Image = Images.GetImage(16, Images.Names.WirelessStatusB);
        }

        public System.Windows.Forms.Label Label
        {
            get
            {
                return radioButtonArray.label;
            }
        }

        public void Init(IProgramNode program)
        {
            _program = program;

            // Detaching before unchecking keeps the reset from firing radioButton_CheckedChanged
            // and writing a direction.
            for (int i = 0; i < radioButtonArray.buttons.Length; i++)
            {
                radioButtonArray.buttons[i].CheckedChanged -= new EventHandler(radioButton_CheckedChanged);
                radioButtonArray.buttons[i].Checked = false;
                radioButtonArray.buttons[i].Visible = false;
            }
            
            IInputSelectorWrap inputSelectorWrap = InputSelectorWrap;
            if (inputSelectorWrap != null)
            {
                radioButtonArray.label.Visible = true;
                int cnt = 0;
                // Directions fill buttons in order: three directions use buttons 0 to 2, and the
                // remaining buttons stay hidden from the reset above.
                foreach (string value in inputSelectorWrap.GetPossibleBeamFormerDirections())
                {
            		radioButtonArray.buttons[cnt].Visible = true;
                    radioButtonArray.buttons[cnt].Text = GuiStrings.GetFeatureParamValueString(value);
                    radioButtonArray.buttons[cnt].Tag = value;
                    // The handler is attached only after the initial check. Marking the current
                    // direction therefore does not trigger a write.
                    if (inputSelectorWrap.GetBeamFormerDirection(Side.Both) == value)
                        radioButtonArray.buttons[cnt].Checked = true;
                    radioButtonArray.buttons[cnt].CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            		cnt++;
                }
            }
            else
            {
                radioButtonArray.label.Visible = false;
            }

            // The hint shows when a selector exists but IsWirelessEnabled is false. That includes
            // the case where the fitting has no IWirelessB feature at all.
            labelEnableHint.Visible = !IsWirelessEnabled && InputSelectorWrap != null;
        }

        private bool IsWirelessEnabled
        {
            get
            {
                IWirelessB wirelessB = Wireless;
                // A missing wireless feature counts as disabled. Any mode value other than "Off"
                // counts as enabled.
                return (wirelessB != null && wirelessB.Mode.Value != "Off");
            }
        }

        private IWirelessB Wireless
        {
            get { return FittingUtils.CurrentFitting.GetFeature(typeof(IWirelessB)) as IWirelessB; }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            ZalleRo.AppPlatform.Gui.RadioButton rbSender = sender as ZalleRo.AppPlatform.Gui.RadioButton;
            // Radio buttons raise CheckedChanged both on the button losing its check and on the
            // one gaining it. Only the gaining one writes, so each selection writes once.
            if (rbSender.Checked)
            {
                SetBFDirection(rbSender.Tag as string);
            }
        }

        private void SetBFDirection(string value)
        {
            OnBeforeFeatureValueChanged();
            using (CommonData.FacadeRoot.Command(Command.DirectionalListeningProgramSelection, FittingTools.Fittings.Sides, true))
            {
                // The selector is re-read inside the command. If it has become null, nothing is
                // set, but the after-change notifications still run.
                if (InputSelectorWrap != null)
                {
                    InputSelectorWrap.SetBeamFormerDirection(Side.Both, value);
                }
            }
            OnAfterFeatureValueChanged(value);
            FittingTools.NotifyFittingChanged(this);
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on explicit disposal, before the child components are
            // released.
            if (disposing)
            {
                UnsubscribeFromGuiEvents();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void UnsubscribeFromGuiEvents()
        {
            for (int i = 0; i < radioButtonArray.buttons.Length; i++)
            {
                radioButtonArray.buttons[i].CheckedChanged -= new EventHandler(radioButton_CheckedChanged);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DirectionalListeningDefaultControl));
			this.radioButtonArray = new ZalleRo.AppPlatform.Gui.RadioButtonArray();
			this.labelEnableHint = new ZalleRo.AppPlatform.Gui.Label();
			this.SuspendLayout();
			// 
			// radioButtonArray
			// 
			resources.ApplyResources(this.radioButtonArray, "radioButtonArray");
			this.radioButtonArray.Name = "radioButtonArray";
			// 
			// labelEnableHint
			// 
			resources.ApplyResources(this.labelEnableHint, "labelEnableHint");
			this.labelEnableHint.Name = "labelEnableHint";
			// 
			// DirectionalListeningDefaultControl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelEnableHint);
			this.Controls.Add(this.radioButtonArray);
			this.Name = "DirectionalListeningDefaultControl";
			this.ResumeLayout(false);
		}

        #endregion

    }
}
