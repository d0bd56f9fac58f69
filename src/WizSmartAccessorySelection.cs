/*
 * Lays out two accessory controls side by side, bound to the MyPilot and CommButton accessories,
 * above a label with guidance that is rebuilt from both accessories' selection and synchronization
 * state. Initialize binds each child control and subscribes this view to the same accessory and
 * fitting events, so any of them triggers UpdateInstructions. Dispose removes these subscriptions.
 */
using ZalleRo.AppPlatform.Gui;
using System;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class WizSmartAccessorySelection : UserControl
    {
        public WizSmartAccessorySelection()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        internal void Initialize(WizSmartAccessory smartAccessoryMyPilot, WizSmartAccessory smartAccessoryCommButton)
        {
            Initialize(wizSmartAccessoryControl1, smartAccessoryMyPilot);
            Initialize(wizSmartAccessoryControl2, smartAccessoryCommButton);
            UpdateInstructions();
        }

        /// <summary>
        /// Each handler is removed before it is added, so calling this again does not add a second
        /// subscription. FittingChanged is handled this way for both child controls, so it stays
        /// subscribed once.
        /// </summary>
        private void Initialize(WizSmartAccessoryControl wizSmartAccessoryControl, WizSmartAccessory smartAccessory)
        {
            wizSmartAccessoryControl.Initialize(smartAccessory);
            // Tags the child with its accessory type.
            wizSmartAccessoryControl.Tag = smartAccessory.AccessoryType;
            wizSmartAccessoryControl.SmartAccessory.SelectionChanged -= SmartAccessory_SelectionChanged;
            wizSmartAccessoryControl.SmartAccessory.SelectionChanged += SmartAccessory_SelectionChanged;
            wizSmartAccessoryControl.SmartAccessory.ConfigurationChanged -= SmartAccessory_ConfigurationChanged;
            wizSmartAccessoryControl.SmartAccessory.ConfigurationChanged += SmartAccessory_ConfigurationChanged;
            FittingTools.FittingChanged -= FittingTools_FittingChanged;
            FittingTools.FittingChanged += FittingTools_FittingChanged;
        }

        /// <summary>
        /// Requires Initialize first, since it reads both children's SmartAccessory. The first
        /// matching case sets the base message: nothing selected, then any accessory not
        /// synchronized, then grouped. If either accessory reports more than one selected, the hint
        /// image replaces the base image and its message goes above the base text. For example,
        /// with both synchronized and one reporting several selected, the label shows the "more
        /// selected" line above the "grouped" line.
        /// </summary>
        internal void UpdateInstructions()
        {
            string text = string.Empty;

            if (!wizSmartAccessoryControl1.SmartAccessory.IsSelected
                && !wizSmartAccessoryControl2.SmartAccessory.IsSelected)
            {
                labelInstructions.Image = Images.GetImage(24, Images.Names.HintI);
                text = GuiStrings.GetString("SmartAccessory.WizInstructions.NoAccessorySelected");
            }
            else if (!wizSmartAccessoryControl1.SmartAccessory.IsSynchronized
                || !wizSmartAccessoryControl2.SmartAccessory.IsSynchronized)
            {
                labelInstructions.Image = Images.GetImage(24, Images.Names.HintAccessoryNotGrouped);
                text = GuiStrings.GetString("SmartAccessory.WizInstructions.AccessoriesNotGrouped");
            }
            else
            {
                labelInstructions.Image = Images.GetImage(24, Images.Names.HintOk);
                text = GuiStrings.GetString("SmartAccessory.WizInstructions.AccessoriesAreGrouped");
            }


            if (wizSmartAccessoryControl1.SmartAccessory.MoreThanOneAccessorySelected
                || wizSmartAccessoryControl2.SmartAccessory.MoreThanOneAccessorySelected)
            {
                labelInstructions.Image = Images.GetImage(24, Images.Names.HintI);
                text = GuiStrings.GetString("SmartAccessory.WizInstructions.MoreAccessoriesSelected")
                       + Environment.NewLine + text;
            }

            labelInstructions.Text = text;
        }

        private void SmartAccessory_SelectionChanged(object sender, EventArgs e)
        {
            UpdateInstructions();
        }

        private void SmartAccessory_ConfigurationChanged(object sender, EventArgs e)
        {
            UpdateInstructions();
        }

        private void FittingTools_FittingChanged(object sender, EventArgs e)
        {
            UpdateInstructions();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnsubscribeFromGuiEvents();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The null check covers children whose accessory was never bound, for example when
        /// Initialize never ran.
        /// </summary>
        private void UnsubscribeFromGuiEvents()
        {
            FittingTools.FittingChanged -= FittingTools_FittingChanged;
            WizSmartAccessoryControl ctrl;
            foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { wizSmartAccessoryControl1, wizSmartAccessoryControl2 })
            {
                ctrl = c as WizSmartAccessoryControl;
                if (ctrl != null && ctrl.SmartAccessory != null)
                {
                    ctrl.SmartAccessory.SelectionChanged -= SmartAccessory_SelectionChanged;
                    ctrl.SmartAccessory.ConfigurationChanged -= SmartAccessory_ConfigurationChanged;
                }
            }
        }
    }
}
