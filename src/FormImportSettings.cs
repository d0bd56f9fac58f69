/*
 * Loads transferred fitting settings into _settingsData, either from a patient blob or from a .tfb
 * file, shows them and checks them against the current fitting. On import, the form applies them
 * and turns into a result view. The usual order is: construct the form, call Initialize, and show
 * the form only if Initialize returns true. After that, the source radio buttons and the file
 * picker reload _settingsData through ImportSettingsFromDB or ImportSettingsFromFile, and each
 * successful load runs DisplaySettingsData and then CheckSettingsCompatibility. btnImport becomes
 * enabled only when that check passes. ResetDisplayedData clears the view and disables the button
 * again before every new load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Reporting;
using ZalleRo.FittingApp.Fentanix.Reporting;

using Button = ZalleRo.AppPlatform.Gui.Button;
using GroupBox = ZalleRo.AppPlatform.Gui.GroupBox;
using RadioButton = ZalleRo.AppPlatform.Gui.RadioButton;
using TextBox = ZalleRo.AppPlatform.Gui.TextBox;
using Label = ZalleRo.AppPlatform.Gui.Label;
using PictureBox = ZalleRo.AppPlatform.Gui.PictureBox;
using Panel = ZalleRo.AppPlatform.Gui.Panel;

namespace ZalleRo.FittingApp.Fentanix
{
	public class FormImportSettings : FormDialogBase
	{
	    private Button btnClose;
		private Button btnCancel;
		private GroupBox grbSettingsSource;
		private RadioButton rbnLoadFromDB;
		private Button btnSelectFile;
		private RadioButton rbnLoadFromFile;
		private TextBox txtSourceFilePath;
		private GroupBox grbSettingsData;
		/// <summary>
		/// Holds the settings currently shown. It is null until a read succeeds and is null again
		/// after a failed read. DisplaySettingsData, CheckSettingsCompatibility and
		/// OnImportSettings all read it without a null check.
		/// </summary>
		private ITransferFittingData _settingsData;
		private Label lblTimestamp;
		private TextBox txtTimestamp;
		private TextBox txtHiNameLeft;
		private Label lblHiNameRight;
	    private Label lblHiNameLeft;
		private TextBox txtHiNameRight;
		private TextBox txtSerialNumberLeft;
		private TextBox txtSerialNumberRight;
		private Label lblSerialNumberLeft;
		private Label lblSerialNumberRight;
		private PictureBox picCompatibility;
		private Label lblCompatibility;
	    private Button btnImport;
	    private Panel pnlResult;
		private Label lblResultText;
		private GroupBox grbPrograms;
	    private CustomDataGridView dgvProgramData;
		/// <summary>
		/// Indexed by the side cast to int, so the order left then right set in the constructor
		/// must match that cast.
		/// </summary>
		private TextBox[] HiNameFields;
		private TextBox[] SerialNumberFields;
		private TextBox txtFittingFormula;
		private Label lblFittingFormulaRight;
		private Button btnShowReport;
		private CustomDataGridView dgvNotTransferredPrograms;
		private CustomDataGridView dgvTransferredPrograms;
		/// <summary>
		/// Created anew on every report preview. GetReportType reads from it, so it must be set
		/// before GetReportTypes runs.
		/// </summary>
		private iPfgReporting iPfgReporting;		
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn clName;
		private GroupBox grbHearingInstrumentLeft;
		private GroupBox grbHearingInstrumentRight;
		private PictureBox picFeatureInfo;
		private CustomToolTipPanel FeatureInfoToolTip;
		private ColorA colorA1;
		private System.Windows.Forms.Label lblInfoText;
		private System.Windows.Forms.Label lblInfoTitle;
        private Label lblPrograms;
        private Label lblProgramsNotTransferred;        
        private Label lblProgramsTransferred;
		private PictureBox picFailure;
		private PictureBox picSuccess;
		private Label lblWarning;
		
	   #region Konstruktoren

		public FormImportSettings()
		{
            InitializeComponent();

            // Built after InitializeComponent because the text boxes exist only from then on.
            HiNameFields = new TextBox[] { txtHiNameLeft, txtHiNameRight };
            SerialNumberFields = new TextBox[] { txtSerialNumberLeft, txtSerialNumberRight };

		    // Runtime setup is skipped in the designer, where the instrument boxes keep their
		    // designer colors.
		    if (! DesignMode)
			{
                InitControls();
            }
		}

		#endregion
		
		#region Private Methoden

		private void InitControls()
		{
            UpdateLayout();
		}
		
		/// <summary>
		/// Setzt die Icons.
		/// </summary>
		private void UpdateLayout()
		{
            // Both instrument boxes start disabled with empty colors until
            // CheckSettingsCompatibility enables the side or sides that the loaded data covers.
            SetLeftHiState(false);
		    SetRightHiState(false);
		    picFeatureInfo.Image = Images.GetImage(24, Images.Names.I024_Information);

            // The colored result icons are the default. OnImportSettings swaps in gray copies for
            // a result list that stays empty.
            picSuccess.Image = Images.GetImage(16, Images.Names.I016_StatusSuccessful);
            picFailure.Image = Images.GetImage(16, Images.Names.I016_StatusFailure);
        }

        #endregion
        
		#region Vom WindowsForm Designer generierter Code
        /// <summary>
        /// Die verwendeten Resources frei geben.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may be null when no designer component was registered, so it is disposed
            // only when present.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Diese Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportSettings));
            this.btnClose = new ZalleRo.AppPlatform.Gui.Button();
            this.btnCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.grbSettingsSource = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.txtSourceFilePath = new ZalleRo.AppPlatform.Gui.TextBox();
            this.btnSelectFile = new ZalleRo.AppPlatform.Gui.Button();
            this.rbnLoadFromFile = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.rbnLoadFromDB = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.grbSettingsData = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.grbHearingInstrumentRight = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.txtHiNameRight = new ZalleRo.AppPlatform.Gui.TextBox();
            this.txtSerialNumberRight = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblSerialNumberRight = new ZalleRo.AppPlatform.Gui.Label();
            this.lblHiNameRight = new ZalleRo.AppPlatform.Gui.Label();
            this.grbHearingInstrumentLeft = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.txtHiNameLeft = new ZalleRo.AppPlatform.Gui.TextBox();
            this.txtSerialNumberLeft = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblSerialNumberLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.lblHiNameLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.picCompatibility = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.txtTimestamp = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblTimestamp = new ZalleRo.AppPlatform.Gui.Label();
            this.lblCompatibility = new ZalleRo.AppPlatform.Gui.Label();
            this.txtFittingFormula = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblFittingFormulaRight = new ZalleRo.AppPlatform.Gui.Label();
            this.btnImport = new ZalleRo.AppPlatform.Gui.Button();
            this.pnlResult = new ZalleRo.AppPlatform.Gui.Panel();
            this.lblWarning = new ZalleRo.AppPlatform.Gui.Label();
            this.picFailure = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.picSuccess = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.btnShowReport = new ZalleRo.AppPlatform.Gui.Button();
            this.dgvNotTransferredPrograms = new ZalleRo.FittingApp.Fentanix.CustomDataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTransferredPrograms = new ZalleRo.FittingApp.Fentanix.CustomDataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblResultText = new ZalleRo.AppPlatform.Gui.Label();
            this.lblProgramsTransferred = new ZalleRo.AppPlatform.Gui.Label();
            this.lblProgramsNotTransferred = new ZalleRo.AppPlatform.Gui.Label();
            this.grbPrograms = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.dgvProgramData = new ZalleRo.FittingApp.Fentanix.CustomDataGridView();
            this.clName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPrograms = new ZalleRo.AppPlatform.Gui.Label();
            this.picFeatureInfo = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.FeatureInfoToolTip = new ZalleRo.FittingApp.Fentanix.CustomToolTipPanel();
            this.colorA1 = new ColorA();
            this.lblInfoText = new System.Windows.Forms.Label();
            this.lblInfoTitle = new System.Windows.Forms.Label();
            this.panelDialogButtons.SuspendLayout();
            this.grbSettingsSource.SuspendLayout();
            this.grbSettingsData.SuspendLayout();
            this.grbHearingInstrumentRight.SuspendLayout();
            this.grbHearingInstrumentLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCompatibility)).BeginInit();
            this.pnlResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFailure)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSuccess)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotTransferredPrograms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransferredPrograms)).BeginInit();
            this.grbPrograms.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgramData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFeatureInfo)).BeginInit();
            this.FeatureInfoToolTip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.picFeatureInfo);
            this.panelDialogButtons.Controls.Add(this.btnImport);
            this.panelDialogButtons.Controls.Add(this.btnCancel);
            this.panelDialogButtons.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.btnClose, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.btnCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.btnImport, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.picFeatureInfo, 0);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BorderSize = 3;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BorderSize = 3;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // grbSettingsSource
            // 
            this.grbSettingsSource.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.grbSettingsSource.BorderSize = 1;
            this.grbSettingsSource.Controls.Add(this.txtSourceFilePath);
            this.grbSettingsSource.Controls.Add(this.btnSelectFile);
            this.grbSettingsSource.Controls.Add(this.rbnLoadFromFile);
            this.grbSettingsSource.Controls.Add(this.rbnLoadFromDB);
            resources.ApplyResources(this.grbSettingsSource, "grbSettingsSource");
            this.grbSettingsSource.Name = "grbSettingsSource";
            this.grbSettingsSource.TabStop = false;
            // 
            // txtSourceFilePath
            // 
            resources.ApplyResources(this.txtSourceFilePath, "txtSourceFilePath");
            this.txtSourceFilePath.Name = "txtSourceFilePath";
            this.txtSourceFilePath.ReadOnly = true;
            // 
            // btnSelectFile
            // 
            resources.ApplyResources(this.btnSelectFile, "btnSelectFile");
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.OnSelectSourceFile);
            // 
            // rbnLoadFromFile
            // 
            resources.ApplyResources(this.rbnLoadFromFile, "rbnLoadFromFile");
            this.rbnLoadFromFile.Name = "rbnLoadFromFile";
            this.rbnLoadFromFile.TabStop = true;
            this.rbnLoadFromFile.UseVisualStyleBackColor = true;
            this.rbnLoadFromFile.CheckedChanged += new System.EventHandler(this.OnSourceChanged);
            // 
            // rbnLoadFromDB
            // 
            this.rbnLoadFromDB.Checked = true;
            resources.ApplyResources(this.rbnLoadFromDB, "rbnLoadFromDB");
            this.rbnLoadFromDB.Name = "rbnLoadFromDB";
            this.rbnLoadFromDB.TabStop = true;
            this.rbnLoadFromDB.UseVisualStyleBackColor = true;
            // 
            // grbSettingsData
            // 
            resources.ApplyResources(this.grbSettingsData, "grbSettingsData");
            this.grbSettingsData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.grbSettingsData.BorderSize = 1;
            this.grbSettingsData.Controls.Add(this.grbHearingInstrumentRight);
            this.grbSettingsData.Controls.Add(this.grbHearingInstrumentLeft);
            this.grbSettingsData.Controls.Add(this.picCompatibility);
            this.grbSettingsData.Controls.Add(this.txtTimestamp);
            this.grbSettingsData.Controls.Add(this.lblTimestamp);
            this.grbSettingsData.Controls.Add(this.lblCompatibility);
            this.grbSettingsData.Name = "grbSettingsData";
            this.grbSettingsData.TabStop = false;
            // 
            // grbHearingInstrumentRight
            // 
            this.grbHearingInstrumentRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(64)))), ((int)(((byte)(212)))));
            this.grbHearingInstrumentRight.BorderSize = 1;
            this.grbHearingInstrumentRight.Controls.Add(this.txtHiNameRight);
            this.grbHearingInstrumentRight.Controls.Add(this.txtSerialNumberRight);
            this.grbHearingInstrumentRight.Controls.Add(this.lblSerialNumberRight);
            this.grbHearingInstrumentRight.Controls.Add(this.lblHiNameRight);
            resources.ApplyResources(this.grbHearingInstrumentRight, "grbHearingInstrumentRight");
            this.grbHearingInstrumentRight.Name = "grbHearingInstrumentRight";
            this.grbHearingInstrumentRight.TabStop = false;
            this.grbHearingInstrumentRight.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(64)))), ((int)(((byte)(212)))));
            // 
            // txtHiNameRight
            // 
            resources.ApplyResources(this.txtHiNameRight, "txtHiNameRight");
            this.txtHiNameRight.Name = "txtHiNameRight";
            this.txtHiNameRight.ReadOnly = true;
            // 
            // txtSerialNumberRight
            // 
            resources.ApplyResources(this.txtSerialNumberRight, "txtSerialNumberRight");
            this.txtSerialNumberRight.Name = "txtSerialNumberRight";
            this.txtSerialNumberRight.ReadOnly = true;
            // 
            // lblSerialNumberRight
            // 
            resources.ApplyResources(this.lblSerialNumberRight, "lblSerialNumberRight");
            this.lblSerialNumberRight.Image = null;
            this.lblSerialNumberRight.Name = "lblSerialNumberRight";
            // 
            // lblHiNameRight
            // 
            resources.ApplyResources(this.lblHiNameRight, "lblHiNameRight");
            this.lblHiNameRight.Image = null;
            this.lblHiNameRight.Name = "lblHiNameRight";
            // 
            // grbHearingInstrumentLeft
            // 
            this.grbHearingInstrumentLeft.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(56)))), ((int)(((byte)(24)))));
            this.grbHearingInstrumentLeft.BorderSize = 1;
            this.grbHearingInstrumentLeft.Controls.Add(this.txtHiNameLeft);
            this.grbHearingInstrumentLeft.Controls.Add(this.txtSerialNumberLeft);
            this.grbHearingInstrumentLeft.Controls.Add(this.lblSerialNumberLeft);
            this.grbHearingInstrumentLeft.Controls.Add(this.lblHiNameLeft);
            resources.ApplyResources(this.grbHearingInstrumentLeft, "grbHearingInstrumentLeft");
            this.grbHearingInstrumentLeft.Name = "grbHearingInstrumentLeft";
            this.grbHearingInstrumentLeft.TabStop = false;
            this.grbHearingInstrumentLeft.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(56)))), ((int)(((byte)(24)))));
            // 
            // txtHiNameLeft
            // 
            resources.ApplyResources(this.txtHiNameLeft, "txtHiNameLeft");
            this.txtHiNameLeft.Name = "txtHiNameLeft";
            this.txtHiNameLeft.ReadOnly = true;
            // 
            // txtSerialNumberLeft
            // 
            resources.ApplyResources(this.txtSerialNumberLeft, "txtSerialNumberLeft");
            this.txtSerialNumberLeft.Name = "txtSerialNumberLeft";
            this.txtSerialNumberLeft.ReadOnly = true;
            // 
            // lblSerialNumberLeft
            // 
            resources.ApplyResources(this.lblSerialNumberLeft, "lblSerialNumberLeft");
            this.lblSerialNumberLeft.Image = null;
            this.lblSerialNumberLeft.Name = "lblSerialNumberLeft";
            // 
            // lblHiNameLeft
            // 
            resources.ApplyResources(this.lblHiNameLeft, "lblHiNameLeft");
            this.lblHiNameLeft.Image = null;
            this.lblHiNameLeft.Name = "lblHiNameLeft";
            // 
            // picCompatibility
            // 
            resources.ApplyResources(this.picCompatibility, "picCompatibility");
            this.picCompatibility.Name = "picCompatibility";
            this.picCompatibility.TabStop = false;
            // 
            // txtTimestamp
            // 
            resources.ApplyResources(this.txtTimestamp, "txtTimestamp");
            this.txtTimestamp.Name = "txtTimestamp";
            this.txtTimestamp.ReadOnly = true;
            // 
            // lblTimestamp
            // 
            resources.ApplyResources(this.lblTimestamp, "lblTimestamp");
            this.lblTimestamp.Image = null;
            this.lblTimestamp.Name = "lblTimestamp";
            // 
            // lblCompatibility
            // 
            this.lblCompatibility.Image = null;
            resources.ApplyResources(this.lblCompatibility, "lblCompatibility");
            this.lblCompatibility.Name = "lblCompatibility";
            // 
            // txtFittingFormula
            // 
            resources.ApplyResources(this.txtFittingFormula, "txtFittingFormula");
            this.txtFittingFormula.Name = "txtFittingFormula";
            this.txtFittingFormula.ReadOnly = true;
            // 
            // lblFittingFormulaRight
            // 
            resources.ApplyResources(this.lblFittingFormulaRight, "lblFittingFormulaRight");
            this.lblFittingFormulaRight.Image = null;
            this.lblFittingFormulaRight.Name = "lblFittingFormulaRight";
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.BorderSize = 3;
            this.btnImport.Name = "btnImport";
            this.btnImport.Click += new System.EventHandler(this.OnImportSettings);
            // 
            // pnlResult
            // 
            this.pnlResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.pnlResult.BorderColor = System.Drawing.Color.DarkGray;
            this.pnlResult.Controls.Add(this.lblWarning);
            this.pnlResult.Controls.Add(this.picFailure);
            this.pnlResult.Controls.Add(this.picSuccess);
            this.pnlResult.Controls.Add(this.btnShowReport);
            this.pnlResult.Controls.Add(this.dgvNotTransferredPrograms);
            this.pnlResult.Controls.Add(this.dgvTransferredPrograms);
            this.pnlResult.Controls.Add(this.lblResultText);
            this.pnlResult.Controls.Add(this.lblProgramsTransferred);
            this.pnlResult.Controls.Add(this.lblProgramsNotTransferred);
            this.pnlResult.EdgeSize = new System.Drawing.Size(8, 8);
            resources.ApplyResources(this.pnlResult, "pnlResult");
            this.pnlResult.Name = "pnlResult";
            // 
            // lblWarning
            // 
            this.lblWarning.Image = null;
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.Name = "lblWarning";
            // 
            // picFailure
            // 
            resources.ApplyResources(this.picFailure, "picFailure");
            this.picFailure.Name = "picFailure";
            this.picFailure.TabStop = false;
            // 
            // picSuccess
            // 
            resources.ApplyResources(this.picSuccess, "picSuccess");
            this.picSuccess.Name = "picSuccess";
            this.picSuccess.TabStop = false;
            // 
            // btnShowReport
            // 
            resources.ApplyResources(this.btnShowReport, "btnShowReport");
            this.btnShowReport.Name = "btnShowReport";
            this.btnShowReport.UseVisualStyleBackColor = true;
            this.btnShowReport.Click += new System.EventHandler(this.btnShowReport_Click);
            // 
            // dgvNotTransferredPrograms
            // 
            this.dgvNotTransferredPrograms.AllowUserToAddRows = false;
            this.dgvNotTransferredPrograms.AllowUserToDeleteRows = false;
            this.dgvNotTransferredPrograms.AllowUserToResizeRows = false;
            this.dgvNotTransferredPrograms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvNotTransferredPrograms.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvNotTransferredPrograms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvNotTransferredPrograms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvNotTransferredPrograms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNotTransferredPrograms.ColumnHeadersVisible = false;
            this.dgvNotTransferredPrograms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvNotTransferredPrograms.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvNotTransferredPrograms.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvNotTransferredPrograms.EnableHeadersVisualStyles = false;
            this.dgvNotTransferredPrograms.GridColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.dgvNotTransferredPrograms, "dgvNotTransferredPrograms");
            this.dgvNotTransferredPrograms.MultiSelect = false;
            this.dgvNotTransferredPrograms.Name = "dgvNotTransferredPrograms";
            this.dgvNotTransferredPrograms.ReadOnly = true;
            this.dgvNotTransferredPrograms.RowHeadersVisible = false;
            this.dgvNotTransferredPrograms.RowTemplate.Height = 18;
            this.dgvNotTransferredPrograms.RowTemplate.ReadOnly = true;
            this.dgvNotTransferredPrograms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvTransferredPrograms
            // 
            this.dgvTransferredPrograms.AllowUserToAddRows = false;
            this.dgvTransferredPrograms.AllowUserToDeleteRows = false;
            this.dgvTransferredPrograms.AllowUserToResizeRows = false;
            this.dgvTransferredPrograms.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTransferredPrograms.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvTransferredPrograms.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTransferredPrograms.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvTransferredPrograms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTransferredPrograms.ColumnHeadersVisible = false;
            this.dgvTransferredPrograms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTransferredPrograms.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTransferredPrograms.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvTransferredPrograms.EnableHeadersVisualStyles = false;
            this.dgvTransferredPrograms.GridColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.dgvTransferredPrograms, "dgvTransferredPrograms");
            this.dgvTransferredPrograms.MultiSelect = false;
            this.dgvTransferredPrograms.Name = "dgvTransferredPrograms";
            this.dgvTransferredPrograms.ReadOnly = true;
            this.dgvTransferredPrograms.RowHeadersVisible = false;
            this.dgvTransferredPrograms.RowTemplate.Height = 18;
            this.dgvTransferredPrograms.RowTemplate.ReadOnly = true;
            this.dgvTransferredPrograms.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblResultText
            // 
            resources.ApplyResources(this.lblResultText, "lblResultText");
            this.lblResultText.Image = null;
            this.lblResultText.Name = "lblResultText";
            // 
            // lblProgramsTransferred
            // 
            resources.ApplyResources(this.lblProgramsTransferred, "lblProgramsTransferred");
            this.lblProgramsTransferred.FontStyle = System.Drawing.FontStyle.Bold;
            this.lblProgramsTransferred.ForeColor = System.Drawing.Color.Green;
            this.lblProgramsTransferred.Image = null;
            this.lblProgramsTransferred.Name = "lblProgramsTransferred";
            // 
            // lblProgramsNotTransferred
            // 
            resources.ApplyResources(this.lblProgramsNotTransferred, "lblProgramsNotTransferred");
            this.lblProgramsNotTransferred.FontStyle = System.Drawing.FontStyle.Bold;
            this.lblProgramsNotTransferred.ForeColor = System.Drawing.Color.Red;
            this.lblProgramsNotTransferred.Image = null;
            this.lblProgramsNotTransferred.Name = "lblProgramsNotTransferred";
            // 
            // grbPrograms
            // 
            resources.ApplyResources(this.grbPrograms, "grbPrograms");
            this.grbPrograms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.grbPrograms.BorderSize = 1;
            this.grbPrograms.Controls.Add(this.dgvProgramData);
            this.grbPrograms.Controls.Add(this.txtFittingFormula);
            this.grbPrograms.Controls.Add(this.lblFittingFormulaRight);
            this.grbPrograms.Controls.Add(this.lblPrograms);
            this.grbPrograms.Name = "grbPrograms";
            this.grbPrograms.TabStop = false;
            // 
            // dgvProgramData
            // 
            this.dgvProgramData.AllowUserToAddRows = false;
            this.dgvProgramData.AllowUserToDeleteRows = false;
            this.dgvProgramData.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvProgramData, "dgvProgramData");
            this.dgvProgramData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProgramData.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvProgramData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvProgramData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProgramData.ColumnHeadersVisible = false;
            this.dgvProgramData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clName});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProgramData.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvProgramData.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvProgramData.EnableHeadersVisualStyles = false;
            this.dgvProgramData.GridColor = System.Drawing.SystemColors.AppWorkspace;
            this.dgvProgramData.MultiSelect = false;
            this.dgvProgramData.Name = "dgvProgramData";
            this.dgvProgramData.ReadOnly = true;
            this.dgvProgramData.RowHeadersVisible = false;
            this.dgvProgramData.RowTemplate.Height = 18;
            this.dgvProgramData.RowTemplate.ReadOnly = true;
            this.dgvProgramData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvProgramData.MouseLeave += new System.EventHandler(this.OnMouseOut);
            this.dgvProgramData.MouseEnter += new System.EventHandler(this.OnMouseOver);
            // 
            // clName
            // 
            this.clName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.clName, "clName");
            this.clName.Name = "clName";
            this.clName.ReadOnly = true;
            this.clName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblPrograms
            // 
            resources.ApplyResources(this.lblPrograms, "lblPrograms");
            this.lblPrograms.Image = null;
            this.lblPrograms.Name = "lblPrograms";
            // 
            // picFeatureInfo
            // 
            resources.ApplyResources(this.picFeatureInfo, "picFeatureInfo");
            this.picFeatureInfo.BackColor = System.Drawing.Color.Transparent;
            this.picFeatureInfo.Name = "picFeatureInfo";
            this.picFeatureInfo.TabStop = false;
            this.picFeatureInfo.MouseLeave += new System.EventHandler(this.HideFeatureInfo);
            this.picFeatureInfo.MouseEnter += new System.EventHandler(this.ShowFeatureInfo);
            // 
            // FeatureInfoToolTip
            // 
            resources.ApplyResources(this.FeatureInfoToolTip, "FeatureInfoToolTip");
            this.FeatureInfoToolTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.FeatureInfoToolTip.Border = true;
            this.FeatureInfoToolTip.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.FeatureInfoToolTip.Colors.Add(this.colorA1);
            this.FeatureInfoToolTip.ContentPadding = new System.Windows.Forms.Padding(0);
            this.FeatureInfoToolTip.Controls.Add(this.lblInfoText);
            this.FeatureInfoToolTip.Controls.Add(this.lblInfoTitle);
            this.FeatureInfoToolTip.CornerRadius = 5;
            this.FeatureInfoToolTip.Corners = Corner.All;
            this.FeatureInfoToolTip.Gradient = false;
            this.FeatureInfoToolTip.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.FeatureInfoToolTip.GradientOffset = 1F;
            this.FeatureInfoToolTip.GradientSize = new System.Drawing.Size(0, 0);
            this.FeatureInfoToolTip.GradientWrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
            this.FeatureInfoToolTip.Grayscale = false;
            this.FeatureInfoToolTip.Image = null;
            this.FeatureInfoToolTip.ImageAlpha = ((byte)(75));
            this.FeatureInfoToolTip.ImagePadding = new System.Windows.Forms.Padding(5);
            this.FeatureInfoToolTip.ImagePosition = ImagePosition.BottomRight;
            this.FeatureInfoToolTip.ImageSize = new System.Drawing.Size(24, 24);
            this.FeatureInfoToolTip.Name = "FeatureInfoToolTip";
            this.FeatureInfoToolTip.Rounded = true;
            // 
            // colorA1
            // 
            this.colorA1.Alpha = 255;
            this.colorA1.Color = System.Drawing.Color.LightYellow;
            this.colorA1.Parent = this.FeatureInfoToolTip;
            // 
            // lblInfoText
            // 
            this.lblInfoText.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblInfoText, "lblInfoText");
            this.lblInfoText.Name = "lblInfoText";
            // 
            // lblInfoTitle
            // 
            resources.ApplyResources(this.lblInfoTitle, "lblInfoTitle");
            this.lblInfoTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoTitle.Name = "lblInfoTitle";
            // 
            // FormImportSettings
            // 
            this.AcceptButton = this.btnImport;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlResult);
            this.Controls.Add(this.FeatureInfoToolTip);
            this.Controls.Add(this.grbPrograms);
            this.Controls.Add(this.grbSettingsSource);
            this.Controls.Add(this.grbSettingsData);
            this.Name = "FormImportSettings";
            this.Controls.SetChildIndex(this.grbSettingsData, 0);
            this.Controls.SetChildIndex(this.grbSettingsSource, 0);
            this.Controls.SetChildIndex(this.grbPrograms, 0);
            this.Controls.SetChildIndex(this.FeatureInfoToolTip, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.pnlResult, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.grbSettingsSource.ResumeLayout(false);
            this.grbSettingsSource.PerformLayout();
            this.grbSettingsData.ResumeLayout(false);
            this.grbSettingsData.PerformLayout();
            this.grbHearingInstrumentRight.ResumeLayout(false);
            this.grbHearingInstrumentRight.PerformLayout();
            this.grbHearingInstrumentLeft.ResumeLayout(false);
            this.grbHearingInstrumentLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCompatibility)).EndInit();
            this.pnlResult.ResumeLayout(false);
            this.pnlResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFailure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSuccess)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvNotTransferredPrograms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTransferredPrograms)).EndInit();
            this.grbPrograms.ResumeLayout(false);
            this.grbPrograms.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgramData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFeatureInfo)).EndInit();
            this.FeatureInfoToolTip.ResumeLayout(false);
            this.FeatureInfoToolTip.PerformLayout();
            this.ResumeLayout(false);

        }		
		#endregion

        private void OnImportSettings(object sender, System.EventArgs e)
        {
            // The form is hidden while the import blocks this thread. DoEvents lets the hide and
            // the closed tooltip paint before FittingTools starts.
            Visible = false;
            HideFeatureInfo(null, null);
            Application.DoEvents();

            IDictionary<int, bool> result;
            IHearingInstrumentData hearingInstrumentData;
            using (BusyMessage.Show(GuiStrings.GetString("Msg.ApplyingSettings")))
            {
                // Maps each program number to whether its settings were transferred. It covers
                // only the programs the import reports on.
                result = FittingTools.ImportFittingSettings(_settingsData);

                CommonData.NotifyUpdateScreens(Command.FittingContentUpdated);

                // Program names come from the left instrument data when it holds a fitting,
                // otherwise from the right. DisplaySettingsData uses the same rule for its list.
                Side fittingSide = (_settingsData.IsFittingAvailable(Side.Left))
                                       ? Side.Left
                                       : Side.Right;
                hearingInstrumentData = _settingsData.HearingInstrumentData[fittingSide];

                foreach (KeyValuePair<int, bool> resultEntry in result)
                {
                    // Each result key is looked up as a program number in that side's structure,
                    // so the result keys and the program numbers must agree.
                    ProgramStructureItem programStructureItem = hearingInstrumentData.GetProgramByNr(resultEntry.Key);
                    // Each program lands in exactly one of the two grids, depending on its flag,
                    // with the same 18-pixel height as the row templates.
                    DataGridViewRow dataGridViewRow = new DataGridViewRow();
                    dataGridViewRow.Height = 18;

                    if (resultEntry.Value)
                    {
                        dataGridViewRow.CreateCells(dgvTransferredPrograms);                        
                        dataGridViewRow.Cells[0].Value = programStructureItem.ProgramName;
                        dgvTransferredPrograms.Rows.Add(dataGridViewRow);
                    }
                    else
                    {
                        dataGridViewRow.CreateCells(dgvNotTransferredPrograms);
                        dataGridViewRow.Cells[0].Value = programStructureItem.ProgramName;
                        dgvNotTransferredPrograms.Rows.Add(dataGridViewRow);
                    }
                }

                // Each grid, its label and its icon are disabled or grayed when it gets no rows.
                // For example, if all three programs transfer, the not-transferred grid has 0
                // rows, so its label is disabled and picFailure gets a gray copy.
                dgvTransferredPrograms.Enabled = dgvTransferredPrograms.RowCount > 0;
                if (! dgvTransferredPrograms.Enabled)
                {
                    lblProgramsTransferred.Enabled = false;
                    picSuccess.Image = ConvertToGrayScale(Images.GetImage(16, Images.Names.I016_StatusSuccessful));
                }
                dgvNotTransferredPrograms.Enabled = dgvNotTransferredPrograms.RowCount > 0;
                if (! dgvNotTransferredPrograms.Enabled)
                {
                    lblProgramsNotTransferred.Enabled = false;
                    picFailure.Image = ConvertToGrayScale(Images.GetImage(16, Images.Names.I016_StatusFailure));
                }
            }

            //warn no programs were transfered
            if (dgvTransferredPrograms.Rows.Count < 1)
            {
                // When not a single program was transferred, the warning stays visible at its
                // designed size.
                lblWarning.Visible = true;
            }
            else
            {
                // Otherwise the warning's space is taken out of both the panel and the form. For
                // example, a 20-pixel warning shrinks both by 20.
                lblWarning.Visible = false;
                pnlResult.Height = pnlResult.Height - lblWarning.Height;
                Height -= lblWarning.Height;
            }
            
            // Recentered after the height change so the smaller form is not left offset.
            CenterToParent();
            
            //switch buttons
            btnClose.Enabled = true;
            btnClose.Visible = true;
            // Enter and Esc now both go to btnClose, whose DialogResult is Cancel, because
            // btnImport and btnCancel are hidden below.
            CancelButton = btnClose;
            AcceptButton = btnClose;
            
            //hide settings
            grbSettingsSource.Visible = false;
            grbSettingsData.Visible = false;
            grbPrograms.Visible = false;
            btnImport.Enabled = false;
            btnImport.Visible = false;
            btnCancel.Enabled = false;
            btnCancel.Visible = false;
            // Only the result panel and the button panel stay visible, so the same form shows the
            // outcome without opening a second dialog.
            pnlResult.Visible = true;
            
            Visible = true;
        }

        /// <summary>
        /// Returns a new bitmap of the same size, which the caller owns. The original image is left
        /// untouched.
        /// </summary>
        private static Image ConvertToGrayScale(Image original)
        {
            var gray = new Bitmap(original.Width, original.Height);
            var c = Graphics.FromImage(gray);
            // Row i of this matrix weights input channel i, so each output channel becomes 0.3R +
            // 0.59G + 0.11B and alpha is kept. For example, a pixel (200, 100, 50) gives 60 + 59 +
            // 5.5 = 124.5 in all three channels.
            var cm = new System.Drawing.Imaging.ColorMatrix(new[]
                                                                {
                                                                    new[] {.3f, .3f, .3f, 0, 0},
                                                                    new[] {.59f, .59f, .59f, 0, 0},
                                                                    new[] {.11f, .11f, .11f, 0, 0},
                                                                    new[] {0f, 0, 0, 1, 0},
                                                                    new[] {0f, 0, 0, 0, 1}
                                                                });
            var ia = new System.Drawing.Imaging.ImageAttributes();
            ia.SetColorMatrix(cm);
            // Draws the whole source rectangle onto the new bitmap through the matrix, pixel for
            // pixel.
            c.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0,
                        original.Width, original.Height, GraphicsUnit.Pixel, ia);
            c.Dispose();

            return gray;
        }

        private void ImportSettingsFromFile(string path, string fileName)
        {
            // The reader returns null for a file it rejects. In that case only a message is shown
            // and the already-cleared display stays empty with import disabled.
            _settingsData = FittingUtils.CurrentPatient.TransferFittingNode.ReadFromFile(path, fileName);
            if (_settingsData == null)
            {
                GuiTools.ShowModalMsg(GuiStrings.GetString("Msg.TransferFitting.ValidationError.Text"),
                                      GuiStrings.GetString("Msg.TransferFitting.ValidationError.Title"));
                return;
            }

            DisplaySettingsData();
        }

        /// <summary>
        /// Returns false only when the blob yields no data and CommonData.IsNoah is set. Otherwise
        /// it returns true, even when nothing was loaded.
        /// </summary>
        private bool ImportSettingsFromDB()
        {
            _settingsData = FittingUtils.CurrentPatient.TransferFittingNode.ReadFromBlob();
            if (_settingsData == null)
            {
                if (CommonData.IsNoah)
                {
                    MsgBox.Show(MainFrame.Instance, GuiStrings.GetString("Msg.TransferFitting.NoDataAvailable.Text"),
                           GuiStrings.GetString("Msg.TransferFitting.NoDataAvailable.Title"), MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk);
                    return false;
                }
                else
                {
                    // Checking the file option raises its CheckedChanged event, so OnSourceChanged
                    // resets the display and enables file selection. rbnLoadFromDB is now
                    // unchecked, so no DB read happens again.
                    rbnLoadFromFile.Checked = true;
                }
            }
            else
            {
                DisplaySettingsData();
            }

            return true;
        }

        public bool Initialize()
        {
            // Without the config flag (default false), the source group is hidden and the form
            // loses its height plus 10. For example, a 60-pixel group on a 500-pixel form leaves
            // 430.
            if (! GuiConfig.GetBoolValue("TransferSettings.EnableLoadingFromFile", false))
            {
                grbSettingsSource.Visible = false;
                Size = new Size(Size.Width, Size.Height - (grbSettingsSource.Height + 10));
            }

            // A DB read is tried only when the patient has an extra blob named
            // "TransferFittingData".
            if (Array.Exists(FittingUtils.CurrentPatient.GetExtraBlobNode().GetExtraBlobNames(), blobName => blobName == "TransferFittingData"))
            {
                if (! ImportSettingsFromDB())
                    return false;
            }
            else
            {
                // With no blob and file loading switched off there is nothing to offer, so the
                // caller gets false after the message.
                if (! GuiConfig.GetBoolValue("TransferSettings.EnableLoadingFromFile", false))
                {
                    MsgBox.Show(MainFrame.Instance, GuiStrings.GetString("Msg.TransferFitting.NoDataAvailable.Text"),
                           GuiStrings.GetString("Msg.TransferFitting.NoDataAvailable.Title"), MessageBoxButtons.OK,
                           MessageBoxIcon.Asterisk);
                    return false;
                }

                // With no blob, the DB option is locked and the file option is selected, which
                // runs OnSourceChanged.
                rbnLoadFromDB.Enabled = false;
                rbnLoadFromFile.Checked = true;
            }

            return true;
        }

        /// <summary>
        /// Wired only to rbnLoadFromFile.CheckedChanged, so it fires both when the file option is
        /// checked and when it is unchecked. It reads rbnLoadFromDB.Checked to tell which way the
        /// switch went.
        /// </summary>
        private void OnSourceChanged(object sender, System.EventArgs e)
        {
            // The file button and path box are enabled only in file mode.
            btnSelectFile.Enabled = txtSourceFilePath.Enabled = rbnLoadFromFile.Checked;
            // Cleared on every switch, so data from the other source can never stay importable.
            ResetDisplayedData();
            if (rbnLoadFromDB.Checked)
            {
                ImportSettingsFromDB();
            }
        }

        private void OnSelectSourceFile(object sender, System.EventArgs e)
        {
            // The filter text is the caption followed by " (*.tfb)|*.tfb", and only existing
            // single files can be picked.
            var openFileDialog = new OpenFileDialog
                                     {
                                         CheckFileExists = true,
                                         CheckPathExists = true,
                                         Multiselect = false,
                                         ReadOnlyChecked = true,
                                         Title = GuiStrings.GetString("Caption.ExportFittingData"),
                                         Filter = string.Format(GuiStrings.GetString("Caption.ExportFittingFileFilter") + " (*.{0})|*.{0}", "tfb")
                                     };

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The previous file's data is cleared first, so a file the reader rejects leaves
                // nothing to import.
                ResetDisplayedData();
                // Set after ResetDisplayedData, because the reset also clears this path box.
                txtSourceFilePath.Text = openFileDialog.FileName;
                // ReadFromFile takes the directory and the file name separately.
                string path = Path.GetDirectoryName(openFileDialog.FileName);
                string fileName = Path.GetFileName(openFileDialog.FileName);

                ImportSettingsFromFile(path, fileName);
            }
        }

        /// <summary>
        /// shows imported setting data in respective input fields
        /// </summary>
        private void DisplaySettingsData()
        {
            // The settings group is enabled only once data exists to show.
            grbSettingsData.Enabled = true;
            // Shows the short date, a space and the long time of the last modification.
            txtTimestamp.Text = _settingsData.LastModificationTimestamp.ToShortDateString() + " " + _settingsData.LastModificationTimestamp.ToLongTimeString();
            
            //get hi name and serialnumber
            foreach (Side side in Side.Sides)
            {
                IHearingInstrumentData currentData = _settingsData.HearingInstrumentData[side];
                if (currentData != null)
                {
                    // A side whose instrument data is null gets empty name and serial fields.
                    HiNameFields[(int)side].Text = currentData.DisplayName;
                    SerialNumberFields[(int) side].Text = currentData.SerialNumber;
                    if (!string.IsNullOrEmpty(currentData.FittingFormula))
                    {
                        // The formula text is looked up by the key "FittingFormula." plus the
                        // stored value. When both sides carry one, the side visited last wins.
                        txtFittingFormula.Text = GuiStrings.GetString("FittingFormula." + currentData.FittingFormula);
                    }
                }
                else
                {
                    HiNameFields[(int)side].Text = string.Empty;
                    SerialNumberFields[(int)side].Text = string.Empty;
                }
            }
            
            // Runs before the program list is filled, and it also decides which instrument boxes
            // are enabled.
            CheckSettingsCompatibility();

            //program structure
            Side fittingSide = (_settingsData.IsFittingAvailable(Side.Left))
                                   ? Side.Left
                                   : Side.Right;

            // Cleared first so that loading again replaces the list instead of appending to it.
            // Rows come from the left fitting if present, otherwise from the right.
            dgvProgramData.Rows.Clear();
            foreach (ProgramStructureItem psi in _settingsData.HearingInstrumentData[fittingSide].ProgramStructure)
            {
                var dgvRow = new DataGridViewRow();
                dgvRow.CreateCells(dgvProgramData);
                dgvRow.Cells[0].Value = psi.ProgramName;                
                dgvRow.Height = 18;
                dgvProgramData.Rows.Add(dgvRow);
            }
        }

        /// <summary>
        /// Ermöglicht die Auswahl des Feldes für das linke Hörsystem.
        /// </summary>
        private void SetLeftHiState(bool isEnabled)
        {
            // Disabling also resets both colors to Color.Empty. Enabling takes the colors for the
            // left side from SideColor.
            if (isEnabled)
            {
                grbHearingInstrumentLeft.Enabled = true;
                grbHearingInstrumentLeft.TextColor = SideColor.GetText(Side.Left);
                grbHearingInstrumentLeft.BorderColor = SideColor.GetBorderLeft();
            }
            else
            {
                grbHearingInstrumentLeft.Enabled = false;
                grbHearingInstrumentLeft.TextColor = Color.Empty;
                grbHearingInstrumentLeft.BorderColor = Color.Empty;
            }
        }

        /// <summary>
        /// Ermöglicht die Auswahl des Feldes für das rechte Hörsystem.
        /// </summary>
        private void SetRightHiState(bool isEnabled)
        {
            // Same as SetLeftHiState, for the right box and its colors.
            if (isEnabled)
            {
                grbHearingInstrumentRight.Enabled = true;
                grbHearingInstrumentRight.TextColor = SideColor.GetText(Side.Right);
                grbHearingInstrumentRight.BorderColor = SideColor.GetBorderRight();
            }
            else
            {
                grbHearingInstrumentRight.Enabled = false;
                grbHearingInstrumentRight.TextColor = Color.Empty;
                grbHearingInstrumentRight.BorderColor = Color.Empty;
            }
        }

        /// <summary>
        /// checks if the transfered data is compatible with the current patient
        /// </summary>
        private void CheckSettingsCompatibility()
        {
            // compatibilityCheck only ever narrows, through a chain of checks. errorText is
            // replaced by the message of the check that failed, and it is shown only when the
            // final result is false.
            string errorText = GuiStrings.GetString("Msg.TransferFitting.SettingsCompatibility.Invalid");
            // The data's ApplicationID must equal ProductInfo.ProductPrefix. If it does not, no
            // further check runs.
            bool compatibilityCheck = _settingsData.ApplicationID == ProductInfo.ProductPrefix;
            if (!compatibilityCheck)
            {
                errorText = GuiStrings.GetString("Msg.TransferFitting.SettingsCompatibility.InvalidText2");
            }
            if (compatibilityCheck)
            {
                // Binaural data needs a binaural current fitting. Both boxes are enabled whatever
                // the outcome.
                if (_settingsData.IsBinaural)
                {
                    compatibilityCheck &= FittingUtils.CurrentFitting.IsBinaural;
                    if (!compatibilityCheck)
                    {
                        errorText = GuiStrings.GetString("Msg.TransferFitting.SettingsCompatibility.InvalidText3");
                    }
                    SetLeftHiState(true);
                    SetRightHiState(true);
                }
                else if (_settingsData.IsFittingAvailable(Side.Left))
                {
                    // One-sided data fits when the current fitting is binaural or has a fitting on
                    // that side.
                    compatibilityCheck &= (FittingUtils.CurrentFitting.IsBinaural ||
                         FittingUtils.GetCurrentFitting(Side.Left) != null);
                    if (!compatibilityCheck)
                    {
                        errorText = GuiStrings.GetString("Msg.TransferFitting.SettingsCompatibility.InvalidText1");
                    }
                    SetLeftHiState(true);
                    SetRightHiState(false);
                }
                else if (_settingsData.IsFittingAvailable(Side.Right))
                {
                    compatibilityCheck &= (FittingUtils.CurrentFitting.IsBinaural ||
                         FittingUtils.GetCurrentFitting(Side.Right) != null);
                    if (!compatibilityCheck)
                    {
                        errorText = GuiStrings.GetString("Msg.TransferFitting.SettingsCompatibility.InvalidText1");
                    }
                    SetLeftHiState(false);
                    SetRightHiState(true);
                }
            }

            // Every side that has data, a current fitting and selection info must list
            // "CoreSystem" among its product's feature keys. The first side that lacks it ends the
            // loop.
            if (compatibilityCheck)
            {
                foreach (Side side in Side.Sides)
                {
                    if (_settingsData.IsFittingAvailable(side))
                    {
                        IFitting currentFitting = FittingUtils.GetCurrentFitting(side);
                        if (currentFitting != null)
                        {
                            IHiSelectionInfo currentHiSelectionInfo = FittingUtils.GetCurrentHiSelectionInfo(side);
                            if (currentHiSelectionInfo != null)
                            {
                                string productId = currentHiSelectionInfo.ProductID;
                                string[] toolTipKeys = FittingUtils.FacadeRoot.GetSelectionNode().GetHIInfoToolTip().GetFeatureKeys(productId);

                                compatibilityCheck &= Array.IndexOf(toolTipKeys, "CoreSystem") >= 0;
                                if (!compatibilityCheck)
                                {
                                    errorText = GuiStrings.GetString("Msg.TransferFitting.SettingsCompatibility.InvalidText4");
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // This is the only place that enables btnImport. The label and icon show either the
            // valid text or the collected error in bold.
            if (compatibilityCheck)
            {
                lblCompatibility.Text = GuiStrings.GetString("Msg.TransferFitting.SettingsCompatibility.Valid");
                lblCompatibility.FontStyle = FontStyle.Regular;
                picCompatibility.Image = Images.GetImage(16, Images.Names.I016_StatusOk);
                btnImport.Enabled = true;
            }
            else
            {
                lblCompatibility.Text = errorText;
                lblCompatibility.FontStyle = FontStyle.Bold;
                picCompatibility.Image = Images.GetImage(16, Images.Names.I016_StatusError);
                btnImport.Enabled = false;
            }
            lblCompatibility.Visible = true;
            picCompatibility.Visible = true;
        }

        /// <summary>
        /// reset the displayed data (when the radiobuttons are switched)
        /// </summary>
        private void ResetDisplayedData()
        {
            // Also hides the compatibility label and icon, disables both instrument boxes and
            // empties the program list.
            txtTimestamp.Text = string.Empty;
            txtHiNameLeft.Text = string.Empty;
            txtHiNameRight.Text = string.Empty;
            txtSerialNumberRight.Text = string.Empty;
            txtSerialNumberLeft.Text = string.Empty;
            txtFittingFormula.Text = string.Empty;
            txtSourceFilePath.Text = string.Empty;
            picCompatibility.Visible = false;
            lblCompatibility.Visible = false;
            SetLeftHiState(false);
            SetRightHiState(false);
            dgvProgramData.Rows.Clear();
            btnImport.Enabled = false;
        }

        private void OnMouseOver(object sender, System.EventArgs e)
        {
            // Focus follows the pointer onto the program grid and goes back to btnImport when the
            // pointer leaves it.
            dgvProgramData.Focus();
        }

        private void OnMouseOut(object sender, System.EventArgs e)
        {
            btnImport.Focus();
        }

        private void btnShowReport_Click(object sender, EventArgs e)
        {
            // All three steps of the report chain run on this thread.
            ThreadPrepare();
        }

        private void ThreadPrepare()
        {
            // Mono's libgdiplus can't draw text on two threads at once (Windows' GDI+ can): the report and its busy message are made on this thread
            ThreadPreviewReport();
        }

        private void ThreadPreviewReport()
        {
            DoPreviewReport();
        }

        private void DoPreviewReport()
        {
            // The wait cursor and the busy message stay up until the preview returns or an error
            // is shown.
            using (AppCursor.Wait())
            {
                try
                {
                    using (BusyMessage.Show(GuiStrings.GetString("Msg.GeneratingReport")))
                    {
                        // A fresh reporting instance gets the main window handle and a culture
                        // read from the ChinookLanguage setting, with "en" as the default.
                        iPfgReporting = new iPfgReporting();
                        iPfgReporting.WindowsHandle = MainFrame.Instance.Handle;
                        iPfgReporting.CultureInfo = new System.Globalization.CultureInfo(ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.ChinookLanguage, "en"));
                        IReportType[] reports = iPfgReporting.GetAvailableReports();
                        if (reports != null)
                        {
                            foreach (IReportType report in reports)
                            {
                                IPfgReportType pfgReportType = (IPfgReportType)report;
                                if (pfgReportType.ReportId == IPfgReportId.ConfigurationReport)
                                {
                                    // The configuration report is previewed only if the available
                                    // reports include it, with the fitting comment switched on.
                                    iPfgReporting.Preview(GetReportTypes(new List<IPfgReportId>{IPfgReportId.ConfigurationReport}, true));
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (ChinookBaseException exc)
                {
                    // The more specific ChinookBaseException is caught first so its text can come
                    // from the facade's exception string. Any other exception shows its own
                    // message.
                    MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(exc)), "Report error: " + exc.Message, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                catch (Exception ex)
                {
                    MsgBox.Show(ex.Message, "Report error: " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }

		/// <summary>
		/// Keeps the order of items and skips ids that have no matching report. With no matches the
		/// result is an empty array, not null.
		/// </summary>
		private IPfgReportType[] GetReportTypes(IEnumerable<IPfgReportId> items, bool showFittingComment)
		{
			List<IPfgReportType> reportTypes = new List<IPfgReportType>();
			
			foreach (IPfgReportId reportItem in items)
			{
				IPfgReportType reportType = GetReportType(reportItem, showFittingComment);
				if (reportType != null)
				{
					reportTypes.Add(reportType);
				}
			}
			
			return reportTypes.ToArray();
		}

		/// <summary>
		/// Returns the first available report with this id, after setting its ShowComment flag.
		/// Returns null when there is no match.
		/// </summary>
		private IPfgReportType GetReportType(IPfgReportId report, bool showFittingComment)
		{
			foreach (IReportType reportType in iPfgReporting.GetAvailableReports())
			{
				IPfgReportType currentReportType = (IPfgReportType) reportType;
				if (report == currentReportType.ReportId)
				{
					currentReportType.ShowComment = showFittingComment;
					return currentReportType;
				}
			}

			return null;
		}

        /// <summary>
        /// Places the tooltip 10 pixels to the right of the button panel and its own height plus 10
        /// above it. For example, with the panel at (0, 400) and an 80-pixel tooltip, it ends up at
        /// (10, 310).
        /// </summary>
        private void ShowFeatureInfo(object sender, EventArgs e)
        {
            Point location = panelDialogButtons.Location;
            location.X += 10;
            location.Y -= 10 + FeatureInfoToolTip.Height;
            FeatureInfoToolTip.Location = location;

            FeatureInfoToolTip.Visible = true;
            // Brought to the front so the group boxes added after it do not cover it.
            FeatureInfoToolTip.BringToFront();
        }

        private void HideFeatureInfo(object sender, EventArgs e)
        {
            // Also called directly by OnImportSettings with null arguments, which this handler
            // ignores.
            FeatureInfoToolTip.Visible = false;
        }
    }
}
