namespace ZalleRo.FittingApp.Fentanix
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class FormAccessoriesUpgrade
    {
        private IContainer components;
        private ZalleRo.AppPlatform.Gui.Label labelInformation;
        private ZalleRo.AppPlatform.Gui.Button buttonClose;
        private ZalleRo.AppPlatform.Gui.TreeList treeListDetectedAccessories;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnVersion1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnUniqueID;
        private Timer timerLoad;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelDetectedAccessories;
        private ZalleRo.AppPlatform.Gui.Button buttonStartUpgrade;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnVersion2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnState;
        private ZalleRo.AppPlatform.Gui.ProgressBar progressBar;
        private ZalleRo.AppPlatform.Gui.Label labelProgress;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnAction;
        private IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
        private ZalleRo.AppPlatform.Gui.Button buttonSettingsDialog;
        private ZalleRo.AppPlatform.Gui.Button buttonDetect;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnReason;
        private ToolTip toolTipUpgradeReason;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessoriesUpgrade));
            this.labelInformation = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
            this.treeListDetectedAccessories = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumnType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnUniqueID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnVersion1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnVersion2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnState = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnReason = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnAction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.timerLoad = new System.Windows.Forms.Timer(this.components);
            this.captionPanelDetectedAccessories = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.buttonDetect = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonSettingsDialog = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonStartUpgrade = new ZalleRo.AppPlatform.Gui.Button();
            this.progressBar = new ZalleRo.AppPlatform.Gui.ProgressBar();
            this.labelProgress = new ZalleRo.AppPlatform.Gui.Label();
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.toolTipUpgradeReason = new System.Windows.Forms.ToolTip(this.components);
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListDetectedAccessories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelDetectedAccessories)).BeginInit();
            this.captionPanelDetectedAccessories.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonClose);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
            // 
            // labelInformation
            // 
            resources.ApplyResources(this.labelInformation, "labelInformation");
            this.labelInformation.CausesValidation = false;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelInformation, null);
            this.labelInformation.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelInformation.Name = "labelInformation";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BorderSize = 3;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonClose, null);
            this.buttonClose.Name = "buttonClose";
            // 
            // treeListDetectedAccessories
            // 
            resources.ApplyResources(this.treeListDetectedAccessories, "treeListDetectedAccessories");
            this.treeListDetectedAccessories.Appearance.Empty.BackColor = System.Drawing.Color.WhiteSmoke;
            this.treeListDetectedAccessories.Appearance.Empty.Options.UseBackColor = true;
            this.treeListDetectedAccessories.Appearance.EvenRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.treeListDetectedAccessories.Appearance.EvenRow.Options.UseBackColor = true;
            this.treeListDetectedAccessories.Appearance.FocusedRow.BackColor = System.Drawing.Color.SteelBlue;
            this.treeListDetectedAccessories.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListDetectedAccessories.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightGray;
            this.treeListDetectedAccessories.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListDetectedAccessories.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.treeListDetectedAccessories.Appearance.OddRow.Options.UseBackColor = true;
            this.treeListDetectedAccessories.Appearance.Row.BackColor = System.Drawing.Color.WhiteSmoke;
            this.treeListDetectedAccessories.Appearance.Row.Options.UseBackColor = true;
            this.treeListDetectedAccessories.Appearance.SelectedRow.BackColor = System.Drawing.Color.SteelBlue;
            this.treeListDetectedAccessories.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListDetectedAccessories.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnType,
            this.treeListColumnUniqueID,
            this.treeListColumnVersion1,
            this.treeListColumnVersion2,
            this.treeListColumnState,
            this.treeListColumnReason,
            this.treeListColumnAction});
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.treeListDetectedAccessories, null);
            this.treeListDetectedAccessories.HoverNode = null;
            this.treeListDetectedAccessories.IndicatorWidth = 4;
            this.treeListDetectedAccessories.Name = "treeListDetectedAccessories";
            this.treeListDetectedAccessories.OptionsBehavior.AllowExpandOnDblClick = false;
            this.treeListDetectedAccessories.OptionsBehavior.Editable = false;
            this.treeListDetectedAccessories.OptionsBehavior.ShowToolTips = false;
            this.treeListDetectedAccessories.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListDetectedAccessories.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListDetectedAccessories.OptionsView.EnableAppearanceOddRow = true;
            this.treeListDetectedAccessories.OptionsView.ShowButtons = false;
            this.treeListDetectedAccessories.OptionsView.ShowIndicator = false;
            this.treeListDetectedAccessories.OptionsView.ShowRoot = false;
            this.treeListDetectedAccessories.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeListDetectedAccessories_CustomNodeCellEdit);
            this.treeListDetectedAccessories.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListDetectedAccessories_FocusedNodeChanged);
            this.treeListDetectedAccessories.DoubleClick += new System.EventHandler(this.treeListDetectedAccessories_DoubleClick);
            this.treeListDetectedAccessories.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeListDetectedAccessories_CellValueChanged);
            this.treeListDetectedAccessories.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.treeListDetectedAccessories_CustomDrawColumnHeader);
            this.treeListDetectedAccessories.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeListDetectedAccessories_MouseMove);
            this.treeListDetectedAccessories.GetCustomCellFontStyle += new ZalleRo.AppPlatform.Gui.GetCustomCellFontStyleHandler(this.treeListDetectedAccessories_GetCustomCellFontStyle);
            // 
            // treeListColumnType
            // 
            resources.ApplyResources(this.treeListColumnType, "treeListColumnType");
            this.treeListColumnType.FieldName = "Type";
            this.treeListColumnType.Name = "treeListColumnType";
            this.treeListColumnType.OptionsColumn.AllowEdit = false;
            this.treeListColumnType.OptionsColumn.AllowFocus = false;
            this.treeListColumnType.OptionsColumn.AllowMove = false;
            this.treeListColumnType.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumnUniqueID
            // 
            resources.ApplyResources(this.treeListColumnUniqueID, "treeListColumnUniqueID");
            this.treeListColumnUniqueID.FieldName = "UniqueID";
            this.treeListColumnUniqueID.Name = "treeListColumnUniqueID";
            this.treeListColumnUniqueID.OptionsColumn.AllowEdit = false;
            this.treeListColumnUniqueID.OptionsColumn.AllowFocus = false;
            this.treeListColumnUniqueID.OptionsColumn.AllowMove = false;
            this.treeListColumnUniqueID.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumnVersion1
            // 
            resources.ApplyResources(this.treeListColumnVersion1, "treeListColumnVersion1");
            this.treeListColumnVersion1.FieldName = "Version1";
            this.treeListColumnVersion1.Name = "treeListColumnVersion1";
            this.treeListColumnVersion1.OptionsColumn.AllowEdit = false;
            this.treeListColumnVersion1.OptionsColumn.AllowFocus = false;
            this.treeListColumnVersion1.OptionsColumn.AllowMove = false;
            this.treeListColumnVersion1.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumnVersion2
            // 
            resources.ApplyResources(this.treeListColumnVersion2, "treeListColumnVersion2");
            this.treeListColumnVersion2.FieldName = "Version2";
            this.treeListColumnVersion2.Name = "treeListColumnVersion2";
            this.treeListColumnVersion2.OptionsColumn.AllowEdit = false;
            this.treeListColumnVersion2.OptionsColumn.AllowFocus = false;
            this.treeListColumnVersion2.OptionsColumn.AllowMove = false;
            this.treeListColumnVersion2.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumnState
            // 
            resources.ApplyResources(this.treeListColumnState, "treeListColumnState");
            this.treeListColumnState.FieldName = "State";
            this.treeListColumnState.Name = "treeListColumnState";
            this.treeListColumnState.OptionsColumn.AllowEdit = false;
            this.treeListColumnState.OptionsColumn.AllowFocus = false;
            this.treeListColumnState.OptionsColumn.AllowMove = false;
            this.treeListColumnState.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumnReason
            // 
            resources.ApplyResources(this.treeListColumnReason, "treeListColumnReason");
            this.treeListColumnReason.FieldName = "Reason";
            this.treeListColumnReason.Name = "treeListColumnReason";
            this.treeListColumnReason.OptionsColumn.AllowEdit = false;
            this.treeListColumnReason.OptionsColumn.AllowFocus = false;
            this.treeListColumnReason.OptionsColumn.AllowMove = false;
            this.treeListColumnReason.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumnAction
            // 
            resources.ApplyResources(this.treeListColumnAction, "treeListColumnAction");
            this.treeListColumnAction.FieldName = "Action";
            this.treeListColumnAction.Name = "treeListColumnAction";
            this.treeListColumnAction.OptionsColumn.AllowEdit = false;
            this.treeListColumnAction.OptionsColumn.AllowMove = false;
            this.treeListColumnAction.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // timerLoad
            // 
            this.timerLoad.Tick += new System.EventHandler(this.timerLoad_Tick);
            // 
            // captionPanelDetectedAccessories
            // 
            resources.ApplyResources(this.captionPanelDetectedAccessories, "captionPanelDetectedAccessories");
            this.captionPanelDetectedAccessories.ButtonImage = null;
            this.captionPanelDetectedAccessories.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelDetectedAccessories.Controls.Add(this.buttonDetect);
            this.captionPanelDetectedAccessories.Controls.Add(this.buttonSettingsDialog);
            this.captionPanelDetectedAccessories.Controls.Add(this.buttonStartUpgrade);
            this.captionPanelDetectedAccessories.Controls.Add(this.progressBar);
            this.captionPanelDetectedAccessories.Controls.Add(this.treeListDetectedAccessories);
            this.captionPanelDetectedAccessories.Controls.Add(this.labelProgress);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelDetectedAccessories, null);
            this.captionPanelDetectedAccessories.Name = "captionPanelDetectedAccessories";
            this.captionPanelDetectedAccessories.TextHeight = 20;
            // 
            // buttonDetect
            // 
            resources.ApplyResources(this.buttonDetect, "buttonDetect");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonDetect, null);
            this.buttonDetect.Name = "buttonDetect";
            this.buttonDetect.UseVisualStyleBackColor = false;
            this.buttonDetect.Click += new System.EventHandler(this.buttonDetect_Click);
            // 
            // buttonSettingsDialog
            // 
            resources.ApplyResources(this.buttonSettingsDialog, "buttonSettingsDialog");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonSettingsDialog, null);
            this.buttonSettingsDialog.Name = "buttonSettingsDialog";
            this.buttonSettingsDialog.UseVisualStyleBackColor = false;
            this.buttonSettingsDialog.Click += new System.EventHandler(this.buttonSettingsDialog_Click);
            // 
            // buttonStartUpgrade
            // 
            resources.ApplyResources(this.buttonStartUpgrade, "buttonStartUpgrade");
            this.buttonStartUpgrade.BorderSize = 3;
            this.buttonStartUpgrade.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonStartUpgrade, null);
            this.buttonStartUpgrade.Name = "buttonStartUpgrade";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BarColor = System.Drawing.Color.Blue;
            this.progressBar.ChannelColor = System.Drawing.Color.Gainsboro;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.progressBar, null);
            this.progressBar.Name = "progressBar";
            this.progressBar.Step = 2;
            // 
            // labelProgress
            // 
            resources.ApplyResources(this.labelProgress, "labelProgress");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelProgress, null);
            this.labelProgress.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelProgress.ForeColor = System.Drawing.Color.MediumBlue;
            this.labelProgress.Image = null;
            this.labelProgress.Name = "labelProgress";
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Accessories firmware upgrade";
            // 
            // FormAccessoriesUpgrade
            // 
            this.AcceptButton = this.buttonStartUpgrade;
            this.CancelButton = this.buttonClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.captionPanelDetectedAccessories);
            this.Controls.Add(this.labelInformation);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormAccessoriesUpgrade";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAccessoriesUpgrade_FormClosing);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.labelInformation, 0);
            this.Controls.SetChildIndex(this.captionPanelDetectedAccessories, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListDetectedAccessories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelDetectedAccessories)).EndInit();
            this.captionPanelDetectedAccessories.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
