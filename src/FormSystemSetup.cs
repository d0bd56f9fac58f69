/*
 * Declares the fields of a partial settings dialog built on FormDialogBase, plus its disposal
 * logic. The fields are mostly controls: a feature selector, the feature pages it can hold, and
 * the combo boxes, check boxes, radio buttons, text boxes and labels placed on them. Alongside the
 * controls sit string constants used as keys, a public settings object, and private working state
 * such as a language flag, a culture and configuration interfaces. Dispose releases the components
 * container before passing control to the base form.
 */
#region Using directives.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using PlatformGui = ZalleRo.AppPlatform.Gui;
#endregion

namespace ZalleRo.FittingApp.Fentanix {
  public partial class FormSystemSetup : FormDialogBase {
    /// <summary>
    /// Compile-time constant holding the literal "SMTPSettings"; because it is const, its value is
    /// copied into every place that reads it.
    /// </summary>
    private const string SMTPSETTINGCONFIG = "SMTPSettings";
    /// <summary>
    /// Public field, so any code holding the form can read or replace this settings object
    /// directly, with no property logic in between.
    /// </summary>
    public FASystemSettings faSettings;

    /// <summary>
    /// The controls mix two toolkits: most come from the PlatformGui alias, while plain Label and
    /// TrackBar fields are the standard Windows Forms types.
    /// </summary>
    private PlatformGui.Button buttonCancel;
    private PlatformGui.Button buttonOK;
    private Label label10;
    private Label label1;
    private Label label2;
    private Label label4;
    private PlatformGui.ComboBox comboBoxApplicationLanguage;
    private PlatformGui.ComboBox comboBoxHelpLanguage;
    private PlatformGui.ComboBox comboBoxSoundSamplesLanguage;
    private PlatformGui.CheckBox checkBoxOnlineActivation;
    private PlatformGui.CheckBox checkBoxNoahLink;
    private PlatformGui.CheckBox checkBoxHiPro;
    private PlatformGui.ComboBox comboBoxHISelectionGainMPO;
    private PlatformGui.CheckBox checkBoxUseLargeFonts;
    private PlatformGui.CheckBox checkBoxEnableDetailledFittingLevel;
    private PlatformGui.CheckBox checkBoxShowAbsoluteFittingValues;
    private PlatformGui.CheckBox checkBoxEnableProtectedFitting;
    /// <summary>
    /// The feature selector is declared next to the page fields that follow; each FeaturePage field
    /// names one settings area.
    /// </summary>
    private PlatformGui.FeatureSelector featureSelectorSystemSetup;
    private PlatformGui.FeaturePage featurePageLanguages;
    private PlatformGui.FeaturePage featurePageCommunication;
    private PlatformGui.FeaturePage featurePageCalculations;
    private PlatformGui.FeaturePage featurePageFittingPreferences;
    private PlatformGui.FeaturePage featurePageWindowDisplay;
    private PlatformGui.FeaturePage featurePageHISelection;
    private PlatformGui.FeaturePage featurePageSoundDevice;
    private Label label5;
    private PlatformGui.ComboBox comboBoxExternalDevice;
    private PlatformGui.ComboBox comboBoxOutputLeft;
    private PlatformGui.ComboBox comboBoxOutputRight;
    /// <summary>
    /// Standard Windows Forms slider, unlike the wrapped PlatformGui controls around it; the min
    /// and max labels that follow are separate Label fields.
    /// </summary>
    private TrackBar trackBarAuricalVolume;
    private Label labelOutputLeft;
    private Label labelOutputRight;
    private Label labelAuricalVolume;
    private Label labelMinAuricalVolume;
    private Label labelMaxAuricalVolume;
    /// <summary>
    /// The three Aurical keys share the "Aurical." prefix and differ only in the suffix:
    /// OutputLeft, OutputRight and Volume. They are const strings, so renaming one changes every
    /// place that reads it.
    /// </summary>
    private const string _keyAuricalOutputLeft  = "Aurical.OutputLeft";
    private const string _keyAuricalOutputRight = "Aurical.OutputRight";
    private const string _keyAuricalVolume      = "Aurical.Volume";
    private PlatformGui.CheckBox checkBoxEnableDLSimulationMode;
    private PlatformGui.CheckBox checkBoxOptimizePcSound;
    private PlatformGui.TextBox textBoxPassword;
    /// <summary>
    /// Container for components created with the form; Dispose releases it only when it is
    /// non-null.
    /// </summary>
    private System.ComponentModel.Container components;
    /// <summary>
    /// Private flag, false by default until assigned.
    /// </summary>
    private bool _initializedLanguages;
    /// <summary>
    /// Culture object held as form state; null until assigned.
    /// </summary>
    private CultureInfo _helpLanguage;
    private PlatformGui.CheckBox checkBoxShowPfgHIs;
    private PlatformGui.FeaturePage featurePageMailService;
    private PlatformGui.TextBox tbPortNumber;
    private Label label7;
    private Label label11;
    private Label lblPassWord1;
    /// <summary>
    /// Two password text boxes, tbPassWord1 and tbPassWord2, with lblPassWord1 declared just before
    /// them.
    /// </summary>
    private PlatformGui.TextBox tbPassWord2;
    private PlatformGui.TextBox tbPassWord1;
    private Label lblAuthUser;
    private PlatformGui.TextBox tbAuthUserName;
    private Label label8;
    private PlatformGui.TextBox tbFrom;
    /// <summary>
    /// Two radio buttons, one named for Outlook and one for SMTP, declared together with the
    /// mail-service page fields.
    /// </summary>
    private PlatformGui.RadioButton radioButtonOutlook;
    private PlatformGui.RadioButton radioButtonSMTP;
    private PlatformGui.ComboBox comboBoxVoiceMsgLanguage;
    private Label label9;
    private Label labelPassword;
    /// <summary>
    /// Frequency response value held by the form; a reference-type field, so it is null until
    /// assigned.
    /// </summary>
    private FrequencyResponseEx _defaultNhlCorrection;
    /// <summary>
    /// Interfaces for a configuration collection and its manager, kept as fields so they outlive
    /// any single method call.
    /// </summary>
    private IConfigurationCollection _smtpSettings;
    private IConfigurationManager _smtpConfigManager;
    /// <summary>
    /// Private boolean, false by default.
    /// </summary>
    private bool _askToRestart;
    private PlatformGui.Button buttonDeleteMessageFlags;
    private PlatformGui.ComboBox cbSignalUCL;
    private PlatformGui.ComboBox cbSignalHTL;
    private PlatformGui.ComboBox cbStepSize;
    private PlatformGui.ComboBox cbUpArrowKey;
    private PlatformGui.CheckBox checkAutomaticMode;
    private PlatformGui.GroupBox groupBox1;
    /// <summary>
    /// Five frequency check boxes named 250, 750, 1500, 3000 and 6000 Hz.
    /// </summary>
    private PlatformGui.CheckBox cb250Hz;
    private PlatformGui.CheckBox cb750Hz;
    private PlatformGui.CheckBox cb1500Hz;
    private PlatformGui.CheckBox cb3000Hz;
    private PlatformGui.CheckBox cb6000Hz;
    private PlatformGui.CheckBox checkBoxUseNoahLanguage;
    private PlatformGui.ComboBox comboBoxAudiogramMeasuredWith;
    private PlatformGui.Label labelDefaultAudiogramMeasuredWith;
    private PlatformGui.Label labelDefaultFittingFormula;
    private PlatformGui.ComboBox comboBoxDefaultFittingFormula;
    private Label label12;
    private Label label13;
    private Label label14;
    private Label label16;
    private Label label17;
    private PlatformGui.FeaturePage featurePageInSituAudiometry;
    private PlatformGui.FeaturePage featureCustomiseReports;
    private PlatformGui.GroupBox groupBoxAppActivation;
    /// <summary>
    /// Three radio buttons declared beside groupBoxAppActivation: active always, deactivate in
    /// Noah, and deactivate always.
    /// </summary>
    private PlatformGui.RadioButton radioButtonActiveAlways;
    private PlatformGui.RadioButton radioButtonDeactivateInNoah;
    private PlatformGui.RadioButton radioButtonDeactivateAlways;
    private PlatformGui.FeaturePage featurePageAudiogram;
    private PlatformGui.GroupBox groupBoxAudiogram;
    private PlatformGui.RadioButton rdoLeftBCLeft;
    private PlatformGui.Label lblRight1;
    private PlatformGui.Label lblRight2;
    private PlatformGui.RadioButton rdoLeftBCRight;
    private PlatformGui.Label lblBlueLeftSymbol;
    private PlatformGui.Label lblRedRightSymbol;
    private PlatformGui.Label lblRedLeftSymbol;
    private PlatformGui.Label lblBlueRightSymbol;
    private ReportingCustomiseLogo reportingCustomiseLogo1;
    private PlatformGui.Label lblLeft1;
    private PlatformGui.Label lblLeft2;
    private PlatformGui.GroupBox groupBoxABRCorrectionValues;
    private PlatformGui.Label labelABRHz;
    private PlatformGui.Label labelABRDB;
    private PlatformGui.Label labelABRCorrectionValues;
    private PlatformGui.Button buttonABRReset;
    private PlatformGui.GroupBox groupBoxCommunicationLink;
    /// <summary>
    /// Nine ABR text boxes covering 250 to 6000 Hz, each paired by name with one of the nine ABR
    /// labels that follow.
    /// </summary>
    private PlatformGui.TextBox textBoxABR_6000;
    private PlatformGui.TextBox textBoxABR_4000;
    private PlatformGui.TextBox textBoxABR_3000;
    private PlatformGui.TextBox textBoxABR_2000;
    private PlatformGui.TextBox textBoxABR_1500;
    private PlatformGui.TextBox textBoxABR_1000;
    private PlatformGui.TextBox textBoxABR_750;
    private PlatformGui.TextBox textBoxABR_500;
    private PlatformGui.TextBox textBoxABR_250;
    private PlatformGui.Label labelABR_6000;
    private PlatformGui.Label labelABR_4000;
    private PlatformGui.Label labelABR_3000;
    private PlatformGui.Label labelABR_2000;
    private PlatformGui.Label labelABR_1500;
    private PlatformGui.Label labelABR_1000;
    private PlatformGui.Label labelABR_500;
    private PlatformGui.Label labelABR_750;
    private PlatformGui.Label labelABR_250;
    private PlatformGui.CheckBox checkBoxWFD;
    private PlatformGui.ComboBox comboBoxRemoteControlLanguage;
    private Label label3;
    private Label labelDisplayPreference;
    private PlatformGui.ComboBox comboBoxDisplayPreference;
    private PlatformGui.FeaturePage featurePageFittingLogging;
    private PlatformGui.GroupBox groupBoxFittingLogging;
    private PlatformGui.Button buttonSenderInformation;
    private PlatformGui.CheckBox checkBoxContinueUploads;
    private PlatformGui.CheckBox checkBoxEnableFittingAssessment;
    private Label labelLegalRegulations;
    private Label label19;
    private Label label20;
    private PlatformGui.TextBox textBoxMaxLogSize;
    private PlatformGui.CheckBox checkBoxLogAllFittingActions;
    private PlatformGui.CheckBox checkBoxProposeFittingMode;
    private PlatformGui.GroupBox groupBoxSMTP;
    private PlatformGui.CheckBox checkBoxEnableSmartTips;
    private PlatformGui.Panel panelPassword;
    private PlatformGui.CheckBox checkBoxEnableMuteAsDefault;
    private PlatformGui.TextBox tbServerName;
    private Label lblServerName;
    private PlatformGui.CheckBox checkBoxLogFittingStatus;
    private PlatformGui.CheckBox checkBoxLogFittingActions;
    private PlatformGui.Button buttonImportAssessment;
    private PlatformGui.Label labelActiveAssessment;
    private PlatformGui.GroupBox groupBoxAssessmentSet;
    private PlatformGui.Label labelActiveSet;
    /// <summary>
    /// Declared as a toolbar button type rather than the PlatformGui.Button used for the other
    /// buttons.
    /// </summary>
    private PlatformGui.ToolBarButton buttonBluetooth;
    private PlatformGui.CheckBox checkBoxFadeScreens;
    private PlatformGui.Button buttonICubeUpgrade;
    private PlatformGui.FeaturePage featurePageSoundSamples;
    private Label labelActiveCollection;
    private PlatformGui.ComboBox comboBoxActiveCollection;
    private PlatformGui.Label labelChangeSoundSamples;
    private PlatformGui.FeaturePage featurePageSupportSettings;
    private PlatformGui.CheckBox checkBoxEnableVerboseHidTraceLevel;
    private Label labelJapaneseInfo;
    private PlatformGui.FeaturePage featurePageContactData;
    private PlatformGui.GroupBox groupBoxContactData;
    private PlatformGui.TextBox tbAddress2;
    private Label lblAddress2;
    private Label lblName;
    private PlatformGui.TextBox tbName;
    private PlatformGui.TextBox tbPhone;
    private PlatformGui.TextBox tbAddress1;
    private Label lblPhone;
    private Label lblAddress1;
    private PlatformGui.FeaturePage featurePageTransferSettings;
    private PlatformGui.GroupBox grbSettingsSourceOption;
    private PlatformGui.CheckBox chkEnableLoadFromFile;

    #region IDisposable override

    /// <summary>
    /// Follows the standard dispose pattern: disposing is true when called through Dispose() and
    /// false when called from a finalizer. Managed objects such as the components container are
    /// released only in the true case.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Both checks are needed. When called from a finalizer, other managed objects may already be
      // finalized. When the container was never created, calling Dispose on it would throw a
      // NullReferenceException.
      if (disposing && components != null) {
        components.Dispose();
      }
      // Runs in both branches, so FormDialogBase and the underlying form release their own
      // resources even when there is no container.
      base.Dispose(disposing);
    }

    #endregion
  }
}
