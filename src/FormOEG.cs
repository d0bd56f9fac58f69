/*
 * Specialises the acoustic transfer form for OEG measurements. It sets the transfer type, supplies
 * new Oeg measurements, and adds a measurement-conditions combo box and an import button to the
 * inherited column. InitMeasurementConditions fills the combo with every SoundFieldType and
 * preselects the one stored in the selected side's Oeg, or else the last choice held in
 * _soundFieldType. Changing the combo writes the choice into both sides' existing Oeg conditions
 * inside one command scope and refreshes each side that changed. The conditions controls are
 * disabled while only estimated values exist.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Form of the Gui Workflow for Acoustic Fitting
    /// </summary>
    public class FormOEG : FormAcousticTransfer
    {
        ////////////////////////////////////////////////////////////////////////
        //
        // section     : constructor/destructor
        //
        ////////////////////////////////////////////////////////////////////////

        #region constructor/destructor

        public FormOEG()
        {
            InitializeComponent();

            // Import is offered only when the current patient reports it as available.
            buttonImportFromNoah.Enabled = FittingUtils.CurrentPatient.IsImportReurFromNoahAvailable();

            TransferType = AcousticTransferFunctionType.OEG;
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Forms of the Fitting Process need to dispose Resources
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

        #endregion

        ////////////////////////////////////////////////////////////////////////
        //
        // section     : methods
        //
        ////////////////////////////////////////////////////////////////////////

        #region private methods

        protected override void InitMeasurementConditions()
        {
            ZalleRo.AppFramework.BusinessTypes.FormulaID productionParameter = FittingUtils.SelectedFittingFormula;

            // Clearing first lets this run repeatedly without duplicate entries.
            cbMeasurementConditions.Items.Clear();

            // The handler is detached while refilling, so setting SelectedIndex below does not
            // write into the stored Oeg data. Removing it before adding it back keeps exactly one
            // subscription however often this runs, since only this class can reference the
            // private handler.
            cbMeasurementConditions.SelectedIndexChanged -= new EventHandler(comboBoxMeasurementConditions_SelectedIndexChanged);

            OegMeasurementConditions oegMeasurementConditions = null;

            // Find the right sound field type
            SoundFieldType soundFieldType = this.SelectedSoundFieldType;

            Side aSide = FittingUtils.SelectedSide;

            // A stored Oeg for the selected side takes precedence over the remembered choice. With
            // no Oeg, the remembered value is kept; it is the enum's default until the user first
            // picks one.
            AcousticalCoupling aAcousticalCoupling = FittingUtils.CurrentPatient.GetAcousticalCoupling(aSide);
            if (aAcousticalCoupling.AcousticTransfer.Oeg != null)
            {
                oegMeasurementConditions = aAcousticalCoupling.AcousticTransfer.Oeg.Conditions;
            }

            if (oegMeasurementConditions != null)
            {
                soundFieldType = oegMeasurementConditions.SoundFieldType;
            }

            // Fill up ComboBox
            Array soundFieldTypes = Enum.GetValues(typeof(SoundFieldType));

            foreach (SoundFieldType aSoundFieldType in soundFieldTypes)
            {
                // Each entry's text comes from the resource key
                // MeasurementConditions.SoundFieldType.<name>, and its value is the enum member.
                int comboBoxIndex = cbMeasurementConditions.Items.Add(new ListEntry(GuiStrings.GetString("MeasurementConditions.SoundFieldType." + aSoundFieldType.ToString()), aSoundFieldType));

                if (aSoundFieldType == soundFieldType)
                {
                    cbMeasurementConditions.SelectedIndex = comboBoxIndex;
                }
            }

            cbMeasurementConditions.SelectedIndexChanged += new EventHandler(comboBoxMeasurementConditions_SelectedIndexChanged);
        }

        protected override void UpdateMeasurementConditionsDisplay()
        {
            foreach (Control ctrl in captionPanelMeasurementConditions.Controls)
            {
                // Every control in the conditions panel follows the same flag, so all of them are
                // disabled when only estimated values are available.
                ctrl.Enabled = !OnlyEstimatedValuesAvailable();
            }

        }

        /// <summary>
        /// Selects the entry that matches the default of a fresh OegMeasurementConditions. Values
        /// are compared by ToString because ListEntry.Value is stored as object. With no match, the
        /// selection stays as it is.
        /// </summary>
        protected override void SetMeasurementConditionsToDefault(int side)
        {
            OegMeasurementConditions oegMeasurementConditions = new OegMeasurementConditions();

            foreach (ListEntry listEntry in cbMeasurementConditions.Items)
            {
                if (listEntry.Value.ToString() == oegMeasurementConditions.SoundFieldType.ToString())
                {
                    cbMeasurementConditions.SelectedItem = listEntry;
                    break;
                }
            }
        }

        /// <summary>
        /// Always returns a new Oeg, whatever the style.
        /// </summary>
        protected override Measurement GetNewMeasurement(Style style)
        {
            return new Oeg();
        }

        #endregion

        #region private properties

        /// <summary>
        /// Remembers the last combo choice, so InitMeasurementConditions can preselect it when the
        /// side has no stored Oeg.
        /// </summary>
        private SoundFieldType SelectedSoundFieldType
        {
            get { return _soundFieldType; }
            set { _soundFieldType = value; }
        }

        #endregion

        #region event handlers

        /// <summary>
        /// Importing Patient's Real Ear Unaided Gain from Noah
        /// </summary>
        private void buttonImportFromNoah_Click(object sender, EventArgs e)
        {
            // The import runs inside a command scope for both sides, which is disposed once import
            // and logging finish. Any exception from logging is swallowed, so it cannot escape the
            // click handler.
            using (ICommandCaller factoryContract = CommonData.FacadeRoot.Command(Command.ImportOEGFromNoah, Side.Both, true))
            {
                ICurrentPatient currentPatient = FittingUtils.CurrentPatient;

                currentPatient.ImportReurFromNoah();

                try
                {
                    if (GuiConfig.LogAllFittingActions)
                        FALogHelper.TraceCommand(TraceAction.OEG, buttonImportFromNoah);
                }
                catch { }
            }
        }

        private void columnControl4_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stores the choice, then inside one OEG measurement command scope updates each side that
        /// already has an Oeg with a different sound field type, calling IntermediateUpdate for
        /// that side only. For example, with an Oeg only on the left, only the left is changed and
        /// refreshed.
        /// </summary>
        private void comboBoxMeasurementConditions_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedSoundFieldType = (SoundFieldType)((ListEntry)cbMeasurementConditions.SelectedItem).Value;

            using (ICommandCaller factoryContract = CommonData.FacadeRoot.Command(Command.OEGMeasurement, Side.Both, false))
            {
                foreach (ESide iSide in Side.Sides)
                {
                    Side aSide = (Side)iSide;

                    Oeg oeg = _acousticalCoupling[aSide].AcousticTransfer.Oeg;

                    if (oeg != null && oeg.Conditions.SoundFieldType != SelectedSoundFieldType)
                    {
                        oeg.Conditions.SoundFieldType = SelectedSoundFieldType;
                        IntermediateUpdate(aSide);
                    }
                }
            }
        }

        #endregion

        ////////////////////////////////////////////////////////////////////////
        //
        // section     : member data
        //
        ////////////////////////////////////////////////////////////////////////

        private AppPlatform.Gui.CaptionPanel captionPanelMeasurementConditions;
        private AppPlatform.Gui.ComboBox cbMeasurementConditions;
        private AppPlatform.Gui.Button buttonImportFromNoah;

        /// <summary>
        /// Required Designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private SoundFieldType _soundFieldType;
        #region Component Designer generated code
        
        /// <summary>
        /// Adds the conditions panel, which holds the combo box, and the import button to the
        /// inherited columnControl4, and takes texts and layout from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOEG));
            this.captionPanelMeasurementConditions = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.cbMeasurementConditions = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.buttonImportFromNoah = new ZalleRo.AppPlatform.Gui.Button();
            this.columnControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelMeasurementConditions)).BeginInit();
            this.captionPanelMeasurementConditions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbMeasurementConditions)).BeginInit();
            this.SuspendLayout();
            // 
            // columnControl4
            // 
            this.columnControl4.Controls.Add(this.captionPanelMeasurementConditions);
            this.columnControl4.Controls.Add(this.buttonImportFromNoah);
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Resize += new System.EventHandler(this.columnControl4_Resize);
            // 
            // captionPanelMeasurementConditions
            // 
            resources.ApplyResources(this.captionPanelMeasurementConditions, "captionPanelMeasurementConditions");
            this.captionPanelMeasurementConditions.ButtonImage = null;
            this.captionPanelMeasurementConditions.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelMeasurementConditions.Controls.Add(this.cbMeasurementConditions);
            this.captionPanelMeasurementConditions.Name = "captionPanelMeasurementConditions";
            this.captionPanelMeasurementConditions.TextHeight = 20;
            // 
            // cbMeasurementConditions
            // 
            this.cbMeasurementConditions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbMeasurementConditions, "cbMeasurementConditions");
            this.cbMeasurementConditions.Name = "cbMeasurementConditions";
            // 
            // buttonImportFromNoah
            // 
            resources.ApplyResources(this.buttonImportFromNoah, "buttonImportFromNoah");
            this.buttonImportFromNoah.BorderSize = 3;
            this.buttonImportFromNoah.Name = "buttonImportFromNoah";
            this.buttonImportFromNoah.Click += new System.EventHandler(this.buttonImportFromNoah_Click);
            // 
            // FormOEG
            // 
            this.Name = "FormOEG";
            resources.ApplyResources(this, "$this");
            this.columnControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelMeasurementConditions)).EndInit();
            this.captionPanelMeasurementConditions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbMeasurementConditions)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        
    }
}
