namespace ZalleRo.FittingApp.Fentanix
{
    partial class FormFirmwareUpgrade
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private ZalleRo.AppPlatform.Gui.GroupBox groupBox1;
        private ZalleRo.AppPlatform.Gui.Button buttonClose;
        private ZalleRo.AppPlatform.Gui.ProgressBar progressBar;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelNotInEar;
        private System.Windows.Forms.PictureBox pictureBoxNotInEar;
        private ZalleRo.AppPlatform.Gui.Label labelNotInEar;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelNotDisconnect;
        private System.Windows.Forms.PictureBox pictureBoxNotDisconnect;
        private ZalleRo.AppPlatform.Gui.Label labelNotDisconnect;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelTakesTime;
        private System.Windows.Forms.PictureBox pictureBoxTakesTime;
        private ZalleRo.AppPlatform.Gui.Label labelTakesTime;
        private ZalleRo.AppPlatform.Gui.TableControl tableControlWarnings;
        private ZalleRo.AppPlatform.Gui.TableControl tableControlUpdateCtrls;
        private ZalleRo.AppPlatform.Gui.RowControl rowControlControls;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlRight;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelRight;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxUpgradeRight;
        private ZalleRo.AppPlatform.Gui.Button buttonStartRight;
        private ZalleRo.AppPlatform.Gui.Label textBoxCurrentVersionRight;
        private ZalleRo.AppPlatform.Gui.Label labelUpgradeStateRight;
        private ZalleRo.AppPlatform.Gui.Label labelCurrentVersionRight;
        private ZalleRo.AppPlatform.Gui.Label labelWarningRight;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlLeft;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelLeft;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxUpgradeLeft;
        private ZalleRo.AppPlatform.Gui.Label labelCurrentVersionLeft;
        private ZalleRo.AppPlatform.Gui.Button buttonStartLeft;
        private ZalleRo.AppPlatform.Gui.Label labelUpgradeStateLeft;
        private ZalleRo.AppPlatform.Gui.Label textBoxCurrentVersionLeft;
        private ZalleRo.AppPlatform.Gui.Label labelWarningLeft;
        private ZalleRo.AppPlatform.Gui.RowControl rowControlWarnings;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlWarningInEar;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlWarningDisconnect;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControlWarningTakesTime;
        private ZalleRo.AppPlatform.Gui.Button buttonTriggerUpgrade;
        private ZalleRo.AppPlatform.Gui.Button buttonCancelUpgrade;
        private ZalleRo.AppPlatform.Gui.Panel panelSwitchedControlsContainer;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFirmwareUpgrade));
            this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
            this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.buttonCancelUpgrade = new ZalleRo.AppPlatform.Gui.Button();
            this.panelSwitchedControlsContainer = new ZalleRo.AppPlatform.Gui.Panel();
            this.tableControlUpdateCtrls = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlControls = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlRight = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelRight = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.textBoxCurrentVersionRight = new ZalleRo.AppPlatform.Gui.Label();
            this.labelUpgradeStateRight = new ZalleRo.AppPlatform.Gui.Label();
            this.labelCurrentVersionRight = new ZalleRo.AppPlatform.Gui.Label();
            this.comboBoxUpgradeRight = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.labelWarningRight = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonStartRight = new ZalleRo.AppPlatform.Gui.Button();
            this.columnControlLeft = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelLeft = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelCurrentVersionLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.labelUpgradeStateLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.textBoxCurrentVersionLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.labelWarningLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.comboBoxUpgradeLeft = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.buttonStartLeft = new ZalleRo.AppPlatform.Gui.Button();
            this.tableControlWarnings = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControlWarnings = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControlWarningInEar = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelNotInEar = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.pictureBoxNotInEar = new System.Windows.Forms.PictureBox();
            this.labelNotInEar = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControlWarningDisconnect = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelNotDisconnect = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.pictureBoxNotDisconnect = new System.Windows.Forms.PictureBox();
            this.labelNotDisconnect = new ZalleRo.AppPlatform.Gui.Label();
            this.columnControlWarningTakesTime = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.captionPanelTakesTime = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelTakesTime = new ZalleRo.AppPlatform.Gui.Label();
            this.pictureBoxTakesTime = new System.Windows.Forms.PictureBox();
            this.buttonTriggerUpgrade = new ZalleRo.AppPlatform.Gui.Button();
            this.progressBar = new ZalleRo.AppPlatform.Gui.ProgressBar();
            this.panelDialogButtons.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelSwitchedControlsContainer.SuspendLayout();
            this.tableControlUpdateCtrls.SuspendLayout();
            this.rowControlControls.SuspendLayout();
            this.columnControlRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelRight)).BeginInit();
            this.captionPanelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUpgradeRight)).BeginInit();
            this.columnControlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelLeft)).BeginInit();
            this.captionPanelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUpgradeLeft)).BeginInit();
            this.tableControlWarnings.SuspendLayout();
            this.rowControlWarnings.SuspendLayout();
            this.columnControlWarningInEar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelNotInEar)).BeginInit();
            this.captionPanelNotInEar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNotInEar)).BeginInit();
            this.columnControlWarningDisconnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelNotDisconnect)).BeginInit();
            this.captionPanelNotDisconnect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNotDisconnect)).BeginInit();
            this.columnControlWarningTakesTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelTakesTime)).BeginInit();
            this.captionPanelTakesTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTakesTime)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
            // 
            // buttonClose
            // 
            this.buttonClose.BorderSize = 3;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BorderSize = 2;
            this.groupBox1.Controls.Add(this.buttonCancelUpgrade);
            this.groupBox1.Controls.Add(this.panelSwitchedControlsContainer);
            this.groupBox1.Controls.Add(this.buttonTriggerUpgrade);
            this.groupBox1.Controls.Add(this.progressBar);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.groupBox1.TextColor = System.Drawing.Color.Red;
            // 
            // buttonCancelUpgrade
            // 
            resources.ApplyResources(this.buttonCancelUpgrade, "buttonCancelUpgrade");
            this.buttonCancelUpgrade.Name = "buttonCancelUpgrade";
            this.buttonCancelUpgrade.UseVisualStyleBackColor = true;
            this.buttonCancelUpgrade.Click += new System.EventHandler(this.buttonCancelUpgrade_Click);
            // 
            // panelSwitchedControlsContainer
            // 
            this.panelSwitchedControlsContainer.Controls.Add(this.tableControlUpdateCtrls);
            this.panelSwitchedControlsContainer.Controls.Add(this.tableControlWarnings);
            resources.ApplyResources(this.panelSwitchedControlsContainer, "panelSwitchedControlsContainer");
            this.panelSwitchedControlsContainer.Name = "panelSwitchedControlsContainer";
            this.panelSwitchedControlsContainer.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.None;
            // 
            // tableControlUpdateCtrls
            // 
            resources.ApplyResources(this.tableControlUpdateCtrls, "tableControlUpdateCtrls");
            this.tableControlUpdateCtrls.Controls.Add(this.rowControlControls);
            this.tableControlUpdateCtrls.Name = "tableControlUpdateCtrls";
            this.tableControlUpdateCtrls.Rows.Add(this.rowControlControls);
            // 
            // rowControlControls
            // 
            this.rowControlControls.Columns.Add(this.columnControlRight);
            this.rowControlControls.Columns.Add(this.columnControlLeft);
            this.rowControlControls.Controls.Add(this.columnControlRight);
            this.rowControlControls.Controls.Add(this.columnControlLeft);
            resources.ApplyResources(this.rowControlControls, "rowControlControls");
            this.rowControlControls.Name = "rowControlControls";
            // 
            // columnControlRight
            // 
            this.columnControlRight.Controls.Add(this.captionPanelRight);
            resources.ApplyResources(this.columnControlRight, "columnControlRight");
            this.columnControlRight.Name = "columnControlRight";
            // 
            // captionPanelRight
            // 
            this.captionPanelRight.ButtonImage = null;
            this.captionPanelRight.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelRight.Controls.Add(this.textBoxCurrentVersionRight);
            this.captionPanelRight.Controls.Add(this.labelUpgradeStateRight);
            this.captionPanelRight.Controls.Add(this.labelCurrentVersionRight);
            this.captionPanelRight.Controls.Add(this.comboBoxUpgradeRight);
            this.captionPanelRight.Controls.Add(this.labelWarningRight);
            this.captionPanelRight.Controls.Add(this.buttonStartRight);
            resources.ApplyResources(this.captionPanelRight, "captionPanelRight");
            this.captionPanelRight.Name = "captionPanelRight";
            this.captionPanelRight.TextHeight = 20;
            // 
            // textBoxCurrentVersionRight
            // 
            this.textBoxCurrentVersionRight.BorderSize = 2;
            this.textBoxCurrentVersionRight.Image = null;
            resources.ApplyResources(this.textBoxCurrentVersionRight, "textBoxCurrentVersionRight");
            this.textBoxCurrentVersionRight.Name = "textBoxCurrentVersionRight";
            // 
            // labelUpgradeStateRight
            // 
            this.labelUpgradeStateRight.BackColor = System.Drawing.Color.LightGray;
            this.labelUpgradeStateRight.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.Single;
            this.labelUpgradeStateRight.CausesValidation = false;
            this.labelUpgradeStateRight.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelUpgradeStateRight.Image = null;
            resources.ApplyResources(this.labelUpgradeStateRight, "labelUpgradeStateRight");
            this.labelUpgradeStateRight.Name = "labelUpgradeStateRight";
            // 
            // labelCurrentVersionRight
            // 
            this.labelCurrentVersionRight.BorderSize = 1;
            this.labelCurrentVersionRight.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.Single;
            this.labelCurrentVersionRight.CausesValidation = false;
            this.labelCurrentVersionRight.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelCurrentVersionRight.Image = null;
            resources.ApplyResources(this.labelCurrentVersionRight, "labelCurrentVersionRight");
            this.labelCurrentVersionRight.Name = "labelCurrentVersionRight";
            // 
            // comboBoxUpgradeRight
            // 
            this.comboBoxUpgradeRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUpgradeRight.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUpgradeRight, "comboBoxUpgradeRight");
            this.comboBoxUpgradeRight.Name = "comboBoxUpgradeRight";
            this.comboBoxUpgradeRight.SelectedIndexChanged += new System.EventHandler(this.comboBoxUpgradeRight_SelectedIndexChanged);
            // 
            // labelWarningRight
            // 
            this.labelWarningRight.BackColor = System.Drawing.Color.LightGray;
            this.labelWarningRight.CausesValidation = false;
            this.labelWarningRight.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelWarningRight.ForeColor = System.Drawing.Color.Firebrick;
            this.labelWarningRight.Image = null;
            resources.ApplyResources(this.labelWarningRight, "labelWarningRight");
            this.labelWarningRight.Name = "labelWarningRight";
            // 
            // buttonStartRight
            // 
            this.buttonStartRight.BorderSize = 3;
            resources.ApplyResources(this.buttonStartRight, "buttonStartRight");
            this.buttonStartRight.Name = "buttonStartRight";
            this.buttonStartRight.Click += new System.EventHandler(this.buttonStartRight_Click);
            // 
            // columnControlLeft
            // 
            this.columnControlLeft.Controls.Add(this.captionPanelLeft);
            resources.ApplyResources(this.columnControlLeft, "columnControlLeft");
            this.columnControlLeft.Name = "columnControlLeft";
            // 
            // captionPanelLeft
            // 
            this.captionPanelLeft.ButtonImage = null;
            this.captionPanelLeft.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelLeft.Controls.Add(this.labelCurrentVersionLeft);
            this.captionPanelLeft.Controls.Add(this.labelUpgradeStateLeft);
            this.captionPanelLeft.Controls.Add(this.textBoxCurrentVersionLeft);
            this.captionPanelLeft.Controls.Add(this.labelWarningLeft);
            this.captionPanelLeft.Controls.Add(this.comboBoxUpgradeLeft);
            this.captionPanelLeft.Controls.Add(this.buttonStartLeft);
            resources.ApplyResources(this.captionPanelLeft, "captionPanelLeft");
            this.captionPanelLeft.Name = "captionPanelLeft";
            this.captionPanelLeft.TextBackColor = System.Drawing.Color.Gray;
            this.captionPanelLeft.TextHeight = 20;
            // 
            // labelCurrentVersionLeft
            // 
            this.labelCurrentVersionLeft.BorderSize = 1;
            this.labelCurrentVersionLeft.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.Single;
            this.labelCurrentVersionLeft.CausesValidation = false;
            this.labelCurrentVersionLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelCurrentVersionLeft.Image = null;
            resources.ApplyResources(this.labelCurrentVersionLeft, "labelCurrentVersionLeft");
            this.labelCurrentVersionLeft.Name = "labelCurrentVersionLeft";
            // 
            // labelUpgradeStateLeft
            // 
            this.labelUpgradeStateLeft.BackColor = System.Drawing.Color.LightGray;
            this.labelUpgradeStateLeft.BorderStyle = ZalleRo.AppPlatform.Gui.LabelBorderStyle.Single;
            this.labelUpgradeStateLeft.CausesValidation = false;
            this.labelUpgradeStateLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelUpgradeStateLeft.Image = null;
            resources.ApplyResources(this.labelUpgradeStateLeft, "labelUpgradeStateLeft");
            this.labelUpgradeStateLeft.Name = "labelUpgradeStateLeft";
            // 
            // textBoxCurrentVersionLeft
            // 
            this.textBoxCurrentVersionLeft.BorderSize = 2;
            this.textBoxCurrentVersionLeft.Image = null;
            resources.ApplyResources(this.textBoxCurrentVersionLeft, "textBoxCurrentVersionLeft");
            this.textBoxCurrentVersionLeft.Name = "textBoxCurrentVersionLeft";
            // 
            // labelWarningLeft
            // 
            this.labelWarningLeft.BackColor = System.Drawing.Color.LightGray;
            this.labelWarningLeft.CausesValidation = false;
            this.labelWarningLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelWarningLeft.ForeColor = System.Drawing.Color.Firebrick;
            this.labelWarningLeft.Image = null;
            resources.ApplyResources(this.labelWarningLeft, "labelWarningLeft");
            this.labelWarningLeft.Name = "labelWarningLeft";
            // 
            // comboBoxUpgradeLeft
            // 
            this.comboBoxUpgradeLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUpgradeLeft.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUpgradeLeft, "comboBoxUpgradeLeft");
            this.comboBoxUpgradeLeft.Name = "comboBoxUpgradeLeft";
            this.comboBoxUpgradeLeft.SelectedIndexChanged += new System.EventHandler(this.comboBoxUpgradeLeft_SelectedIndexChanged);
            // 
            // buttonStartLeft
            // 
            this.buttonStartLeft.BorderSize = 3;
            resources.ApplyResources(this.buttonStartLeft, "buttonStartLeft");
            this.buttonStartLeft.Name = "buttonStartLeft";
            this.buttonStartLeft.Click += new System.EventHandler(this.buttonStartLeft_Click);
            // 
            // tableControlWarnings
            // 
            resources.ApplyResources(this.tableControlWarnings, "tableControlWarnings");
            this.tableControlWarnings.Controls.Add(this.rowControlWarnings);
            this.tableControlWarnings.Name = "tableControlWarnings";
            this.tableControlWarnings.Rows.Add(this.rowControlWarnings);
            // 
            // rowControlWarnings
            // 
            resources.ApplyResources(this.rowControlWarnings, "rowControlWarnings");
            this.rowControlWarnings.Columns.Add(this.columnControlWarningInEar);
            this.rowControlWarnings.Columns.Add(this.columnControlWarningDisconnect);
            this.rowControlWarnings.Columns.Add(this.columnControlWarningTakesTime);
            this.rowControlWarnings.Controls.Add(this.columnControlWarningInEar);
            this.rowControlWarnings.Controls.Add(this.columnControlWarningDisconnect);
            this.rowControlWarnings.Controls.Add(this.columnControlWarningTakesTime);
            this.rowControlWarnings.Name = "rowControlWarnings";
            // 
            // columnControlWarningInEar
            // 
            resources.ApplyResources(this.columnControlWarningInEar, "columnControlWarningInEar");
            this.columnControlWarningInEar.Controls.Add(this.captionPanelNotInEar);
            this.columnControlWarningInEar.Name = "columnControlWarningInEar";
            // 
            // captionPanelNotInEar
            // 
            this.captionPanelNotInEar.BackColor = System.Drawing.Color.Silver;
            this.captionPanelNotInEar.BorderColor = System.Drawing.Color.Gainsboro;
            this.captionPanelNotInEar.BorderSize = 3;
            this.captionPanelNotInEar.ButtonImage = null;
            this.captionPanelNotInEar.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelNotInEar.CausesValidation = false;
            this.captionPanelNotInEar.Controls.Add(this.pictureBoxNotInEar);
            this.captionPanelNotInEar.Controls.Add(this.labelNotInEar);
            resources.ApplyResources(this.captionPanelNotInEar, "captionPanelNotInEar");
            this.captionPanelNotInEar.EdgeSize = new System.Drawing.Size(10, 10);
            this.captionPanelNotInEar.Name = "captionPanelNotInEar";
            this.captionPanelNotInEar.Text = null;
            this.captionPanelNotInEar.TextBackColor = System.Drawing.Color.Silver;
            this.captionPanelNotInEar.TextHeight = 20;
            // 
            // pictureBoxNotInEar
            // 
            resources.ApplyResources(this.pictureBoxNotInEar, "pictureBoxNotInEar");
            this.pictureBoxNotInEar.Name = "pictureBoxNotInEar";
            this.pictureBoxNotInEar.TabStop = false;
            // 
            // labelNotInEar
            // 
            this.labelNotInEar.BackColor = System.Drawing.Color.DimGray;
            this.labelNotInEar.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Tiny;
            this.labelNotInEar.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelNotInEar.ForeColor = System.Drawing.Color.White;
            this.labelNotInEar.Image = null;
            resources.ApplyResources(this.labelNotInEar, "labelNotInEar");
            this.labelNotInEar.Name = "labelNotInEar";
            // 
            // columnControlWarningDisconnect
            // 
            resources.ApplyResources(this.columnControlWarningDisconnect, "columnControlWarningDisconnect");
            this.columnControlWarningDisconnect.Controls.Add(this.captionPanelNotDisconnect);
            this.columnControlWarningDisconnect.Name = "columnControlWarningDisconnect";
            // 
            // captionPanelNotDisconnect
            // 
            this.captionPanelNotDisconnect.BackColor = System.Drawing.Color.Silver;
            this.captionPanelNotDisconnect.BorderColor = System.Drawing.Color.Gainsboro;
            this.captionPanelNotDisconnect.BorderSize = 3;
            this.captionPanelNotDisconnect.ButtonImage = null;
            this.captionPanelNotDisconnect.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelNotDisconnect.CausesValidation = false;
            this.captionPanelNotDisconnect.Controls.Add(this.pictureBoxNotDisconnect);
            this.captionPanelNotDisconnect.Controls.Add(this.labelNotDisconnect);
            resources.ApplyResources(this.captionPanelNotDisconnect, "captionPanelNotDisconnect");
            this.captionPanelNotDisconnect.EdgeSize = new System.Drawing.Size(10, 10);
            this.captionPanelNotDisconnect.Name = "captionPanelNotDisconnect";
            this.captionPanelNotDisconnect.Text = null;
            this.captionPanelNotDisconnect.TextBackColor = System.Drawing.Color.Silver;
            this.captionPanelNotDisconnect.TextHeight = 20;
            // 
            // pictureBoxNotDisconnect
            // 
            resources.ApplyResources(this.pictureBoxNotDisconnect, "pictureBoxNotDisconnect");
            this.pictureBoxNotDisconnect.Name = "pictureBoxNotDisconnect";
            this.pictureBoxNotDisconnect.TabStop = false;
            // 
            // labelNotDisconnect
            // 
            this.labelNotDisconnect.BackColor = System.Drawing.Color.DimGray;
            this.labelNotDisconnect.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Tiny;
            this.labelNotDisconnect.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelNotDisconnect.ForeColor = System.Drawing.Color.White;
            this.labelNotDisconnect.Image = null;
            resources.ApplyResources(this.labelNotDisconnect, "labelNotDisconnect");
            this.labelNotDisconnect.Name = "labelNotDisconnect";
            // 
            // columnControlWarningTakesTime
            // 
            resources.ApplyResources(this.columnControlWarningTakesTime, "columnControlWarningTakesTime");
            this.columnControlWarningTakesTime.Controls.Add(this.captionPanelTakesTime);
            this.columnControlWarningTakesTime.Name = "columnControlWarningTakesTime";
            // 
            // captionPanelTakesTime
            // 
            this.captionPanelTakesTime.BackColor = System.Drawing.Color.Silver;
            this.captionPanelTakesTime.BorderColor = System.Drawing.Color.Gainsboro;
            this.captionPanelTakesTime.BorderSize = 3;
            this.captionPanelTakesTime.ButtonImage = null;
            this.captionPanelTakesTime.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelTakesTime.CausesValidation = false;
            this.captionPanelTakesTime.Controls.Add(this.labelTakesTime);
            this.captionPanelTakesTime.Controls.Add(this.pictureBoxTakesTime);
            resources.ApplyResources(this.captionPanelTakesTime, "captionPanelTakesTime");
            this.captionPanelTakesTime.EdgeSize = new System.Drawing.Size(10, 10);
            this.captionPanelTakesTime.Name = "captionPanelTakesTime";
            this.captionPanelTakesTime.Text = null;
            this.captionPanelTakesTime.TextBackColor = System.Drawing.Color.Silver;
            this.captionPanelTakesTime.TextHeight = 20;
            // 
            // labelTakesTime
            // 
            this.labelTakesTime.BackColor = System.Drawing.Color.DimGray;
            this.labelTakesTime.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Tiny;
            this.labelTakesTime.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelTakesTime.ForeColor = System.Drawing.Color.White;
            this.labelTakesTime.Image = null;
            resources.ApplyResources(this.labelTakesTime, "labelTakesTime");
            this.labelTakesTime.Name = "labelTakesTime";
            // 
            // pictureBoxTakesTime
            // 
            resources.ApplyResources(this.pictureBoxTakesTime, "pictureBoxTakesTime");
            this.pictureBoxTakesTime.Name = "pictureBoxTakesTime";
            this.pictureBoxTakesTime.TabStop = false;
            // 
            // buttonTriggerUpgrade
            // 
            resources.ApplyResources(this.buttonTriggerUpgrade, "buttonTriggerUpgrade");
            this.buttonTriggerUpgrade.Name = "buttonTriggerUpgrade";
            this.buttonTriggerUpgrade.UseVisualStyleBackColor = true;
            this.buttonTriggerUpgrade.Click += new System.EventHandler(this.buttonTriggerUpgrade_Click);
            // 
            // progressBar
            // 
            this.progressBar.ChannelColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Maximum = 99;
            this.progressBar.Name = "progressBar";
            // 
            // FormFirmwareUpgrade
            // 
            this.AcceptButton = this.buttonClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox1);
            this.Name = "FormFirmwareUpgrade";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panelSwitchedControlsContainer.ResumeLayout(false);
            this.tableControlUpdateCtrls.ResumeLayout(false);
            this.rowControlControls.ResumeLayout(false);
            this.columnControlRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelRight)).EndInit();
            this.captionPanelRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUpgradeRight)).EndInit();
            this.columnControlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelLeft)).EndInit();
            this.captionPanelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxUpgradeLeft)).EndInit();
            this.tableControlWarnings.ResumeLayout(false);
            this.rowControlWarnings.ResumeLayout(false);
            this.columnControlWarningInEar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelNotInEar)).EndInit();
            this.captionPanelNotInEar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNotInEar)).EndInit();
            this.columnControlWarningDisconnect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelNotDisconnect)).EndInit();
            this.captionPanelNotDisconnect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNotDisconnect)).EndInit();
            this.columnControlWarningTakesTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelTakesTime)).EndInit();
            this.captionPanelTakesTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTakesTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
