using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.FittingApp.Fentanix.Properties;

namespace ZalleRo.FittingApp.Fentanix
{
    public partial class FormSystemSetup : FormDialogBase
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSystemSetup));
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxSoundSamplesLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxHelpLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxApplicationLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.checkBoxHiPro = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxNoahLink = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxOnlineActivation = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxHISelectionGainMPO = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.checkBoxUseLargeFonts = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxEnableDetailledFittingLevel = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxShowAbsoluteFittingValues = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxEnableProtectedFitting = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.featureSelectorSystemSetup = new ZalleRo.AppPlatform.Gui.FeatureSelector();
            this.featurePageCommunication = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.groupBoxCommunicationLink = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.buttonICubeUpgrade = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonBluetooth = new ZalleRo.AppPlatform.Gui.ToolBarButton();
            this.checkBoxWFD = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.groupBoxAppActivation = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.radioButtonDeactivateAlways = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.radioButtonDeactivateInNoah = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.radioButtonActiveAlways = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.featurePageLanguages = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.labelJapaneseInfo = new System.Windows.Forms.Label();
            this.checkBoxUseNoahLanguage = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.comboBoxVoiceMsgLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.comboBoxRemoteControlLanguage = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.featurePageHISelection = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.checkBoxShowPfgHIs = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.featurePageCalculations = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.labelDefaultAudiogramMeasuredWith = new ZalleRo.AppPlatform.Gui.Label();
            this.comboBoxDefaultFittingFormula = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.labelDefaultFittingFormula = new ZalleRo.AppPlatform.Gui.Label();
            this.comboBoxAudiogramMeasuredWith = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.groupBoxABRCorrectionValues = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelABR_1000 = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonABRReset = new ZalleRo.AppPlatform.Gui.Button();
            this.labelABRHz = new ZalleRo.AppPlatform.Gui.Label();
            this.labelABR_6000 = new ZalleRo.AppPlatform.Gui.Label();
            this.textBoxABR_6000 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelABR_4000 = new ZalleRo.AppPlatform.Gui.Label();
            this.labelABRDB = new ZalleRo.AppPlatform.Gui.Label();
            this.textBoxABR_4000 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelABR_3000 = new ZalleRo.AppPlatform.Gui.Label();
            this.labelABRCorrectionValues = new ZalleRo.AppPlatform.Gui.Label();
            this.textBoxABR_3000 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelABR_2000 = new ZalleRo.AppPlatform.Gui.Label();
            this.labelABR_1500 = new ZalleRo.AppPlatform.Gui.Label();
            this.textBoxABR_2000 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.textBoxABR_250 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.textBoxABR_500 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.textBoxABR_1500 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelABR_500 = new ZalleRo.AppPlatform.Gui.Label();
            this.labelABR_250 = new ZalleRo.AppPlatform.Gui.Label();
            this.textBoxABR_750 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.textBoxABR_1000 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelABR_750 = new ZalleRo.AppPlatform.Gui.Label();
            this.featurePageInSituAudiometry = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.cb6000Hz = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.cb3000Hz = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.cb1500Hz = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.cb750Hz = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.cb250Hz = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.cbStepSize = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.cbSignalUCL = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.cbSignalHTL = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.cbUpArrowKey = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.checkAutomaticMode = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.featurePageFittingPreferences = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.checkBoxEnableMuteAsDefault = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.panelPassword = new ZalleRo.AppPlatform.Gui.Panel();
            this.textBoxPassword = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.checkBoxEnableSmartTips = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.labelDisplayPreference = new System.Windows.Forms.Label();
            this.comboBoxDisplayPreference = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.checkBoxProposeFittingMode = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxEnableDLSimulationMode = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.featurePageFittingLogging = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.checkBoxLogAllFittingActions = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.groupBoxFittingLogging = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.groupBoxAssessmentSet = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelActiveSet = new ZalleRo.AppPlatform.Gui.Label();
            this.labelActiveAssessment = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonImportAssessment = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonSenderInformation = new ZalleRo.AppPlatform.Gui.Button();
            this.checkBoxContinueUploads = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxLogFittingStatus = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxLogFittingActions = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxEnableFittingAssessment = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.labelLegalRegulations = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxMaxLogSize = new ZalleRo.AppPlatform.Gui.TextBox();
            this.featurePageWindowDisplay = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.checkBoxFadeScreens = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.buttonDeleteMessageFlags = new ZalleRo.AppPlatform.Gui.Button();
            this.featurePageSoundDevice = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.labelMinAuricalVolume = new System.Windows.Forms.Label();
            this.labelMaxAuricalVolume = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxExternalDevice = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.labelOutputLeft = new System.Windows.Forms.Label();
            this.comboBoxOutputLeft = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.comboBoxOutputRight = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.labelOutputRight = new System.Windows.Forms.Label();
            this.trackBarAuricalVolume = new System.Windows.Forms.TrackBar();
            this.labelAuricalVolume = new System.Windows.Forms.Label();
            this.checkBoxOptimizePcSound = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.featurePageMailService = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.groupBoxSMTP = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.tbServerName = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblAuthUser = new System.Windows.Forms.Label();
            this.tbAuthUserName = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbPassWord1 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbPortNumber = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbPassWord2 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblPassWord1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.radioButtonSMTP = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.tbFrom = new ZalleRo.AppPlatform.Gui.TextBox();
            this.radioButtonOutlook = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.featureCustomiseReports = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.reportingCustomiseLogo1 = new ReportingCustomiseLogo();
            this.featurePageAudiogram = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.groupBoxAudiogram = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.lblLeft1 = new ZalleRo.AppPlatform.Gui.Label();
            this.lblLeft2 = new ZalleRo.AppPlatform.Gui.Label();
            this.lblRedRightSymbol = new ZalleRo.AppPlatform.Gui.Label();
            this.lblBlueLeftSymbol = new ZalleRo.AppPlatform.Gui.Label();
            this.lblRight1 = new ZalleRo.AppPlatform.Gui.Label();
            this.rdoLeftBCLeft = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.rdoLeftBCRight = new ZalleRo.AppPlatform.Gui.RadioButton();
            this.lblRedLeftSymbol = new ZalleRo.AppPlatform.Gui.Label();
            this.lblBlueRightSymbol = new ZalleRo.AppPlatform.Gui.Label();
            this.lblRight2 = new ZalleRo.AppPlatform.Gui.Label();
            this.featurePageSoundSamples = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.labelChangeSoundSamples = new ZalleRo.AppPlatform.Gui.Label();
            this.labelActiveCollection = new System.Windows.Forms.Label();
            this.comboBoxActiveCollection = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.featurePageSupportSettings = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.checkBoxEnableVerboseHidTraceLevel = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.featurePageContactData = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.groupBoxContactData = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.tbAddress2 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.tbName = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbPhone = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbAddress1 = new ZalleRo.AppPlatform.Gui.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.featurePageTransferSettings = new ZalleRo.AppPlatform.Gui.FeaturePage();
            this.grbSettingsSourceOption = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.chkEnableLoadFromFile = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSoundSamplesLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxHelpLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxApplicationLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxHISelectionGainMPO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.featureSelectorSystemSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageCommunication)).BeginInit();
            this.featurePageCommunication.SuspendLayout();
            this.groupBoxCommunicationLink.SuspendLayout();
            this.groupBoxAppActivation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageLanguages)).BeginInit();
            this.featurePageLanguages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxRemoteControlLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageHISelection)).BeginInit();
            this.featurePageHISelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageCalculations)).BeginInit();
            this.featurePageCalculations.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDefaultFittingFormula)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAudiogramMeasuredWith)).BeginInit();
            this.groupBoxABRCorrectionValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageInSituAudiometry)).BeginInit();
            this.featurePageInSituAudiometry.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbStepSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSignalUCL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSignalHTL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUpArrowKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageFittingPreferences)).BeginInit();
            this.featurePageFittingPreferences.SuspendLayout();
            this.panelPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDisplayPreference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageFittingLogging)).BeginInit();
            this.featurePageFittingLogging.SuspendLayout();
            this.groupBoxFittingLogging.SuspendLayout();
            this.groupBoxAssessmentSet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageWindowDisplay)).BeginInit();
            this.featurePageWindowDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageSoundDevice)).BeginInit();
            this.featurePageSoundDevice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxExternalDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOutputLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOutputRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAuricalVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageMailService)).BeginInit();
            this.featurePageMailService.SuspendLayout();
            this.groupBoxSMTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featureCustomiseReports)).BeginInit();
            this.featureCustomiseReports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageAudiogram)).BeginInit();
            this.featurePageAudiogram.SuspendLayout();
            this.groupBoxAudiogram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageSoundSamples)).BeginInit();
            this.featurePageSoundSamples.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxActiveCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageSupportSettings)).BeginInit();
            this.featurePageSupportSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageContactData)).BeginInit();
            this.featurePageContactData.SuspendLayout();
            this.groupBoxContactData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageTransferSettings)).BeginInit();
            this.featurePageTransferSettings.SuspendLayout();
            this.grbSettingsSourceOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxSoundSamplesLanguage
            // 
            this.comboBoxSoundSamplesLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSoundSamplesLanguage, "comboBoxSoundSamplesLanguage");
            this.comboBoxSoundSamplesLanguage.Name = "comboBoxSoundSamplesLanguage";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxHelpLanguage
            // 
            this.comboBoxHelpLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxHelpLanguage, "comboBoxHelpLanguage");
            this.comboBoxHelpLanguage.Name = "comboBoxHelpLanguage";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // comboBoxApplicationLanguage
            // 
            this.comboBoxApplicationLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxApplicationLanguage, "comboBoxApplicationLanguage");
            this.comboBoxApplicationLanguage.Name = "comboBoxApplicationLanguage";
            // 
            // checkBoxHiPro
            // 
            resources.ApplyResources(this.checkBoxHiPro, "checkBoxHiPro");
            this.checkBoxHiPro.Name = "checkBoxHiPro";
            // 
            // checkBoxNoahLink
            // 
            resources.ApplyResources(this.checkBoxNoahLink, "checkBoxNoahLink");
            this.checkBoxNoahLink.Name = "checkBoxNoahLink";
            // 
            // checkBoxOnlineActivation
            // 
            resources.ApplyResources(this.checkBoxOnlineActivation, "checkBoxOnlineActivation");
            this.checkBoxOnlineActivation.Name = "checkBoxOnlineActivation";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // comboBoxHISelectionGainMPO
            // 
            this.comboBoxHISelectionGainMPO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxHISelectionGainMPO, "comboBoxHISelectionGainMPO");
            this.comboBoxHISelectionGainMPO.Name = "comboBoxHISelectionGainMPO";
            // 
            // checkBoxUseLargeFonts
            // 
            resources.ApplyResources(this.checkBoxUseLargeFonts, "checkBoxUseLargeFonts");
            this.checkBoxUseLargeFonts.Name = "checkBoxUseLargeFonts";
            // 
            // checkBoxEnableDetailledFittingLevel
            // 
            resources.ApplyResources(this.checkBoxEnableDetailledFittingLevel, "checkBoxEnableDetailledFittingLevel");
            this.checkBoxEnableDetailledFittingLevel.Name = "checkBoxEnableDetailledFittingLevel";
            // 
            // checkBoxShowAbsoluteFittingValues
            // 
            resources.ApplyResources(this.checkBoxShowAbsoluteFittingValues, "checkBoxShowAbsoluteFittingValues");
            this.checkBoxShowAbsoluteFittingValues.Name = "checkBoxShowAbsoluteFittingValues";
            // 
            // checkBoxEnableProtectedFitting
            // 
            resources.ApplyResources(this.checkBoxEnableProtectedFitting, "checkBoxEnableProtectedFitting");
            this.checkBoxEnableProtectedFitting.Name = "checkBoxEnableProtectedFitting";
            this.checkBoxEnableProtectedFitting.CheckedChanged += new System.EventHandler(this.checkBoxEnableProtectedFitting_CheckedChanged);
            // 
            // featureSelectorSystemSetup
            // 
            resources.ApplyResources(this.featureSelectorSystemSetup, "featureSelectorSystemSetup");
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageCommunication);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageLanguages);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageHISelection);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageCalculations);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageInSituAudiometry);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageFittingPreferences);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageFittingLogging);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageWindowDisplay);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageSoundDevice);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageMailService);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featureCustomiseReports);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageAudiogram);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageSoundSamples);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageSupportSettings);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageContactData);
            this.featureSelectorSystemSetup.FeaturePages.Add(this.featurePageTransferSettings);
            this.featureSelectorSystemSetup.Name = "featureSelectorSystemSetup";
            // 
            // featurePageCommunication
            // 
            this.featurePageCommunication.ButtonImage = null;
            this.featurePageCommunication.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageCommunication.Controls.Add(this.groupBoxCommunicationLink);
            this.featurePageCommunication.Controls.Add(this.groupBoxAppActivation);
            this.featurePageCommunication.Controls.Add(this.checkBoxOnlineActivation);
            resources.ApplyResources(this.featurePageCommunication, "featurePageCommunication");
            // 
            // featurePageCommunication.FeatureSelectorLabel
            // 
            this.featurePageCommunication.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageCommunication.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageCommunication.FeatureSelectorLabel.ImeMode")));
            this.featurePageCommunication.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageCommunication.FeatureSelectorLabel.Location")));
            this.featurePageCommunication.FeatureSelectorLabel.Name = "";
            this.featurePageCommunication.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageCommunication.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageCommunication.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageCommunication.FeatureSelectorLabel.Size")));
            this.featurePageCommunication.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageCommunication.FeatureSelectorLabel.TabIndex")));
            this.featurePageCommunication.Name = "featurePageCommunication";
            this.featurePageCommunication.TextHeight = 20;
            // 
            // groupBoxCommunicationLink
            // 
            this.groupBoxCommunicationLink.BorderSize = 1;
            this.groupBoxCommunicationLink.Controls.Add(this.buttonICubeUpgrade);
            this.groupBoxCommunicationLink.Controls.Add(this.buttonBluetooth);
            this.groupBoxCommunicationLink.Controls.Add(this.checkBoxWFD);
            this.groupBoxCommunicationLink.Controls.Add(this.checkBoxHiPro);
            this.groupBoxCommunicationLink.Controls.Add(this.checkBoxNoahLink);
            resources.ApplyResources(this.groupBoxCommunicationLink, "groupBoxCommunicationLink");
            this.groupBoxCommunicationLink.Name = "groupBoxCommunicationLink";
            this.groupBoxCommunicationLink.TabStop = false;
            // 
            // buttonICubeUpgrade
            // 
            this.buttonICubeUpgrade.Border3DColor = System.Drawing.Color.White;
            this.buttonICubeUpgrade.BorderSize = 3;
            resources.ApplyResources(this.buttonICubeUpgrade, "buttonICubeUpgrade");
            this.buttonICubeUpgrade.Name = "buttonICubeUpgrade";
            this.buttonICubeUpgrade.Click += new System.EventHandler(this.buttonICubeUpgrade_Click);
            // 
            // buttonBluetooth
            // 
            this.buttonBluetooth.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.buttonBluetooth, "buttonBluetooth");
            this.buttonBluetooth.Name = "buttonBluetooth";
            this.buttonBluetooth.TabStop = false;
            this.buttonBluetooth.Click += new System.EventHandler(this.buttonPairing_Click);
            // 
            // checkBoxWFD
            // 
            resources.ApplyResources(this.checkBoxWFD, "checkBoxWFD");
            this.checkBoxWFD.Name = "checkBoxWFD";
            // 
            // groupBoxAppActivation
            // 
            this.groupBoxAppActivation.BorderSize = 1;
            this.groupBoxAppActivation.Controls.Add(this.radioButtonDeactivateAlways);
            this.groupBoxAppActivation.Controls.Add(this.radioButtonDeactivateInNoah);
            this.groupBoxAppActivation.Controls.Add(this.radioButtonActiveAlways);
            resources.ApplyResources(this.groupBoxAppActivation, "groupBoxAppActivation");
            this.groupBoxAppActivation.Name = "groupBoxAppActivation";
            this.groupBoxAppActivation.TabStop = false;
            // 
            // radioButtonDeactivateAlways
            // 
            resources.ApplyResources(this.radioButtonDeactivateAlways, "radioButtonDeactivateAlways");
            this.radioButtonDeactivateAlways.Name = "radioButtonDeactivateAlways";
            // 
            // radioButtonDeactivateInNoah
            // 
            resources.ApplyResources(this.radioButtonDeactivateInNoah, "radioButtonDeactivateInNoah");
            this.radioButtonDeactivateInNoah.Name = "radioButtonDeactivateInNoah";
            // 
            // radioButtonActiveAlways
            // 
            resources.ApplyResources(this.radioButtonActiveAlways, "radioButtonActiveAlways");
            this.radioButtonActiveAlways.Name = "radioButtonActiveAlways";
            // 
            // featurePageLanguages
            // 
            this.featurePageLanguages.ButtonImage = null;
            this.featurePageLanguages.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageLanguages.Controls.Add(this.labelJapaneseInfo);
            this.featurePageLanguages.Controls.Add(this.checkBoxUseNoahLanguage);
            this.featurePageLanguages.Controls.Add(this.label2);
            this.featurePageLanguages.Controls.Add(this.comboBoxSoundSamplesLanguage);
            this.featurePageLanguages.Controls.Add(this.label1);
            this.featurePageLanguages.Controls.Add(this.comboBoxHelpLanguage);
            this.featurePageLanguages.Controls.Add(this.label10);
            this.featurePageLanguages.Controls.Add(this.comboBoxApplicationLanguage);
            this.featurePageLanguages.Controls.Add(this.comboBoxVoiceMsgLanguage);
            this.featurePageLanguages.Controls.Add(this.comboBoxRemoteControlLanguage);
            this.featurePageLanguages.Controls.Add(this.label3);
            this.featurePageLanguages.Controls.Add(this.label9);
            resources.ApplyResources(this.featurePageLanguages, "featurePageLanguages");
            // 
            // featurePageLanguages.FeatureSelectorLabel
            // 
            this.featurePageLanguages.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageLanguages.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageLanguages.FeatureSelectorLabel.ImeMode")));
            this.featurePageLanguages.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageLanguages.FeatureSelectorLabel.Location")));
            this.featurePageLanguages.FeatureSelectorLabel.Name = "";
            this.featurePageLanguages.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageLanguages.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageLanguages.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageLanguages.FeatureSelectorLabel.Size")));
            this.featurePageLanguages.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageLanguages.FeatureSelectorLabel.TabIndex")));
            this.featurePageLanguages.Name = "featurePageLanguages";
            this.featurePageLanguages.TextHeight = 20;
            // 
            // labelJapaneseInfo
            // 
            resources.ApplyResources(this.labelJapaneseInfo, "labelJapaneseInfo");
            this.labelJapaneseInfo.Name = "labelJapaneseInfo";
            // 
            // checkBoxUseNoahLanguage
            // 
            resources.ApplyResources(this.checkBoxUseNoahLanguage, "checkBoxUseNoahLanguage");
            this.checkBoxUseNoahLanguage.Name = "checkBoxUseNoahLanguage";
            // 
            // comboBoxVoiceMsgLanguage
            // 
            this.comboBoxVoiceMsgLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxVoiceMsgLanguage, "comboBoxVoiceMsgLanguage");
            this.comboBoxVoiceMsgLanguage.Name = "comboBoxVoiceMsgLanguage";
            // 
            // comboBoxRemoteControlLanguage
            // 
            this.comboBoxRemoteControlLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxRemoteControlLanguage, "comboBoxRemoteControlLanguage");
            this.comboBoxRemoteControlLanguage.Name = "comboBoxRemoteControlLanguage";
            this.comboBoxRemoteControlLanguage.SelectedValueChanged += new System.EventHandler(this.comboBoxRemoteControlLanguage_SelectedValueChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // featurePageHISelection
            // 
            this.featurePageHISelection.ButtonImage = null;
            this.featurePageHISelection.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageHISelection.Controls.Add(this.checkBoxShowPfgHIs);
            this.featurePageHISelection.Controls.Add(this.label4);
            this.featurePageHISelection.Controls.Add(this.comboBoxHISelectionGainMPO);
            resources.ApplyResources(this.featurePageHISelection, "featurePageHISelection");
            // 
            // featurePageHISelection.FeatureSelectorLabel
            // 
            this.featurePageHISelection.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageHISelection.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageHISelection.FeatureSelectorLabel.ImeMode")));
            this.featurePageHISelection.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageHISelection.FeatureSelectorLabel.Location")));
            this.featurePageHISelection.FeatureSelectorLabel.Name = "";
            this.featurePageHISelection.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageHISelection.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageHISelection.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageHISelection.FeatureSelectorLabel.Size")));
            this.featurePageHISelection.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageHISelection.FeatureSelectorLabel.TabIndex")));
            this.featurePageHISelection.Name = "featurePageHISelection";
            this.featurePageHISelection.TextHeight = 20;
            // 
            // checkBoxShowPfgHIs
            // 
            resources.ApplyResources(this.checkBoxShowPfgHIs, "checkBoxShowPfgHIs");
            this.checkBoxShowPfgHIs.Name = "checkBoxShowPfgHIs";
            // 
            // featurePageCalculations
            // 
            this.featurePageCalculations.ButtonImage = null;
            this.featurePageCalculations.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageCalculations.Controls.Add(this.labelDefaultAudiogramMeasuredWith);
            this.featurePageCalculations.Controls.Add(this.comboBoxDefaultFittingFormula);
            this.featurePageCalculations.Controls.Add(this.labelDefaultFittingFormula);
            this.featurePageCalculations.Controls.Add(this.comboBoxAudiogramMeasuredWith);
            this.featurePageCalculations.Controls.Add(this.groupBoxABRCorrectionValues);
            resources.ApplyResources(this.featurePageCalculations, "featurePageCalculations");
            // 
            // featurePageCalculations.FeatureSelectorLabel
            // 
            this.featurePageCalculations.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageCalculations.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageCalculations.FeatureSelectorLabel.ImeMode")));
            this.featurePageCalculations.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageCalculations.FeatureSelectorLabel.Location")));
            this.featurePageCalculations.FeatureSelectorLabel.Name = "";
            this.featurePageCalculations.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageCalculations.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageCalculations.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageCalculations.FeatureSelectorLabel.Size")));
            this.featurePageCalculations.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageCalculations.FeatureSelectorLabel.TabIndex")));
            this.featurePageCalculations.Name = "featurePageCalculations";
            this.featurePageCalculations.TextHeight = 20;
            // 
            // labelDefaultAudiogramMeasuredWith
            // 
            this.labelDefaultAudiogramMeasuredWith.Image = null;
            resources.ApplyResources(this.labelDefaultAudiogramMeasuredWith, "labelDefaultAudiogramMeasuredWith");
            this.labelDefaultAudiogramMeasuredWith.Name = "labelDefaultAudiogramMeasuredWith";
            // 
            // comboBoxDefaultFittingFormula
            // 
            this.comboBoxDefaultFittingFormula.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxDefaultFittingFormula, "comboBoxDefaultFittingFormula");
            this.comboBoxDefaultFittingFormula.Name = "comboBoxDefaultFittingFormula";
            // 
            // labelDefaultFittingFormula
            // 
            this.labelDefaultFittingFormula.Image = null;
            resources.ApplyResources(this.labelDefaultFittingFormula, "labelDefaultFittingFormula");
            this.labelDefaultFittingFormula.Name = "labelDefaultFittingFormula";
            // 
            // comboBoxAudiogramMeasuredWith
            // 
            this.comboBoxAudiogramMeasuredWith.DropDownHeight = 176;
            this.comboBoxAudiogramMeasuredWith.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxAudiogramMeasuredWith, "comboBoxAudiogramMeasuredWith");
            this.comboBoxAudiogramMeasuredWith.Name = "comboBoxAudiogramMeasuredWith";
            // 
            // groupBoxABRCorrectionValues
            // 
            this.groupBoxABRCorrectionValues.BorderSize = 1;
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABR_1000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.buttonABRReset);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABRHz);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABR_6000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.textBoxABR_6000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABR_4000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABRDB);
            this.groupBoxABRCorrectionValues.Controls.Add(this.textBoxABR_4000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABR_3000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABRCorrectionValues);
            this.groupBoxABRCorrectionValues.Controls.Add(this.textBoxABR_3000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABR_2000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABR_1500);
            this.groupBoxABRCorrectionValues.Controls.Add(this.textBoxABR_2000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.textBoxABR_250);
            this.groupBoxABRCorrectionValues.Controls.Add(this.textBoxABR_500);
            this.groupBoxABRCorrectionValues.Controls.Add(this.textBoxABR_1500);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABR_500);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABR_250);
            this.groupBoxABRCorrectionValues.Controls.Add(this.textBoxABR_750);
            this.groupBoxABRCorrectionValues.Controls.Add(this.textBoxABR_1000);
            this.groupBoxABRCorrectionValues.Controls.Add(this.labelABR_750);
            resources.ApplyResources(this.groupBoxABRCorrectionValues, "groupBoxABRCorrectionValues");
            this.groupBoxABRCorrectionValues.Name = "groupBoxABRCorrectionValues";
            this.groupBoxABRCorrectionValues.TabStop = false;
            // 
            // labelABR_1000
            // 
            this.labelABR_1000.Image = null;
            resources.ApplyResources(this.labelABR_1000, "labelABR_1000");
            this.labelABR_1000.Name = "labelABR_1000";
            // 
            // buttonABRReset
            // 
            this.buttonABRReset.BorderSize = 3;
            resources.ApplyResources(this.buttonABRReset, "buttonABRReset");
            this.buttonABRReset.Name = "buttonABRReset";
            this.buttonABRReset.Click += new System.EventHandler(this.buttonABRReset_Click);
            // 
            // labelABRHz
            // 
            this.labelABRHz.Image = null;
            resources.ApplyResources(this.labelABRHz, "labelABRHz");
            this.labelABRHz.Name = "labelABRHz";
            // 
            // labelABR_6000
            // 
            this.labelABR_6000.Image = null;
            resources.ApplyResources(this.labelABR_6000, "labelABR_6000");
            this.labelABR_6000.Name = "labelABR_6000";
            // 
            // textBoxABR_6000
            // 
            resources.ApplyResources(this.textBoxABR_6000, "textBoxABR_6000");
            this.textBoxABR_6000.Name = "textBoxABR_6000";
            // 
            // labelABR_4000
            // 
            this.labelABR_4000.Image = null;
            resources.ApplyResources(this.labelABR_4000, "labelABR_4000");
            this.labelABR_4000.Name = "labelABR_4000";
            // 
            // labelABRDB
            // 
            this.labelABRDB.Image = null;
            resources.ApplyResources(this.labelABRDB, "labelABRDB");
            this.labelABRDB.Name = "labelABRDB";
            // 
            // textBoxABR_4000
            // 
            resources.ApplyResources(this.textBoxABR_4000, "textBoxABR_4000");
            this.textBoxABR_4000.Name = "textBoxABR_4000";
            // 
            // labelABR_3000
            // 
            this.labelABR_3000.Image = null;
            resources.ApplyResources(this.labelABR_3000, "labelABR_3000");
            this.labelABR_3000.Name = "labelABR_3000";
            // 
            // labelABRCorrectionValues
            // 
            this.labelABRCorrectionValues.Image = null;
            resources.ApplyResources(this.labelABRCorrectionValues, "labelABRCorrectionValues");
            this.labelABRCorrectionValues.Name = "labelABRCorrectionValues";
            // 
            // textBoxABR_3000
            // 
            resources.ApplyResources(this.textBoxABR_3000, "textBoxABR_3000");
            this.textBoxABR_3000.Name = "textBoxABR_3000";
            // 
            // labelABR_2000
            // 
            this.labelABR_2000.Image = null;
            resources.ApplyResources(this.labelABR_2000, "labelABR_2000");
            this.labelABR_2000.Name = "labelABR_2000";
            // 
            // labelABR_1500
            // 
            this.labelABR_1500.Image = null;
            resources.ApplyResources(this.labelABR_1500, "labelABR_1500");
            this.labelABR_1500.Name = "labelABR_1500";
            // 
            // textBoxABR_2000
            // 
            resources.ApplyResources(this.textBoxABR_2000, "textBoxABR_2000");
            this.textBoxABR_2000.Name = "textBoxABR_2000";
            // 
            // textBoxABR_250
            // 
            resources.ApplyResources(this.textBoxABR_250, "textBoxABR_250");
            this.textBoxABR_250.Name = "textBoxABR_250";
            // 
            // textBoxABR_500
            // 
            resources.ApplyResources(this.textBoxABR_500, "textBoxABR_500");
            this.textBoxABR_500.Name = "textBoxABR_500";
            // 
            // textBoxABR_1500
            // 
            resources.ApplyResources(this.textBoxABR_1500, "textBoxABR_1500");
            this.textBoxABR_1500.Name = "textBoxABR_1500";
            // 
            // labelABR_500
            // 
            this.labelABR_500.Image = null;
            resources.ApplyResources(this.labelABR_500, "labelABR_500");
            this.labelABR_500.Name = "labelABR_500";
            // 
            // labelABR_250
            // 
            this.labelABR_250.Image = null;
            resources.ApplyResources(this.labelABR_250, "labelABR_250");
            this.labelABR_250.Name = "labelABR_250";
            // 
            // textBoxABR_750
            // 
            resources.ApplyResources(this.textBoxABR_750, "textBoxABR_750");
            this.textBoxABR_750.Name = "textBoxABR_750";
            // 
            // textBoxABR_1000
            // 
            resources.ApplyResources(this.textBoxABR_1000, "textBoxABR_1000");
            this.textBoxABR_1000.Name = "textBoxABR_1000";
            // 
            // labelABR_750
            // 
            this.labelABR_750.Image = null;
            resources.ApplyResources(this.labelABR_750, "labelABR_750");
            this.labelABR_750.Name = "labelABR_750";
            // 
            // featurePageInSituAudiometry
            // 
            this.featurePageInSituAudiometry.ButtonImage = null;
            this.featurePageInSituAudiometry.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageInSituAudiometry.Controls.Add(this.label17);
            this.featurePageInSituAudiometry.Controls.Add(this.label14);
            this.featurePageInSituAudiometry.Controls.Add(this.label13);
            this.featurePageInSituAudiometry.Controls.Add(this.label12);
            this.featurePageInSituAudiometry.Controls.Add(this.groupBox1);
            this.featurePageInSituAudiometry.Controls.Add(this.cbStepSize);
            this.featurePageInSituAudiometry.Controls.Add(this.cbSignalUCL);
            this.featurePageInSituAudiometry.Controls.Add(this.cbSignalHTL);
            this.featurePageInSituAudiometry.Controls.Add(this.cbUpArrowKey);
            this.featurePageInSituAudiometry.Controls.Add(this.checkAutomaticMode);
            resources.ApplyResources(this.featurePageInSituAudiometry, "featurePageInSituAudiometry");
            // 
            // featurePageInSituAudiometry.FeatureSelectorLabel
            // 
            this.featurePageInSituAudiometry.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageInSituAudiometry.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageInSituAudiometry.FeatureSelectorLabel.ImeMode")));
            this.featurePageInSituAudiometry.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageInSituAudiometry.FeatureSelectorLabel.Location")));
            this.featurePageInSituAudiometry.FeatureSelectorLabel.Name = "";
            this.featurePageInSituAudiometry.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageInSituAudiometry.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageInSituAudiometry.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageInSituAudiometry.FeatureSelectorLabel.Size")));
            this.featurePageInSituAudiometry.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageInSituAudiometry.FeatureSelectorLabel.TabIndex")));
            this.featurePageInSituAudiometry.Name = "featurePageInSituAudiometry";
            this.featurePageInSituAudiometry.TextHeight = 20;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // groupBox1
            // 
            this.groupBox1.BorderSize = 1;
            this.groupBox1.Controls.Add(this.cb6000Hz);
            this.groupBox1.Controls.Add(this.cb3000Hz);
            this.groupBox1.Controls.Add(this.cb1500Hz);
            this.groupBox1.Controls.Add(this.cb750Hz);
            this.groupBox1.Controls.Add(this.cb250Hz);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cb6000Hz
            // 
            resources.ApplyResources(this.cb6000Hz, "cb6000Hz");
            this.cb6000Hz.Name = "cb6000Hz";
            // 
            // cb3000Hz
            // 
            resources.ApplyResources(this.cb3000Hz, "cb3000Hz");
            this.cb3000Hz.Name = "cb3000Hz";
            // 
            // cb1500Hz
            // 
            resources.ApplyResources(this.cb1500Hz, "cb1500Hz");
            this.cb1500Hz.Name = "cb1500Hz";
            // 
            // cb750Hz
            // 
            resources.ApplyResources(this.cb750Hz, "cb750Hz");
            this.cb750Hz.Name = "cb750Hz";
            // 
            // cb250Hz
            // 
            resources.ApplyResources(this.cb250Hz, "cb250Hz");
            this.cb250Hz.Name = "cb250Hz";
            // 
            // cbStepSize
            // 
            this.cbStepSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbStepSize, "cbStepSize");
            this.cbStepSize.Name = "cbStepSize";
            // 
            // cbSignalUCL
            // 
            this.cbSignalUCL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSignalUCL, "cbSignalUCL");
            this.cbSignalUCL.Name = "cbSignalUCL";
            // 
            // cbSignalHTL
            // 
            this.cbSignalHTL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSignalHTL, "cbSignalHTL");
            this.cbSignalHTL.Name = "cbSignalHTL";
            // 
            // cbUpArrowKey
            // 
            this.cbUpArrowKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbUpArrowKey, "cbUpArrowKey");
            this.cbUpArrowKey.Name = "cbUpArrowKey";
            // 
            // checkAutomaticMode
            // 
            resources.ApplyResources(this.checkAutomaticMode, "checkAutomaticMode");
            this.checkAutomaticMode.Name = "checkAutomaticMode";
            this.checkAutomaticMode.UseVisualStyleBackColor = false;
            // 
            // featurePageFittingPreferences
            // 
            this.featurePageFittingPreferences.ButtonImage = null;
            this.featurePageFittingPreferences.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageFittingPreferences.Controls.Add(this.checkBoxEnableMuteAsDefault);
            this.featurePageFittingPreferences.Controls.Add(this.panelPassword);
            this.featurePageFittingPreferences.Controls.Add(this.checkBoxEnableSmartTips);
            this.featurePageFittingPreferences.Controls.Add(this.labelDisplayPreference);
            this.featurePageFittingPreferences.Controls.Add(this.comboBoxDisplayPreference);
            this.featurePageFittingPreferences.Controls.Add(this.checkBoxProposeFittingMode);
            this.featurePageFittingPreferences.Controls.Add(this.checkBoxEnableDetailledFittingLevel);
            this.featurePageFittingPreferences.Controls.Add(this.checkBoxShowAbsoluteFittingValues);
            this.featurePageFittingPreferences.Controls.Add(this.checkBoxEnableProtectedFitting);
            this.featurePageFittingPreferences.Controls.Add(this.checkBoxEnableDLSimulationMode);
            resources.ApplyResources(this.featurePageFittingPreferences, "featurePageFittingPreferences");
            // 
            // featurePageFittingPreferences.FeatureSelectorLabel
            // 
            this.featurePageFittingPreferences.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageFittingPreferences.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageFittingPreferences.FeatureSelectorLabel.ImeMode")));
            this.featurePageFittingPreferences.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageFittingPreferences.FeatureSelectorLabel.Location")));
            this.featurePageFittingPreferences.FeatureSelectorLabel.Name = "";
            this.featurePageFittingPreferences.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageFittingPreferences.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageFittingPreferences.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageFittingPreferences.FeatureSelectorLabel.Size")));
            this.featurePageFittingPreferences.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageFittingPreferences.FeatureSelectorLabel.TabIndex")));
            this.featurePageFittingPreferences.Name = "featurePageFittingPreferences";
            this.featurePageFittingPreferences.TextHeight = 20;
            // 
            // checkBoxEnableMuteAsDefault
            // 
            resources.ApplyResources(this.checkBoxEnableMuteAsDefault, "checkBoxEnableMuteAsDefault");
            this.checkBoxEnableMuteAsDefault.Name = "checkBoxEnableMuteAsDefault";
            // 
            // panelPassword
            // 
            this.panelPassword.Controls.Add(this.textBoxPassword);
            this.panelPassword.Controls.Add(this.labelPassword);
            resources.ApplyResources(this.panelPassword, "panelPassword");
            this.panelPassword.Name = "panelPassword";
            // 
            // textBoxPassword
            // 
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.Name = "textBoxPassword";
            // 
            // labelPassword
            // 
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            // 
            // checkBoxEnableSmartTips
            // 
            resources.ApplyResources(this.checkBoxEnableSmartTips, "checkBoxEnableSmartTips");
            this.checkBoxEnableSmartTips.Name = "checkBoxEnableSmartTips";
            // 
            // labelDisplayPreference
            // 
            resources.ApplyResources(this.labelDisplayPreference, "labelDisplayPreference");
            this.labelDisplayPreference.Name = "labelDisplayPreference";
            // 
            // comboBoxDisplayPreference
            // 
            this.comboBoxDisplayPreference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxDisplayPreference, "comboBoxDisplayPreference");
            this.comboBoxDisplayPreference.Name = "comboBoxDisplayPreference";
            // 
            // checkBoxProposeFittingMode
            // 
            resources.ApplyResources(this.checkBoxProposeFittingMode, "checkBoxProposeFittingMode");
            this.checkBoxProposeFittingMode.Name = "checkBoxProposeFittingMode";
            // 
            // checkBoxEnableDLSimulationMode
            // 
            resources.ApplyResources(this.checkBoxEnableDLSimulationMode, "checkBoxEnableDLSimulationMode");
            this.checkBoxEnableDLSimulationMode.Name = "checkBoxEnableDLSimulationMode";
            // 
            // featurePageFittingLogging
            // 
            this.featurePageFittingLogging.ButtonImage = null;
            this.featurePageFittingLogging.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageFittingLogging.Controls.Add(this.checkBoxLogAllFittingActions);
            this.featurePageFittingLogging.Controls.Add(this.groupBoxFittingLogging);
            resources.ApplyResources(this.featurePageFittingLogging, "featurePageFittingLogging");
            // 
            // featurePageFittingLogging.FeatureSelectorLabel
            // 
            this.featurePageFittingLogging.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageFittingLogging.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageFittingLogging.FeatureSelectorLabel.Location")));
            this.featurePageFittingLogging.FeatureSelectorLabel.Name = "";
            this.featurePageFittingLogging.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageFittingLogging.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageFittingLogging.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageFittingLogging.FeatureSelectorLabel.Size")));
            this.featurePageFittingLogging.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageFittingLogging.FeatureSelectorLabel.TabIndex")));
            this.featurePageFittingLogging.Name = "featurePageFittingLogging";
            this.featurePageFittingLogging.TextHeight = 20;
            // 
            // checkBoxLogAllFittingActions
            // 
            resources.ApplyResources(this.checkBoxLogAllFittingActions, "checkBoxLogAllFittingActions");
            this.checkBoxLogAllFittingActions.Name = "checkBoxLogAllFittingActions";
            this.checkBoxLogAllFittingActions.CheckedChanged += new System.EventHandler(this.checkBoxLogAllFittingActions_CheckedChanged);
            // 
            // groupBoxFittingLogging
            // 
            this.groupBoxFittingLogging.BorderSize = 1;
            this.groupBoxFittingLogging.Controls.Add(this.groupBoxAssessmentSet);
            this.groupBoxFittingLogging.Controls.Add(this.buttonSenderInformation);
            this.groupBoxFittingLogging.Controls.Add(this.checkBoxContinueUploads);
            this.groupBoxFittingLogging.Controls.Add(this.checkBoxLogFittingStatus);
            this.groupBoxFittingLogging.Controls.Add(this.checkBoxLogFittingActions);
            this.groupBoxFittingLogging.Controls.Add(this.checkBoxEnableFittingAssessment);
            this.groupBoxFittingLogging.Controls.Add(this.labelLegalRegulations);
            this.groupBoxFittingLogging.Controls.Add(this.label19);
            this.groupBoxFittingLogging.Controls.Add(this.label20);
            this.groupBoxFittingLogging.Controls.Add(this.textBoxMaxLogSize);
            resources.ApplyResources(this.groupBoxFittingLogging, "groupBoxFittingLogging");
            this.groupBoxFittingLogging.Name = "groupBoxFittingLogging";
            this.groupBoxFittingLogging.TabStop = false;
            // 
            // groupBoxAssessmentSet
            // 
            this.groupBoxAssessmentSet.BorderSize = 1;
            this.groupBoxAssessmentSet.Controls.Add(this.labelActiveSet);
            this.groupBoxAssessmentSet.Controls.Add(this.labelActiveAssessment);
            this.groupBoxAssessmentSet.Controls.Add(this.buttonImportAssessment);
            resources.ApplyResources(this.groupBoxAssessmentSet, "groupBoxAssessmentSet");
            this.groupBoxAssessmentSet.Name = "groupBoxAssessmentSet";
            this.groupBoxAssessmentSet.TabStop = false;
            // 
            // labelActiveSet
            // 
            resources.ApplyResources(this.labelActiveSet, "labelActiveSet");
            this.labelActiveSet.Image = null;
            this.labelActiveSet.Name = "labelActiveSet";
            // 
            // labelActiveAssessment
            // 
            this.labelActiveAssessment.Image = null;
            resources.ApplyResources(this.labelActiveAssessment, "labelActiveAssessment");
            this.labelActiveAssessment.Name = "labelActiveAssessment";
            // 
            // buttonImportAssessment
            // 
            resources.ApplyResources(this.buttonImportAssessment, "buttonImportAssessment");
            this.buttonImportAssessment.Name = "buttonImportAssessment";
            this.buttonImportAssessment.UseVisualStyleBackColor = true;
            this.buttonImportAssessment.Click += new System.EventHandler(this.buttonImportAssessment_Click);
            // 
            // buttonSenderInformation
            // 
            resources.ApplyResources(this.buttonSenderInformation, "buttonSenderInformation");
            this.buttonSenderInformation.Name = "buttonSenderInformation";
            this.buttonSenderInformation.UseVisualStyleBackColor = true;
            this.buttonSenderInformation.Click += new System.EventHandler(this.buttonSenderInformation_Click);
            // 
            // checkBoxContinueUploads
            // 
            resources.ApplyResources(this.checkBoxContinueUploads, "checkBoxContinueUploads");
            this.checkBoxContinueUploads.Name = "checkBoxContinueUploads";
            // 
            // checkBoxLogFittingStatus
            // 
            resources.ApplyResources(this.checkBoxLogFittingStatus, "checkBoxLogFittingStatus");
            this.checkBoxLogFittingStatus.Name = "checkBoxLogFittingStatus";
            // 
            // checkBoxLogFittingActions
            // 
            resources.ApplyResources(this.checkBoxLogFittingActions, "checkBoxLogFittingActions");
            this.checkBoxLogFittingActions.Name = "checkBoxLogFittingActions";
            // 
            // checkBoxEnableFittingAssessment
            // 
            resources.ApplyResources(this.checkBoxEnableFittingAssessment, "checkBoxEnableFittingAssessment");
            this.checkBoxEnableFittingAssessment.Name = "checkBoxEnableFittingAssessment";
            // 
            // labelLegalRegulations
            // 
            resources.ApplyResources(this.labelLegalRegulations, "labelLegalRegulations");
            this.labelLegalRegulations.Name = "labelLegalRegulations";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // textBoxMaxLogSize
            // 
            this.textBoxMaxLogSize.InputType = ZalleRo.AppPlatform.Gui.InputType.Integer;
            resources.ApplyResources(this.textBoxMaxLogSize, "textBoxMaxLogSize");
            this.textBoxMaxLogSize.Name = "textBoxMaxLogSize";
            this.textBoxMaxLogSize.TextChanged += new System.EventHandler(this.textBoxMaxLogSize_TextChanged);
            // 
            // featurePageWindowDisplay
            // 
            this.featurePageWindowDisplay.ButtonImage = null;
            this.featurePageWindowDisplay.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageWindowDisplay.Controls.Add(this.checkBoxFadeScreens);
            this.featurePageWindowDisplay.Controls.Add(this.buttonDeleteMessageFlags);
            this.featurePageWindowDisplay.Controls.Add(this.checkBoxUseLargeFonts);
            resources.ApplyResources(this.featurePageWindowDisplay, "featurePageWindowDisplay");
            // 
            // featurePageWindowDisplay.FeatureSelectorLabel
            // 
            this.featurePageWindowDisplay.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageWindowDisplay.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageWindowDisplay.FeatureSelectorLabel.ImeMode")));
            this.featurePageWindowDisplay.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageWindowDisplay.FeatureSelectorLabel.Location")));
            this.featurePageWindowDisplay.FeatureSelectorLabel.Name = "";
            this.featurePageWindowDisplay.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageWindowDisplay.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageWindowDisplay.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageWindowDisplay.FeatureSelectorLabel.Size")));
            this.featurePageWindowDisplay.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageWindowDisplay.FeatureSelectorLabel.TabIndex")));
            this.featurePageWindowDisplay.Name = "featurePageWindowDisplay";
            this.featurePageWindowDisplay.TextHeight = 20;
            // 
            // checkBoxFadeScreens
            // 
            resources.ApplyResources(this.checkBoxFadeScreens, "checkBoxFadeScreens");
            this.checkBoxFadeScreens.Name = "checkBoxFadeScreens";
            // 
            // buttonDeleteMessageFlags
            // 
            this.buttonDeleteMessageFlags.Border3DColor = System.Drawing.Color.White;
            this.buttonDeleteMessageFlags.BorderSize = 3;
            resources.ApplyResources(this.buttonDeleteMessageFlags, "buttonDeleteMessageFlags");
            this.buttonDeleteMessageFlags.Name = "buttonDeleteMessageFlags";
            this.buttonDeleteMessageFlags.Click += new System.EventHandler(this.buttonDeleteMessageFlags_Click);
            // 
            // featurePageSoundDevice
            // 
            this.featurePageSoundDevice.ButtonImage = null;
            this.featurePageSoundDevice.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageSoundDevice.Controls.Add(this.labelMinAuricalVolume);
            this.featurePageSoundDevice.Controls.Add(this.labelMaxAuricalVolume);
            this.featurePageSoundDevice.Controls.Add(this.label5);
            this.featurePageSoundDevice.Controls.Add(this.comboBoxExternalDevice);
            this.featurePageSoundDevice.Controls.Add(this.labelOutputLeft);
            this.featurePageSoundDevice.Controls.Add(this.comboBoxOutputLeft);
            this.featurePageSoundDevice.Controls.Add(this.comboBoxOutputRight);
            this.featurePageSoundDevice.Controls.Add(this.labelOutputRight);
            this.featurePageSoundDevice.Controls.Add(this.trackBarAuricalVolume);
            this.featurePageSoundDevice.Controls.Add(this.labelAuricalVolume);
            this.featurePageSoundDevice.Controls.Add(this.checkBoxOptimizePcSound);
            resources.ApplyResources(this.featurePageSoundDevice, "featurePageSoundDevice");
            // 
            // featurePageSoundDevice.FeatureSelectorLabel
            // 
            this.featurePageSoundDevice.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageSoundDevice.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageSoundDevice.FeatureSelectorLabel.ImeMode")));
            this.featurePageSoundDevice.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageSoundDevice.FeatureSelectorLabel.Location")));
            this.featurePageSoundDevice.FeatureSelectorLabel.Name = "";
            this.featurePageSoundDevice.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageSoundDevice.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageSoundDevice.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageSoundDevice.FeatureSelectorLabel.Size")));
            this.featurePageSoundDevice.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageSoundDevice.FeatureSelectorLabel.TabIndex")));
            this.featurePageSoundDevice.Name = "featurePageSoundDevice";
            this.featurePageSoundDevice.TextHeight = 20;
            // 
            // labelMinAuricalVolume
            // 
            resources.ApplyResources(this.labelMinAuricalVolume, "labelMinAuricalVolume");
            this.labelMinAuricalVolume.Name = "labelMinAuricalVolume";
            // 
            // labelMaxAuricalVolume
            // 
            resources.ApplyResources(this.labelMaxAuricalVolume, "labelMaxAuricalVolume");
            this.labelMaxAuricalVolume.Name = "labelMaxAuricalVolume";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // comboBoxExternalDevice
            // 
            this.comboBoxExternalDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxExternalDevice, "comboBoxExternalDevice");
            this.comboBoxExternalDevice.Name = "comboBoxExternalDevice";
            this.comboBoxExternalDevice.SelectedValueChanged += new System.EventHandler(this.comboBoxExternalDevice_SelectedValueChanged);
            // 
            // labelOutputLeft
            // 
            resources.ApplyResources(this.labelOutputLeft, "labelOutputLeft");
            this.labelOutputLeft.Name = "labelOutputLeft";
            // 
            // comboBoxOutputLeft
            // 
            this.comboBoxOutputLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxOutputLeft, "comboBoxOutputLeft");
            this.comboBoxOutputLeft.Name = "comboBoxOutputLeft";
            // 
            // comboBoxOutputRight
            // 
            this.comboBoxOutputRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxOutputRight, "comboBoxOutputRight");
            this.comboBoxOutputRight.Name = "comboBoxOutputRight";
            // 
            // labelOutputRight
            // 
            resources.ApplyResources(this.labelOutputRight, "labelOutputRight");
            this.labelOutputRight.Name = "labelOutputRight";
            // 
            // trackBarAuricalVolume
            // 
            resources.ApplyResources(this.trackBarAuricalVolume, "trackBarAuricalVolume");
            this.trackBarAuricalVolume.Maximum = 100;
            this.trackBarAuricalVolume.Name = "trackBarAuricalVolume";
            this.trackBarAuricalVolume.TickFrequency = 5;
            // 
            // labelAuricalVolume
            // 
            resources.ApplyResources(this.labelAuricalVolume, "labelAuricalVolume");
            this.labelAuricalVolume.Name = "labelAuricalVolume";
            // 
            // checkBoxOptimizePcSound
            // 
            resources.ApplyResources(this.checkBoxOptimizePcSound, "checkBoxOptimizePcSound");
            this.checkBoxOptimizePcSound.Name = "checkBoxOptimizePcSound";
            // 
            // featurePageMailService
            // 
            this.featurePageMailService.ButtonImage = null;
            this.featurePageMailService.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageMailService.Controls.Add(this.groupBoxSMTP);
            this.featurePageMailService.Controls.Add(this.radioButtonSMTP);
            this.featurePageMailService.Controls.Add(this.tbFrom);
            this.featurePageMailService.Controls.Add(this.radioButtonOutlook);
            this.featurePageMailService.Controls.Add(this.label8);
            resources.ApplyResources(this.featurePageMailService, "featurePageMailService");
            // 
            // featurePageMailService.FeatureSelectorLabel
            // 
            this.featurePageMailService.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageMailService.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageMailService.FeatureSelectorLabel.ImeMode")));
            this.featurePageMailService.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageMailService.FeatureSelectorLabel.Location")));
            this.featurePageMailService.FeatureSelectorLabel.Name = "";
            this.featurePageMailService.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageMailService.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageMailService.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageMailService.FeatureSelectorLabel.Size")));
            this.featurePageMailService.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageMailService.FeatureSelectorLabel.TabIndex")));
            this.featurePageMailService.Name = "featurePageMailService";
            this.featurePageMailService.TextHeight = 20;
            // 
            // groupBoxSMTP
            // 
            this.groupBoxSMTP.BorderSize = 1;
            this.groupBoxSMTP.Controls.Add(this.tbServerName);
            this.groupBoxSMTP.Controls.Add(this.lblServerName);
            this.groupBoxSMTP.Controls.Add(this.lblAuthUser);
            this.groupBoxSMTP.Controls.Add(this.tbAuthUserName);
            this.groupBoxSMTP.Controls.Add(this.tbPassWord1);
            this.groupBoxSMTP.Controls.Add(this.tbPortNumber);
            this.groupBoxSMTP.Controls.Add(this.tbPassWord2);
            this.groupBoxSMTP.Controls.Add(this.lblPassWord1);
            this.groupBoxSMTP.Controls.Add(this.label7);
            this.groupBoxSMTP.Controls.Add(this.label11);
            resources.ApplyResources(this.groupBoxSMTP, "groupBoxSMTP");
            this.groupBoxSMTP.Name = "groupBoxSMTP";
            this.groupBoxSMTP.TabStop = false;
            // 
            // tbServerName
            // 
            resources.ApplyResources(this.tbServerName, "tbServerName");
            this.tbServerName.Name = "tbServerName";
            // 
            // lblServerName
            // 
            resources.ApplyResources(this.lblServerName, "lblServerName");
            this.lblServerName.Name = "lblServerName";
            // 
            // lblAuthUser
            // 
            resources.ApplyResources(this.lblAuthUser, "lblAuthUser");
            this.lblAuthUser.Name = "lblAuthUser";
            // 
            // tbAuthUserName
            // 
            resources.ApplyResources(this.tbAuthUserName, "tbAuthUserName");
            this.tbAuthUserName.Name = "tbAuthUserName";
            // 
            // tbPassWord1
            // 
            resources.ApplyResources(this.tbPassWord1, "tbPassWord1");
            this.tbPassWord1.Name = "tbPassWord1";
            // 
            // tbPortNumber
            // 
            resources.ApplyResources(this.tbPortNumber, "tbPortNumber");
            this.tbPortNumber.Name = "tbPortNumber";
            // 
            // tbPassWord2
            // 
            resources.ApplyResources(this.tbPassWord2, "tbPassWord2");
            this.tbPassWord2.Name = "tbPassWord2";
            // 
            // lblPassWord1
            // 
            resources.ApplyResources(this.lblPassWord1, "lblPassWord1");
            this.lblPassWord1.Name = "lblPassWord1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // radioButtonSMTP
            // 
            resources.ApplyResources(this.radioButtonSMTP, "radioButtonSMTP");
            this.radioButtonSMTP.Name = "radioButtonSMTP";
            this.radioButtonSMTP.Click += new System.EventHandler(this.radioButtonSMTP_Click);
            // 
            // tbFrom
            // 
            resources.ApplyResources(this.tbFrom, "tbFrom");
            this.tbFrom.Name = "tbFrom";
            // 
            // radioButtonOutlook
            // 
            resources.ApplyResources(this.radioButtonOutlook, "radioButtonOutlook");
            this.radioButtonOutlook.Name = "radioButtonOutlook";
            this.radioButtonOutlook.Click += new System.EventHandler(this.radioButtonOutlook_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // featureCustomiseReports
            // 
            this.featureCustomiseReports.ButtonImage = null;
            this.featureCustomiseReports.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featureCustomiseReports.Controls.Add(this.reportingCustomiseLogo1);
            resources.ApplyResources(this.featureCustomiseReports, "featureCustomiseReports");
            // 
            // featureCustomiseReports.FeatureSelectorLabel
            // 
            this.featureCustomiseReports.FeatureSelectorLabel.AutoHeight = true;
            this.featureCustomiseReports.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featureCustomiseReports.FeatureSelectorLabel.ImeMode")));
            this.featureCustomiseReports.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featureCustomiseReports.FeatureSelectorLabel.Location")));
            this.featureCustomiseReports.FeatureSelectorLabel.Name = "";
            this.featureCustomiseReports.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featureCustomiseReports.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featureCustomiseReports.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featureCustomiseReports.FeatureSelectorLabel.Size")));
            this.featureCustomiseReports.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featureCustomiseReports.FeatureSelectorLabel.TabIndex")));
            this.featureCustomiseReports.Name = "featureCustomiseReports";
            this.featureCustomiseReports.TextHeight = 20;
            // 
            // reportingCustomiseLogo1
            // 
            resources.ApplyResources(this.reportingCustomiseLogo1, "reportingCustomiseLogo1");
            this.reportingCustomiseLogo1.Name = "reportingCustomiseLogo1";
            // 
            // featurePageAudiogram
            // 
            this.featurePageAudiogram.ButtonImage = null;
            this.featurePageAudiogram.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageAudiogram.Controls.Add(this.groupBoxAudiogram);
            resources.ApplyResources(this.featurePageAudiogram, "featurePageAudiogram");
            // 
            // featurePageAudiogram.FeatureSelectorLabel
            // 
            this.featurePageAudiogram.FeatureSelectorLabel.AutoHeight = true;
            this.featurePageAudiogram.FeatureSelectorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("featurePageAudiogram.FeatureSelectorLabel.ImeMode")));
            this.featurePageAudiogram.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageAudiogram.FeatureSelectorLabel.Location")));
            this.featurePageAudiogram.FeatureSelectorLabel.Name = "";
            this.featurePageAudiogram.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageAudiogram.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageAudiogram.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageAudiogram.FeatureSelectorLabel.Size")));
            this.featurePageAudiogram.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageAudiogram.FeatureSelectorLabel.TabIndex")));
            this.featurePageAudiogram.Name = "featurePageAudiogram";
            this.featurePageAudiogram.TextHeight = 20;
            // 
            // groupBoxAudiogram
            // 
            this.groupBoxAudiogram.BorderSize = 1;
            this.groupBoxAudiogram.Controls.Add(this.lblLeft1);
            this.groupBoxAudiogram.Controls.Add(this.lblLeft2);
            this.groupBoxAudiogram.Controls.Add(this.lblRedRightSymbol);
            this.groupBoxAudiogram.Controls.Add(this.lblBlueLeftSymbol);
            this.groupBoxAudiogram.Controls.Add(this.lblRight1);
            this.groupBoxAudiogram.Controls.Add(this.rdoLeftBCLeft);
            this.groupBoxAudiogram.Controls.Add(this.rdoLeftBCRight);
            this.groupBoxAudiogram.Controls.Add(this.lblRedLeftSymbol);
            this.groupBoxAudiogram.Controls.Add(this.lblBlueRightSymbol);
            this.groupBoxAudiogram.Controls.Add(this.lblRight2);
            resources.ApplyResources(this.groupBoxAudiogram, "groupBoxAudiogram");
            this.groupBoxAudiogram.Name = "groupBoxAudiogram";
            this.groupBoxAudiogram.TabStop = false;
            // 
            // lblLeft1
            // 
            this.lblLeft1.Image = null;
            resources.ApplyResources(this.lblLeft1, "lblLeft1");
            this.lblLeft1.Name = "lblLeft1";
            // 
            // lblLeft2
            // 
            this.lblLeft2.Image = null;
            resources.ApplyResources(this.lblLeft2, "lblLeft2");
            this.lblLeft2.Name = "lblLeft2";
            // 
            // lblRedRightSymbol
            // 
            resources.ApplyResources(this.lblRedRightSymbol, "lblRedRightSymbol");
            this.lblRedRightSymbol.ForeColor = System.Drawing.Color.Red;
            this.lblRedRightSymbol.Image = null;
            this.lblRedRightSymbol.Name = "lblRedRightSymbol";
            // 
            // lblBlueLeftSymbol
            // 
            resources.ApplyResources(this.lblBlueLeftSymbol, "lblBlueLeftSymbol");
            this.lblBlueLeftSymbol.ForeColor = System.Drawing.Color.Blue;
            this.lblBlueLeftSymbol.Image = null;
            this.lblBlueLeftSymbol.Name = "lblBlueLeftSymbol";
            // 
            // lblRight1
            // 
            this.lblRight1.Image = null;
            resources.ApplyResources(this.lblRight1, "lblRight1");
            this.lblRight1.Name = "lblRight1";
            // 
            // rdoLeftBCLeft
            // 
            this.rdoLeftBCLeft.HighlightStyle = ZalleRo.AppPlatform.Gui.HighlightStyle.Undefined;
            resources.ApplyResources(this.rdoLeftBCLeft, "rdoLeftBCLeft");
            this.rdoLeftBCLeft.Name = "rdoLeftBCLeft";
            // 
            // rdoLeftBCRight
            // 
            this.rdoLeftBCRight.HighlightStyle = ZalleRo.AppPlatform.Gui.HighlightStyle.Undefined;
            resources.ApplyResources(this.rdoLeftBCRight, "rdoLeftBCRight");
            this.rdoLeftBCRight.Name = "rdoLeftBCRight";
            // 
            // lblRedLeftSymbol
            // 
            resources.ApplyResources(this.lblRedLeftSymbol, "lblRedLeftSymbol");
            this.lblRedLeftSymbol.ForeColor = System.Drawing.Color.Red;
            this.lblRedLeftSymbol.Image = null;
            this.lblRedLeftSymbol.Name = "lblRedLeftSymbol";
            // 
            // lblBlueRightSymbol
            // 
            resources.ApplyResources(this.lblBlueRightSymbol, "lblBlueRightSymbol");
            this.lblBlueRightSymbol.ForeColor = System.Drawing.Color.Blue;
            this.lblBlueRightSymbol.Image = null;
            this.lblBlueRightSymbol.Name = "lblBlueRightSymbol";
            // 
            // lblRight2
            // 
            this.lblRight2.Image = null;
            resources.ApplyResources(this.lblRight2, "lblRight2");
            this.lblRight2.Name = "lblRight2";
            // 
            // featurePageSoundSamples
            // 
            this.featurePageSoundSamples.ButtonImage = null;
            this.featurePageSoundSamples.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageSoundSamples.Controls.Add(this.labelChangeSoundSamples);
            this.featurePageSoundSamples.Controls.Add(this.labelActiveCollection);
            this.featurePageSoundSamples.Controls.Add(this.comboBoxActiveCollection);
            resources.ApplyResources(this.featurePageSoundSamples, "featurePageSoundSamples");
            // 
            // featurePageSoundSamples.FeatureSelectorLabel
            // 
            this.featurePageSoundSamples.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageSoundSamples.FeatureSelectorLabel.Location")));
            this.featurePageSoundSamples.FeatureSelectorLabel.Name = "";
            this.featurePageSoundSamples.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageSoundSamples.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageSoundSamples.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageSoundSamples.FeatureSelectorLabel.Size")));
            this.featurePageSoundSamples.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageSoundSamples.FeatureSelectorLabel.TabIndex")));
            this.featurePageSoundSamples.Name = "featurePageSoundSamples";
            this.featurePageSoundSamples.TextHeight = 20;
            // 
            // labelChangeSoundSamples
            // 
            this.labelChangeSoundSamples.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelChangeSoundSamples.Image = global::ZalleRo.FittingApp.Fentanix.Properties.Resources.Warning;
            resources.ApplyResources(this.labelChangeSoundSamples, "labelChangeSoundSamples");
            this.labelChangeSoundSamples.Name = "labelChangeSoundSamples";
            // 
            // labelActiveCollection
            // 
            resources.ApplyResources(this.labelActiveCollection, "labelActiveCollection");
            this.labelActiveCollection.Name = "labelActiveCollection";
            // 
            // comboBoxActiveCollection
            // 
            this.comboBoxActiveCollection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxActiveCollection, "comboBoxActiveCollection");
            this.comboBoxActiveCollection.Name = "comboBoxActiveCollection";
            // 
            // featurePageSupportSettings
            // 
            this.featurePageSupportSettings.ButtonImage = null;
            this.featurePageSupportSettings.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageSupportSettings.Controls.Add(this.checkBoxEnableVerboseHidTraceLevel);
            resources.ApplyResources(this.featurePageSupportSettings, "featurePageSupportSettings");
            // 
            // featurePageSupportSettings.FeatureSelectorLabel
            // 
            this.featurePageSupportSettings.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageSupportSettings.FeatureSelectorLabel.Location")));
            this.featurePageSupportSettings.FeatureSelectorLabel.Name = "";
            this.featurePageSupportSettings.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopLine;
            this.featurePageSupportSettings.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageSupportSettings.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageSupportSettings.FeatureSelectorLabel.Size")));
            this.featurePageSupportSettings.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageSupportSettings.FeatureSelectorLabel.TabIndex")));
            this.featurePageSupportSettings.Name = "featurePageSupportSettings";
            this.featurePageSupportSettings.TextHeight = 20;
            // 
            // checkBoxEnableVerboseHidTraceLevel
            // 
            resources.ApplyResources(this.checkBoxEnableVerboseHidTraceLevel, "checkBoxEnableVerboseHidTraceLevel");
            this.checkBoxEnableVerboseHidTraceLevel.Name = "checkBoxEnableVerboseHidTraceLevel";
            this.checkBoxEnableVerboseHidTraceLevel.UseVisualStyleBackColor = true;
            // 
            // featurePageContactData
            // 
            this.featurePageContactData.ButtonImage = null;
            this.featurePageContactData.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageContactData.Controls.Add(this.groupBoxContactData);
            resources.ApplyResources(this.featurePageContactData, "featurePageContactData");
            // 
            // featurePageContactData.FeatureSelectorLabel
            // 
            this.featurePageContactData.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePageContactData.FeatureSelectorLabel.Location")));
            this.featurePageContactData.FeatureSelectorLabel.Name = "";
            this.featurePageContactData.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.TopAndBottomLine;
            this.featurePageContactData.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageContactData.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePageContactData.FeatureSelectorLabel.Size")));
            this.featurePageContactData.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePageContactData.FeatureSelectorLabel.TabIndex")));
            this.featurePageContactData.Name = "featurePageContactData";
            this.featurePageContactData.TextHeight = 20;
            // 
            // groupBoxContactData
            // 
            this.groupBoxContactData.BorderSize = 1;
            this.groupBoxContactData.Controls.Add(this.tbAddress2);
            this.groupBoxContactData.Controls.Add(this.lblAddress2);
            this.groupBoxContactData.Controls.Add(this.lblName);
            this.groupBoxContactData.Controls.Add(this.tbName);
            this.groupBoxContactData.Controls.Add(this.tbPhone);
            this.groupBoxContactData.Controls.Add(this.tbAddress1);
            this.groupBoxContactData.Controls.Add(this.lblPhone);
            this.groupBoxContactData.Controls.Add(this.lblAddress1);
            resources.ApplyResources(this.groupBoxContactData, "groupBoxContactData");
            this.groupBoxContactData.Name = "groupBoxContactData";
            this.groupBoxContactData.TabStop = false;
            // 
            // tbAddress2
            // 
            resources.ApplyResources(this.tbAddress2, "tbAddress2");
            this.tbAddress2.Name = "tbAddress2";
            // 
            // lblAddress2
            // 
            resources.ApplyResources(this.lblAddress2, "lblAddress2");
            this.lblAddress2.Name = "lblAddress2";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            // 
            // tbPhone
            // 
            resources.ApplyResources(this.tbPhone, "tbPhone");
            this.tbPhone.Name = "tbPhone";
            // 
            // tbAddress1
            // 
            resources.ApplyResources(this.tbAddress1, "tbAddress1");
            this.tbAddress1.Name = "tbAddress1";
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.Name = "lblPhone";
            // 
            // lblAddress1
            // 
            resources.ApplyResources(this.lblAddress1, "lblAddress1");
            this.lblAddress1.Name = "lblAddress1";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // featurePageTransferSettings
            // 
            this.featurePageTransferSettings.BackColor = System.Drawing.Color.LightGray;
            this.featurePageTransferSettings.ButtonImage = null;
            this.featurePageTransferSettings.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.featurePageTransferSettings.Controls.Add(this.grbSettingsSourceOption);
            resources.ApplyResources(this.featurePageTransferSettings, "featurePageTransferSettings");
            // 
            // featurePageTransferSettings.FeatureSelectorLabel
            // 
            this.featurePageTransferSettings.FeatureSelectorLabel.Location = ((System.Drawing.Point)(resources.GetObject("featurePage1.FeatureSelectorLabel.Location")));
            this.featurePageTransferSettings.FeatureSelectorLabel.Name = "";
            this.featurePageTransferSettings.FeatureSelectorLabel.SeparationLine = ZalleRo.AppPlatform.Gui.SeparationLinePosition.BottomLine;
            this.featurePageTransferSettings.FeatureSelectorLabel.SeparationLineColor = System.Drawing.Color.DarkGray;
            this.featurePageTransferSettings.FeatureSelectorLabel.Size = ((System.Drawing.Size)(resources.GetObject("featurePage1.FeatureSelectorLabel.Size")));
            this.featurePageTransferSettings.FeatureSelectorLabel.TabIndex = ((int)(resources.GetObject("featurePage1.FeatureSelectorLabel.TabIndex")));
            this.featurePageTransferSettings.Name = "featurePageTransferSettings";
            this.featurePageTransferSettings.TextBackColor = System.Drawing.Color.Gray;
            this.featurePageTransferSettings.TextForeColor = System.Drawing.Color.White;
            this.featurePageTransferSettings.TextHeight = 20;
            // 
            // grbSettingsSourceOption
            // 
            this.grbSettingsSourceOption.BorderSize = 1;
            this.grbSettingsSourceOption.Controls.Add(this.chkEnableLoadFromFile);
            resources.ApplyResources(this.grbSettingsSourceOption, "grbSettingsSourceOption");
            this.grbSettingsSourceOption.Name = "grbSettingsSourceOption";
            this.grbSettingsSourceOption.TabStop = false;
            // 
            // chkEnableLoadFromFile
            // 
            resources.ApplyResources(this.chkEnableLoadFromFile, "chkEnableLoadFromFile");
            this.chkEnableLoadFromFile.Name = "chkEnableLoadFromFile";
            this.chkEnableLoadFromFile.UseVisualStyleBackColor = true;
            // 
            // FormSystemSetup
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.featureSelectorSystemSetup);
            this.Name = "FormSystemSetup";
            this.Controls.SetChildIndex(this.featureSelectorSystemSetup, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxSoundSamplesLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxHelpLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxApplicationLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxHISelectionGainMPO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.featureSelectorSystemSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageCommunication)).EndInit();
            this.featurePageCommunication.ResumeLayout(false);
            this.groupBoxCommunicationLink.ResumeLayout(false);
            this.groupBoxAppActivation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featurePageLanguages)).EndInit();
            this.featurePageLanguages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxVoiceMsgLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxRemoteControlLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageHISelection)).EndInit();
            this.featurePageHISelection.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featurePageCalculations)).EndInit();
            this.featurePageCalculations.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDefaultFittingFormula)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxAudiogramMeasuredWith)).EndInit();
            this.groupBoxABRCorrectionValues.ResumeLayout(false);
            this.groupBoxABRCorrectionValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageInSituAudiometry)).EndInit();
            this.featurePageInSituAudiometry.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbStepSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSignalUCL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSignalHTL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUpArrowKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageFittingPreferences)).EndInit();
            this.featurePageFittingPreferences.ResumeLayout(false);
            this.panelPassword.ResumeLayout(false);
            this.panelPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDisplayPreference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageFittingLogging)).EndInit();
            this.featurePageFittingLogging.ResumeLayout(false);
            this.groupBoxFittingLogging.ResumeLayout(false);
            this.groupBoxFittingLogging.PerformLayout();
            this.groupBoxAssessmentSet.ResumeLayout(false);
            this.groupBoxAssessmentSet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageWindowDisplay)).EndInit();
            this.featurePageWindowDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featurePageSoundDevice)).EndInit();
            this.featurePageSoundDevice.ResumeLayout(false);
            this.featurePageSoundDevice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxExternalDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOutputLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOutputRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAuricalVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageMailService)).EndInit();
            this.featurePageMailService.ResumeLayout(false);
            this.featurePageMailService.PerformLayout();
            this.groupBoxSMTP.ResumeLayout(false);
            this.groupBoxSMTP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featureCustomiseReports)).EndInit();
            this.featureCustomiseReports.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featurePageAudiogram)).EndInit();
            this.featurePageAudiogram.ResumeLayout(false);
            this.groupBoxAudiogram.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featurePageSoundSamples)).EndInit();
            this.featurePageSoundSamples.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxActiveCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageSupportSettings)).EndInit();
            this.featurePageSupportSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featurePageContactData)).EndInit();
            this.featurePageContactData.ResumeLayout(false);
            this.groupBoxContactData.ResumeLayout(false);
            this.groupBoxContactData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featurePageTransferSettings)).EndInit();
            this.featurePageTransferSettings.ResumeLayout(false);
            this.grbSettingsSourceOption.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
