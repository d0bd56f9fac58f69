/*
 * Runs a dialog in which the user chooses a program structure mode (automatic only, with manual
 * programs P1 to P3, or with the FM selectors as well), picks the program for each selector,
 * switches the EasyPhone and EasyFM sniffers, and can request remote-control optimization. The
 * constructor takes the current fitting and its program manager node, and InitForm registers each
 * combo with its selector id and display order before it sets the mode, the visibility and the
 * combo contents. Each event handler writes its change to the program manager, then calls FillAll
 * and UpdateDynamicMarks, which rebuild every combo from the manager's state. While combos are
 * being refilled, the _isFilling flag stops their SelectedValueChanged events from writing back.
 * Closing with OK applies the changes inside a Connect command; any other close calls Reset to
 * discard them.
 */
#region
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

using Button = ZalleRo.AppPlatform.Gui.Button;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using ComboBox = ZalleRo.AppPlatform.Gui.ComboBox;
using Label = ZalleRo.AppPlatform.Gui.Label;
using PictureBox = ZalleRo.AppPlatform.Gui.PictureBox;

#endregion


namespace ZalleRo.FittingApp.Fentanix
{

    [ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.EventsCaptureFiltering(ExtProviders=true)]   
    public  class FormProgramManager : FormDialogBase
    {
        /// <summary>
        /// The three positions of modeSelector. Left means automatic programs only, center adds the
        /// manual selectors P1 to P3, and right also adds the FM selectors. InitMode and
        /// OnModeChanged map the manual and FM flags onto these positions.
        /// </summary>
        private const SelectorValue ModeAuto = SelectorValue.Left;
        private const SelectorValue ModeAutoMan = SelectorValue.Center;
        private const SelectorValue ModeAutoManFM = SelectorValue.Right;

        #region GUI components

        /// <summary>
        /// Owns imageSet, which is built with this container, so both are released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private CheckBox checkBoxEasyFM;
        private CheckBox checkBoxEasyPhone;
        private ComboBox comboEasyFM;
        private ComboBox comboEasyPhone;

        /// <summary>
        /// The three manual program selectors share one display order, _comfProgOrderP123.
        /// </summary>
        private TwoLineComboBox comboP1;
        private TwoLineComboBox comboP2;
        private TwoLineComboBox comboP3;

        /// <summary>
        /// panelFM sits inside panelSelectors, so the FM combos can be seen only while
        /// panelSelectors is visible too.
        /// </summary>
        private System.Windows.Forms.Panel panelFM;
        private TwoLineComboBox comboFM;
        private TwoLineComboBox comboFM_M;

        private Button buttonCancel;
        private Button buttonOK;
        private Label labelEasyPhoneSymbol;
        private Label labelEasyPhoneSide;
        private Label labelEasyFMSymbol;
        private Label labelEasyFMSide;
        private Label labelBasePrograms;                       
        private CaptionPanel captionPanelAdditionalPrograms;
        private CaptionPanel captionPanelAutoPilot;
        private CaptionPanel captionPanelProgramStructure;
        private ModeSelector modeSelector;
        private System.Windows.Forms.Panel panelSelectors;                       
        private Label labelBaseProgramList;
        private Label label1;                       
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Button buttonRemoteControl;
        private PictureBox pictureBoxCheck;
        private ZalleRo.AppPlatform.Gui.Panel panelRemoteControl;
        private ImageSet imageSet;
        private Label labelEasyPhone;
        private Label labelEasyFM;
        private FALogExtenderProvider faLogExtenderProvider1;

        #endregion

        /// <summary>
        /// InitializeComponent must run before the mode texts are set, and both _fitting and
        /// _programMgr must be assigned before InitForm, which reads them throughout. The wait
        /// cursor and the time measurement cover all of this setup.
        /// </summary>
        public FormProgramManager()
        {
            using (AppCursor.Wait())
            using (new MeasureTime(MeasureTime.Types.ProgramManagerDialog))
            {
                InitializeComponent();
                modeSelector.TextCenter = GuiStrings.GetString("modeSelector.TextCenter");
                modeSelector.TextLeft = GuiStrings.GetString("modeSelector.TextLeft");
                modeSelector.TextRight = GuiStrings.GetString("modeSelector.TextRight");
                
                // Both fields are readonly, so the form stays bound to the fitting and program
                // manager that are current when it is constructed.
                _fitting = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both);
                _programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
                
				InitForm();				
            }
        }		

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only managed components are released, and only when called with disposing true.
            if( disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgramManager));
            this.labelEasyFMSymbol = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyFMSide = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyPhoneSymbol = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyPhoneSide = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyPhone = new ZalleRo.AppPlatform.Gui.Label();
            this.labelBasePrograms = new ZalleRo.AppPlatform.Gui.Label();
            this.comboEasyFM = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.comboEasyPhone = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.checkBoxEasyFM = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.checkBoxEasyPhone = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.comboP3 = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.comboP2 = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.comboP1 = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.panelFM = new System.Windows.Forms.Panel();
            this.label6 = new ZalleRo.AppPlatform.Gui.Label();
            this.label5 = new ZalleRo.AppPlatform.Gui.Label();
            this.comboFM = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.comboFM_M = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.captionPanelAdditionalPrograms = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panelSelectors = new System.Windows.Forms.Panel();
            this.label4 = new ZalleRo.AppPlatform.Gui.Label();
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.captionPanelAutoPilot = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.labelEasyFM = new ZalleRo.AppPlatform.Gui.Label();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.labelBaseProgramList = new ZalleRo.AppPlatform.Gui.Label();
            this.captionPanelProgramStructure = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panelRemoteControl = new ZalleRo.AppPlatform.Gui.Panel();
            this.pictureBoxCheck = new ZalleRo.AppPlatform.Gui.PictureBox();
            this.buttonRemoteControl = new ZalleRo.AppPlatform.Gui.Button();
            this.modeSelector = new ZalleRo.AppPlatform.Gui.ModeSelector();
            this.imageSet = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyFM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP1)).BeginInit();
            this.panelFM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFM_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).BeginInit();
            this.captionPanelAdditionalPrograms.SuspendLayout();
            this.panelSelectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).BeginInit();
            this.captionPanelAutoPilot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelProgramStructure)).BeginInit();
            this.captionPanelProgramStructure.SuspendLayout();
            this.panelRemoteControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheck)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.BackColor = System.Drawing.Color.Silver;
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // labelEasyFMSymbol
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyFMSymbol, null);
            resources.ApplyResources(this.labelEasyFMSymbol, "labelEasyFMSymbol");
            this.labelEasyFMSymbol.Name = "labelEasyFMSymbol";
            // 
            // labelEasyFMSide
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyFMSide, null);
            this.labelEasyFMSide.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelEasyFMSide, "labelEasyFMSide");
            this.labelEasyFMSide.Name = "labelEasyFMSide";
            // 
            // labelEasyPhoneSymbol
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyPhoneSymbol, null);
            resources.ApplyResources(this.labelEasyPhoneSymbol, "labelEasyPhoneSymbol");
            this.labelEasyPhoneSymbol.Name = "labelEasyPhoneSymbol";
            // 
            // labelEasyPhoneSide
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyPhoneSide, null);
            this.labelEasyPhoneSide.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.labelEasyPhoneSide, "labelEasyPhoneSide");
            this.labelEasyPhoneSide.Name = "labelEasyPhoneSide";
            // 
            // labelEasyPhone
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyPhone, null);
            this.labelEasyPhone.FontStyle = System.Drawing.FontStyle.Bold;
            resources.ApplyResources(this.labelEasyPhone, "labelEasyPhone");
            this.labelEasyPhone.Name = "labelEasyPhone";
            // 
            // labelBasePrograms
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelBasePrograms, null);
            this.labelBasePrograms.FontStyle = System.Drawing.FontStyle.Bold;
            resources.ApplyResources(this.labelBasePrograms, "labelBasePrograms");
            this.labelBasePrograms.Name = "labelBasePrograms";
            // 
            // comboEasyFM
            // 
            this.comboEasyFM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboEasyFM, "Easy FM");
            resources.ApplyResources(this.comboEasyFM, "comboEasyFM");
            this.comboEasyFM.Name = "comboEasyFM";
            // 
            // comboEasyPhone
            // 
            this.comboEasyPhone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboEasyPhone, "Easy Phone");
            resources.ApplyResources(this.comboEasyPhone, "comboEasyPhone");
            this.comboEasyPhone.Name = "comboEasyPhone";
            // 
            // checkBoxEasyFM
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxEasyFM, "AutoPilot EasyFM");
            resources.ApplyResources(this.checkBoxEasyFM, "checkBoxEasyFM");
            this.checkBoxEasyFM.Name = "checkBoxEasyFM";
            // 
            // checkBoxEasyPhone
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxEasyPhone, "AutoPilot EasyPhone");
            resources.ApplyResources(this.checkBoxEasyPhone, "checkBoxEasyPhone");
            this.checkBoxEasyPhone.Name = "checkBoxEasyPhone";
            // 
            // comboP3
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboP3, null);
            resources.ApplyResources(this.comboP3, "comboP3");
            this.comboP3.Name = "comboP3";
            // 
            // comboP2
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboP2, null);
            resources.ApplyResources(this.comboP2, "comboP2");
            this.comboP2.Name = "comboP2";
            // 
            // comboP1
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboP1, null);
            resources.ApplyResources(this.comboP1, "comboP1");
            this.comboP1.Name = "comboP1";
            // 
            // panelFM
            // 
            this.panelFM.Controls.Add(this.label6);
            this.panelFM.Controls.Add(this.label5);
            this.panelFM.Controls.Add(this.comboFM);
            this.panelFM.Controls.Add(this.comboFM_M);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelFM, null);
            resources.ApplyResources(this.panelFM, "panelFM");
            this.panelFM.Name = "panelFM";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label6, null);
            this.label6.FontStyle = System.Drawing.FontStyle.Bold;
            this.label6.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.label6.RoundBackground = true;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label5, null);
            this.label5.FontStyle = System.Drawing.FontStyle.Bold;
            this.label5.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.RoundBackground = true;
            // 
            // comboFM
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFM, null);
            resources.ApplyResources(this.comboFM, "comboFM");
            this.comboFM.Name = "comboFM";
            // 
            // comboFM_M
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboFM_M, null);
            resources.ApplyResources(this.comboFM_M, "comboFM_M");
            this.comboFM_M.Name = "comboFM_M";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonCancel, "Button Cancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonOK, "Button OK");
            this.buttonOK.Name = "buttonOK";
            // 
            // captionPanelAdditionalPrograms
            // 
            this.captionPanelAdditionalPrograms.ButtonImage = null;
            this.captionPanelAdditionalPrograms.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelAdditionalPrograms.Controls.Add(this.panelSelectors);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelAdditionalPrograms, null);
            resources.ApplyResources(this.captionPanelAdditionalPrograms, "captionPanelAdditionalPrograms");
            this.captionPanelAdditionalPrograms.Name = "captionPanelAdditionalPrograms";
            this.captionPanelAdditionalPrograms.TextHeight = 20;
            // 
            // panelSelectors
            // 
            this.panelSelectors.Controls.Add(this.label4);
            this.panelSelectors.Controls.Add(this.label3);
            this.panelSelectors.Controls.Add(this.label2);
            this.panelSelectors.Controls.Add(this.comboP3);
            this.panelSelectors.Controls.Add(this.panelFM);
            this.panelSelectors.Controls.Add(this.comboP1);
            this.panelSelectors.Controls.Add(this.comboP2);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelSelectors, null);
            resources.ApplyResources(this.panelSelectors, "panelSelectors");
            this.panelSelectors.Name = "panelSelectors";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label4, null);
            this.label4.FontStyle = System.Drawing.FontStyle.Bold;
            this.label4.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.label4.RoundBackground = true;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label3, null);
            this.label3.FontStyle = System.Drawing.FontStyle.Bold;
            this.label3.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.RoundBackground = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label2, null);
            this.label2.FontStyle = System.Drawing.FontStyle.Bold;
            this.label2.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.RoundBackground = true;
            // 
            // captionPanelAutoPilot
            // 
            this.captionPanelAutoPilot.ButtonImage = null;
            this.captionPanelAutoPilot.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyFM);
            this.captionPanelAutoPilot.Controls.Add(this.label1);
            this.captionPanelAutoPilot.Controls.Add(this.labelBaseProgramList);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyPhoneSymbol);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyPhoneSide);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyPhone);
            this.captionPanelAutoPilot.Controls.Add(this.labelBasePrograms);
            this.captionPanelAutoPilot.Controls.Add(this.comboEasyFM);
            this.captionPanelAutoPilot.Controls.Add(this.comboEasyPhone);
            this.captionPanelAutoPilot.Controls.Add(this.checkBoxEasyFM);
            this.captionPanelAutoPilot.Controls.Add(this.checkBoxEasyPhone);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyFMSymbol);
            this.captionPanelAutoPilot.Controls.Add(this.labelEasyFMSide);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelAutoPilot, null);
            resources.ApplyResources(this.captionPanelAutoPilot, "captionPanelAutoPilot");
            this.captionPanelAutoPilot.Name = "captionPanelAutoPilot";
            this.captionPanelAutoPilot.TextHeight = 20;
            // 
            // labelEasyFM
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyFM, null);
            this.labelEasyFM.FontStyle = System.Drawing.FontStyle.Bold;
            resources.ApplyResources(this.labelEasyFM, "labelEasyFM");
            this.labelEasyFM.Name = "labelEasyFM";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.DimGray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.label1, null);
            this.label1.FontStyle = System.Drawing.FontStyle.Bold;
            this.label1.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.RoundBackground = true;
            // 
            // labelBaseProgramList
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelBaseProgramList, null);
            resources.ApplyResources(this.labelBaseProgramList, "labelBaseProgramList");
            this.labelBaseProgramList.Name = "labelBaseProgramList";
            // 
            // captionPanelProgramStructure
            // 
            this.captionPanelProgramStructure.ButtonImage = null;
            this.captionPanelProgramStructure.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelProgramStructure.Controls.Add(this.panelRemoteControl);
            this.captionPanelProgramStructure.Controls.Add(this.modeSelector);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelProgramStructure, null);
            resources.ApplyResources(this.captionPanelProgramStructure, "captionPanelProgramStructure");
            this.captionPanelProgramStructure.Name = "captionPanelProgramStructure";
            this.captionPanelProgramStructure.TextHeight = 20;
            // 
            // panelRemoteControl
            // 
            this.panelRemoteControl.BackColor = System.Drawing.Color.Silver;
            this.panelRemoteControl.Controls.Add(this.pictureBoxCheck);
            this.panelRemoteControl.Controls.Add(this.buttonRemoteControl);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelRemoteControl, null);
            resources.ApplyResources(this.panelRemoteControl, "panelRemoteControl");
            this.panelRemoteControl.Name = "panelRemoteControl";
            // 
            // pictureBoxCheck
            // 
            this.pictureBoxCheck.BackColor = System.Drawing.Color.Gray;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.pictureBoxCheck, null);
            resources.ApplyResources(this.pictureBoxCheck, "pictureBoxCheck");
            this.pictureBoxCheck.Name = "pictureBoxCheck";
            this.pictureBoxCheck.TabStop = false;
            // 
            // buttonRemoteControl
            // 
            this.buttonRemoteControl.BorderSize = 3;
            this.buttonRemoteControl.DisabledBackColor = System.Drawing.Color.Transparent;
            this.buttonRemoteControl.DisabledForeColor = System.Drawing.Color.Black;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.buttonRemoteControl, null);
            resources.ApplyResources(this.buttonRemoteControl, "buttonRemoteControl");
            this.buttonRemoteControl.Name = "buttonRemoteControl";
            // 
            // modeSelector
            // 
            resources.ApplyResources(this.modeSelector, "modeSelector");
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.modeSelector, "Program Structure");
            this.modeSelector.Name = "modeSelector";
            // 
            // imageSet
            // 
            this.imageSet.Images.AddRange(new Image[] {
                                                                    ((System.Drawing.Image)(resources.GetObject("imageSet.Images")))});
            this.imageSet.ImageSize = new System.Drawing.Size(24, 24);
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Program Manager";
            // 
            // FormProgramManager
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.captionPanelProgramStructure);
            this.Controls.Add(this.captionPanelAutoPilot);
            this.Controls.Add(this.captionPanelAdditionalPrograms);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormProgramManager";
            this.Controls.SetChildIndex(this.captionPanelAdditionalPrograms, 0);
            this.Controls.SetChildIndex(this.captionPanelAutoPilot, 0);
            this.Controls.SetChildIndex(this.captionPanelProgramStructure, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyFM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP1)).EndInit();
            this.panelFM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboFM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFM_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).EndInit();
            this.captionPanelAdditionalPrograms.ResumeLayout(false);
            this.panelSelectors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).EndInit();
            this.captionPanelAutoPilot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelProgramStructure)).EndInit();
            this.captionPanelProgramStructure.ResumeLayout(false);
            this.panelRemoteControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCheck)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Initialisation

        /// <summary>
        /// Preferred display order for P1 to P3. FillSelectorUI walks this list and takes the first
        /// possible item of each type, except for Surround and Unknown, where it takes every
        /// matching item. A type missing from the list is shown only if it is the selector's
        /// current item.
        /// </summary>
        private static readonly object[]
            _comfProgOrderP123
                = new object[]
                    {
                        ProgramTypeBaseType.Omni,
                        ProgramTypeBaseType.DirAdapt,
                        ProgramTypeBaseType.ZoomInfo,
                        ProgramTypeBaseType.ZoomTuning,
                        ProgramTypeBaseType.HP,
                        ProgramTypeBaseType.Cellular,
                        ProgramTypeBaseType.Speech,
                        ProgramTypeBaseType.Speech_in_Noise,
						ProgramTypeBaseType.Surround,
						ProgramTypeBaseType.Unknown
						};
        
		/// <summary>
		/// Display order for the two FM selectors. It puts the FM types first and then falls back
		/// to the speech and microphone types.
		/// </summary>
		private static readonly object[]
            _comfProgOrderFM
                = new object[]
                    {
                        ProgramTypeBaseType.FM, ProgramTypeBaseType.FM_Plus, ProgramTypeBaseType.Speech,
                        ProgramTypeBaseType.Speech_in_Noise, ProgramTypeBaseType.Omni, ProgramTypeBaseType.DirAdapt,
                        ProgramTypeBaseType.ZoomInfo, ProgramTypeBaseType.ZoomTuning, ProgramTypeBaseType.Unknown
                    };

        /// <summary>
        /// Display order for the EasyPhone selector; only these types can appear in its combo.
        /// </summary>
        private static readonly object[]
            _comfProgOrderEasyPhone
                = new object[]
                    {
                        ProgramTypeBaseType.Cellular, ProgramTypeBaseType.Speech,
						ProgramTypeBaseType.Speech_in_Noise, ProgramTypeBaseType.Unknown
                    };
					

        /// <summary>
        /// Display order for the EasyFM selector: the two FM types, then Unknown.
        /// </summary>
        private static readonly object[]
            _comfProgOrderEasyFM = new object[] {ProgramTypeBaseType.FM, ProgramTypeBaseType.FM_Plus, ProgramTypeBaseType.Unknown};

        /// <summary>
        /// Fitting for both sides; the code reads its binaural, remote control and telecoil
        /// properties.
        /// </summary>
        private readonly IFittingNode _fitting;
        private readonly IProgramManagerNode _programMgr;

        /// <summary>
        /// Used to manage the GUI strings of the program selectors
        /// </summary>
        private readonly ListDictionary _selectorComboBoxDict = new ListDictionary();

        /// <summary>
        /// Used to manage the ordering of the GUI strings of the program selectors
        /// </summary>
        private readonly ListDictionary _selectorProgramOrderDict = new ListDictionary();

        /// <summary>
        /// The mode flags as last applied to the program manager. OnModeChanged compares new
        /// requests against them and acts only on a difference.
        /// </summary>
        private bool _hasManualProgramsSelected;
        private bool _hasFMProgramsSelected;
        /// <summary>
        /// The "ever had" flags record whether a mode has been active during this dialog's life.
        /// Their only use is to make SetToDefault run the first time a mode is turned on, and not
        /// again.
        /// </summary>
        private bool _everHadManualProgramsSelected;
        private bool _everHadFMProgramsSelected;
        /// <summary>
        /// True while FillSelectorUI repopulates a combo, so DoSelectedValueChanged ignores the
        /// selection events this causes.
        /// </summary>
        private bool _isFilling;

        //GUI data members
        private readonly string _DynamicProgramMark = "*";


        /// <summary>
        /// The order matters. AddSelector fills the dictionaries that FillAll and
        /// UpdateDynamicMarks iterate. InitMode and InitSelectorUIsVisibility set the mode and the
        /// checkbox states before SubscribeForGUIEvents attaches the mode and checkbox handlers, so
        /// these setup changes do not write back to the program manager.
        /// </summary>
        private void InitForm()
        {
            // ListDictionary enumerates in insertion order, so the selectors are always refilled
            // and marked in the order P1, P2, P3, FMMic, FMIn, EasyPhone, EasyFM.
            AddSelector(ProgramSelectorID.P1, comboP1, _comfProgOrderP123);
            AddSelector(ProgramSelectorID.P2, comboP2, _comfProgOrderP123);
            AddSelector(ProgramSelectorID.P3, comboP3, _comfProgOrderP123);
            AddSelector(ProgramSelectorID.FMMic, comboFM_M, _comfProgOrderFM);
            AddSelector(ProgramSelectorID.FMIn, comboFM, _comfProgOrderFM);
            AddSelector(ProgramSelectorID.EasyPhone, comboEasyPhone, _comfProgOrderEasyPhone);
            AddSelector(ProgramSelectorID.EasyFM, comboEasyFM, _comfProgOrderEasyFM);

            // The remote control optimization panel is shown only for fittings with a remote
            // control, and only at startup.
            panelRemoteControl.Visible = _fitting.HasRemoteControl;
            
            InitMode();
            InitSelectorUIsVisibility();
            ShowEasyPhoneSide();
            ShowEasyFMSide();

            FillAll();
            UpdateDynamicMarks();
            SubscribeForGUIEvents();
        }

        
        /// <summary>
        /// ListDictionary.Add throws on a duplicate key, so each selector id can be registered only
        /// once. The Tag stores the id so that comboSelector_ValueChanged can recover it from the
        /// sender. Each selector gets its own ArrayList copy of the shared order array.
        /// </summary>
        private void AddSelector(ProgramSelectorID id, ComboBox cb, object[] programOrder)
        {
            _selectorComboBoxDict.Add(id, cb);
            _selectorProgramOrderDict.Add(id, new ArrayList(programOrder));
            cb.Tag = id;
            cb.SelectedValueChanged += comboSelector_ValueChanged;
        }

        /// <summary>
        /// Pending UI messages are processed first, and then every combo and the base program list
        /// are rebuilt under a wait cursor. The check image shows that the manager is optimized for
        /// remote control, and the button is disabled once that flag is set.
        /// </summary>
        private void FillAll()
        {
            GuiTools.ProcessPendingMessages(true);
            
            using (AppCursor.Wait())
            {
                FillSelectorUIs();
                FillBaseProgramList();
                bool optimizedForRemoteControl = _programMgr.OptimizedForRemoteControl;
                pictureBoxCheck.Image = optimizedForRemoteControl ? imageSet.Images[0] : null;
                buttonRemoteControl.Enabled = !optimizedForRemoteControl;
            }
        }

        /// <summary>
        /// Rebuilds the text from scratch on each call, one "- name" line per auto pilot program.
        /// An empty list leaves the label blank.
        /// </summary>
        private void FillBaseProgramList()
        {
            labelBaseProgramList.Text = "";
            foreach (IProgramItem programItem in _programMgr.GetAutoPilotProgramItems())
            {
                labelBaseProgramList.Text += "- " + GuiStrings.GetString(programItem) + Environment.NewLine;
            }
        }

        /// <summary>
        /// The side label appears only for a binaural fitting whose EasyPhone sniffer side is Left
        /// or Right. It takes that side's text and colour; Both or any other side hides it. This
        /// runs once from InitForm and is not refreshed after later changes.
        /// </summary>
        private void ShowEasyPhoneSide()
        {
            if (_programMgr.HasProgramSelector(ProgramSelectorID.EasyPhone))
            {
                Side side = _programMgr.GetSnifferSide(ProgramSelectorID.EasyPhone);
                if (_fitting.IsBinaural && (side == Side.Left || side == Side.Right))
                {
                    if (side == Side.Left)
                    {
                        labelEasyPhoneSide.Text = GuiStrings.GetString("SideLabel.L");
                        labelEasyPhoneSide.ForeColor = SideColor.GetLeft();
                        labelEasyPhoneSide.Visible = true;
                    }
                    else
                    {
                        labelEasyPhoneSide.Text = GuiStrings.GetString("SideLabel.R");
                        labelEasyPhoneSide.ForeColor = SideColor.GetRight();
                        labelEasyPhoneSide.Visible = true;
                    }
                }
                else
                {
                    labelEasyPhoneSide.Visible = false;
                }
            }
            else
            {
                labelEasyPhoneSide.Visible = false;
            }
        }

        private void ShowEasyFMSide()
        {
            // Unlike EasyPhone, the EasyFM side label also requires the sniffer to be enabled.
            if ((_programMgr.HasProgramSelector(ProgramSelectorID.EasyFM)) && _programMgr.IsSnifferEnabled(ProgramSelectorID.EasyFM))
            {
                Side side = _programMgr.GetSnifferSide(ProgramSelectorID.EasyFM);
                if (_fitting.IsBinaural && (side == Side.Left || side == Side.Right))
                {
                    if (side == Side.Left)
                    {
                        labelEasyFMSide.Text = GuiStrings.GetString("SideLabel.L");
                        labelEasyFMSide.ForeColor = SideColor.GetLeft();
                        labelEasyFMSide.Visible = true;
                    }
                    else
                    {
                        labelEasyFMSide.Text = GuiStrings.GetString("SideLabel.R");
                        labelEasyFMSide.ForeColor = SideColor.GetRight();
                        labelEasyFMSide.Visible = true;
                    }
                }
                else
                {
                    labelEasyFMSide.Visible = false;
                }
            }
            else
            {
                labelEasyFMSide.Visible = false;
            }
        }

        /// <summary>
        /// Hides and unchecks the controls of an Easy selector the manager does not have. The
        /// Checked change happens before the checkbox handlers are attached, so it does not call
        /// DisableSniffer.
        /// </summary>
        private void InitSelectorUIsVisibility()
        {
            bool hasEasyPhoneSelector = _programMgr.HasProgramSelector(ProgramSelectorID.EasyPhone);
            bool hasEasyFMSelector = _programMgr.HasProgramSelector(ProgramSelectorID.EasyFM);

            if (!hasEasyPhoneSelector)
            {
                checkBoxEasyPhone.Checked = false;
                checkBoxEasyPhone.Visible = false;
                comboEasyPhone.Visible = false;
                labelEasyPhone.Visible = false;
                labelEasyPhoneSymbol.Visible = false;
            }
            if (!hasEasyFMSelector)
            {
                checkBoxEasyFM.Checked = false;
                checkBoxEasyFM.Visible = false;
                comboEasyFM.Visible = false;
                labelEasyFM.Visible = false;
                labelEasyFMSymbol.Visible = false;
            }
        }

        private void SubscribeForGUIEvents()
        {
            buttonRemoteControl.Click += buttonRemoteControl_Click;
            modeSelector.SelectorChanged += modeSelector_SelectorChanged;
            checkBoxEasyFM.CheckedChanged += checkBoxEasyFM_CheckedChanged;
            checkBoxEasyPhone.CheckedChanged += checkBoxEasyPhone_CheckedChanged;
        }

        /// <summary>
        /// Refills each registered combo with its own selector id, in registration order.
        /// </summary>
        private void FillSelectorUIs()
        {
            foreach (ProgramSelectorID id in _selectorComboBoxDict.Keys)
            {
                FillSelectorUI((ComboBox) _selectorComboBoxDict[id], id);
            }
        }

        /// <summary>
        /// If the manager returns no current item for the selector, the combo is left exactly as it
        /// was.
        /// </summary>
        private void FillSelectorUI(ComboBox cb, ProgramSelectorID selector)
        {
            IProgramItem curItem = _programMgr.GetProgramItem(selector);
            if (curItem != null)
            {
                _isFilling = true;
                cb.BeginUpdate();
                var possibleItems = new ArrayList(_programMgr.GetPossibleProgramItems(selector));
                var sortedItems = new ArrayList();
                // Builds the display list by order type rather than by the manager's order.
                // Example: possible items [Speech, Omni, Omni] with the P1 to P3 order give [Omni,
                // Speech], because the inner loop breaks after the first Omni match; Surround and
                // Unknown keep every match.
                foreach (ProgramTypeBaseType order in _selectorProgramOrderDict[selector] as ArrayList)
                {
                    foreach (IProgramItem possibleItem in possibleItems)
                    {
                        if (order.Equals(possibleItem.Type))
                        {
                            sortedItems.Add(possibleItem);
                            if (order != ProgramTypeBaseType.Surround && order != ProgramTypeBaseType.Unknown)
                            {
                                break;
                            }  
                        }
                    }
                }
                // A current item outside the allowed order is appended at the end so that it can
                // still be shown as selected, unless its type is Unknown.
                if ((!ProgramItem.Contains(sortedItems, curItem)) && (curItem.Type != ProgramTypeBaseType.Unknown))
                {
                    sortedItems.Add(curItem);
                }
                InitComboBox(cb, sortedItems, curItem);
                // For EasyPhone and EasyFM, the checkbox is enabled only if there are items and
                // the manager enables the selector. It is checked only if it is enabled and the
                // sniffer is on, and the combo and its symbol label follow the checkbox. Once the
                // handlers are attached, a change to Checked here runs the checkbox handler's
                // EnableSniffer or DisableSniffer call; only its DoSelectedValueChanged step is
                // held back by _isFilling.
                var checkBox = GetCheckBox(selector);
                if (checkBox!=null)
                {
                    checkBox.Enabled = sortedItems.Count > 0 && _programMgr.IsSelectorEnabled(selector);
                    checkBox.Checked = checkBox.Enabled && _programMgr.IsSnifferEnabled(selector);
                    cb.Enabled=checkBox.Checked;
                    GetSymbol(selector).Visible = cb.Enabled;
                }
                else
                {
                    cb.Enabled = sortedItems.Count > 0;
                }

                // If InitComboBox matched no entry, the first entry is selected so that a
                // non-empty combo always shows a choice.
                if ((cb.SelectedIndex == -1) && (cb.Items.Count > 0))
                {
                    cb.SelectedIndex = 0;
                }

                cb.EndUpdate();
                _isFilling = false;
            }
        }


        /// <summary>
        /// Appends " *" to entries whose program is not among the auto pilot programs, and is not
        /// Unknown, to mark it as dynamically added. The marks are added to the existing keys, so
        /// this runs right after FillAll has rebuilt the entries.
        /// </summary>
        private void UpdateDynamicMarks()
        {
            var dynamicItems = new ArrayList();
            var programItems = new ArrayList(_programMgr.GetAutoPilotProgramItems());
            // sets the actual program items in the combobox 
            foreach (ProgramSelectorID selectorId in _selectorComboBoxDict.Keys)
            {
                ComboBox cb = _selectorComboBoxDict[selectorId] as ComboBox;
                var selectedItem = cb.SelectedItem as ListEntry;
                // First pass: only enabled combos with a selection are checked. A dynamic program
                // is marked only in the first selector, in registration order, that has it
                // selected. Example: if P1 and P2 both select the same non-auto-pilot program,
                // only P1's entry gets the mark.
                if ((cb.Enabled) && (selectedItem != null))
                {
                    var selectedProgram = selectedItem.Value as IProgramItem;
                    if (!ProgramItem.Contains(programItems, selectedProgram) &&
                        !ProgramItem.Contains(dynamicItems, selectedProgram) &&
                        selectedProgram.Type != ProgramTypeBaseType.Unknown)
                    {
                        // program is dynamically added to this selector
                        selectedItem.Key = selectedItem.Key + " " + _DynamicProgramMark;
                        dynamicItems.Add(selectedProgram);
                    }
                    cb.SetAutoDropDownWidth();
                }
            }

            //sets possible program items in the combobox 
            foreach (ProgramSelectorID selectorId in _selectorComboBoxDict.Keys)
            {
                ComboBox cb = _selectorComboBoxDict[selectorId] as ComboBox;
                foreach (ListEntry item in cb.Items)
                {
                    var itemProgram = item.Value as IProgramItem;
                    if (!ProgramItem.Contains(programItems, itemProgram) &&
                        !ProgramItem.Contains(dynamicItems, itemProgram) &&
                        itemProgram.Type != ProgramTypeBaseType.Unknown)
                    {
                        // program is dynamically added to this selector
                        item.Key = item.Key + " " + _DynamicProgramMark;
                    }
                }
                cb.SetAutoDropDownWidth();
            }
        }


        /// <summary>
        /// Adds the entries to the specified ComboBox and selectes the specified value.
        /// </summary>
        private void InitComboBox(ComboBox cb, ArrayList entries, IProgramItem selectedValue)
        {
            cb.Items.Clear();
            foreach (IProgramItem entry in entries)
            {
                string key = GuiStrings.GetString(entry);
                if (_fitting.IsBinaural && (_programMgr.GetProgramItemSide(entry) != Side.Both))
                {
                    key += " (" + GuiStrings.GetString(_programMgr.GetProgramItemSide(entry).ToString()) + ")";
                }
                var lentry = new ListEntry(key, entry);
                cb.Items.Add(lentry);
                if (entry.EqualsBasic(selectedValue))
                {
                    cb.SelectedItem = lentry;
                }
            }
            cb.SetAutoDropDownWidth();
        }

        /// <summary>
        /// Only the EasyPhone and EasyFM selectors have checkboxes; any other id gives null, and
        /// FillSelectorUI takes that to mean a plain selector.
        /// </summary>
        private CheckBox GetCheckBox(ProgramSelectorID selector)
        {
            if (selector == ProgramSelectorID.EasyPhone)
            {
                return checkBoxEasyPhone;
            }
            if (selector == ProgramSelectorID.EasyFM)
            {
                return checkBoxEasyFM;
            }
            return null;
        }

        /// <summary>
        /// Maps the same two ids as GetCheckBox, so FillSelectorUI calls it only after a non-null
        /// checkbox.
        /// </summary>
        private Label GetSymbol(ProgramSelectorID selector)
        {
            if (selector == ProgramSelectorID.EasyPhone)
            {
                return labelEasyPhoneSymbol;
            }
            if (selector == ProgramSelectorID.EasyFM)
            {
                return labelEasyFMSymbol;
            }
            return null;
        }

        /// <summary>
        /// Reads the mode from the manager and sets both the current and the "ever had" flags. It
        /// also disables the mode positions whose selectors (P1 and FMMic) the manager lacks. Any
        /// FM selection maps to the right position even without manual programs, because the else
        /// branch covers it.
        /// </summary>
        private void InitMode()
        {
            _hasManualProgramsSelected = _programMgr.HasManualProgramSelected;
            _hasFMProgramsSelected = _programMgr.HasFMProgramSelected;

            _everHadManualProgramsSelected = _hasManualProgramsSelected;
            _everHadFMProgramsSelected = _hasFMProgramsSelected;

            panelSelectors.Visible = _hasManualProgramsSelected || _hasFMProgramsSelected;
            panelFM.Visible = _hasFMProgramsSelected;

            if (!_programMgr.HasProgramSelector(ProgramSelectorID.P1))
            {
                modeSelector.Enable(ModeAutoMan, false);
            }

            if (!_programMgr.HasProgramSelector(ProgramSelectorID.FMMic))
            {
                modeSelector.Enable(ModeAutoManFM, false);
            }

            if (!_hasManualProgramsSelected && !_hasFMProgramsSelected)
            {
                SelectedMode = ModeAuto;
            }
            else if (_hasManualProgramsSelected && !_hasFMProgramsSelected)
            {
                SelectedMode = ModeAutoMan;
            }
            else
            {
                SelectedMode = ModeAutoManFM;
            }
        }

        #endregion

        #region GUI Event Handling

        /// <summary>
        /// Accesses the mode property of the combobox
        /// </summary>
        private SelectorValue SelectedMode
        {
            // Reads and writes the mode selector position directly; there is no cached copy.
            get { return modeSelector.Selector; }
            set { modeSelector.Selector = value; }
        }

        /// <summary>
        /// The center and right positions both turn manual programs on, and only the right one
        /// turns FM on, so FM mode always includes the manual programs.
        /// </summary>
        private void modeSelector_SelectorChanged(object sender, EventArgs e)
        {
            OnModeChanged(SelectedMode != ModeAuto, SelectedMode == ModeAutoManFM);
            FillAll();
            UpdateDynamicMarks();
            
            FALogHelper.TraceProgramStructure(TraceAction.ProgramStructureChanged, this);
        }

        private void buttonRemoteControl_Click(object sender, EventArgs e)
        {
            // Optimizing for remote control forces manual programs on and keeps the FM state. The
            // flag is set on the manager after the mode change, and FillAll then disables the
            // button and shows the check image.
            OnModeChanged(true, _hasFMProgramsSelected);
            _programMgr.OptimizedForRemoteControl = true;
            FillAll();
            UpdateDynamicMarks();
            
            // Logging runs only if all fitting actions are logged, and any exception it throws is
            // swallowed so that it cannot undo or interrupt the change already made. The logged
            // value comes from the check image that FillAll just set.
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    var strVal = pictureBoxCheck.Image != null ? "True" : "False";
                    FALogHelper.TraceCommand(TraceAction.OptimizeProgramsForRemoteControl, this,
                                             new TraceParam("OptimizeStructureForRemoteControl", strVal));
                    FALogHelper.TraceProgramStructure(TraceAction.ProgramStructureChanged, this); 
                }
            }
            catch
            {
            }            
        }

        /// <summary>
        /// Does nothing unless at least one of the two flags differs from the current state.
        /// Otherwise it sets the selector position and panel visibility for the new combination,
        /// then updates the manager separately for each flag that changed.
        /// </summary>
        private void OnModeChanged(bool hasManualProgramsSelected, bool hasFMProgramsSelected)
        {
            if ((_hasManualProgramsSelected != hasManualProgramsSelected) ||
                (_hasFMProgramsSelected != hasFMProgramsSelected))
            {
                if (!hasManualProgramsSelected && !hasFMProgramsSelected)
                {
                    // we're in auto mode

                    SelectedMode = ModeAuto;
                    panelSelectors.Visible = false;
                    panelFM.Visible = false;
                }

                else if (hasManualProgramsSelected && !hasFMProgramsSelected)
                {
                    // we're in manual mode
                    SelectedMode = ModeAutoMan;
                    panelSelectors.Visible = true;
                    panelFM.Visible = false;
                }
                else
                {
                    // we're in FM mode
                    SelectedMode = ModeAutoManFM;
                    panelSelectors.Visible = true;
                    panelFM.Visible = true;
                }

                // Turning manual programs on restores the last P1 to P3 selections. The first time
                // this happens in this dialog, it also resets P1 to its default. Turning them off
                // clears all three. The flag is stored only after the manager calls.
                if (_hasManualProgramsSelected != hasManualProgramsSelected)
                {
                    if (hasManualProgramsSelected)
                    {
                        _programMgr.RestoreLastSelectedItem(ProgramSelectorID.P1);
                        _programMgr.RestoreLastSelectedItem(ProgramSelectorID.P2);
                        _programMgr.RestoreLastSelectedItem(ProgramSelectorID.P3);

                        if (!_everHadManualProgramsSelected)
                        {
                            _programMgr.SetToDefault(ProgramSelectorID.P1);
                            _everHadManualProgramsSelected = true;
                        }
                    }
                    else
                    {
                        _programMgr.SetNone(ProgramSelectorID.P1);
                        _programMgr.SetNone(ProgramSelectorID.P2);
                        _programMgr.SetNone(ProgramSelectorID.P3);
                    }
                    _hasManualProgramsSelected = hasManualProgramsSelected;
                }

                if (_hasFMProgramsSelected != hasFMProgramsSelected)
                {
                    if (hasFMProgramsSelected)
                    {
                        _programMgr.RestoreLastSelectedItem(ProgramSelectorID.FMMic);
                        _programMgr.RestoreLastSelectedItem(ProgramSelectorID.FMIn);

                        // FM defaults are applied on the first FM activation only for the ITE
                        // style or when the fitting has a telecoil. In every case the "ever had"
                        // flag is then set, so defaults are never tried again in this dialog.
                        if (!_everHadFMProgramsSelected)
                        {
                            if (GetHIStyle() == Style.ITE || _fitting.HasTCoil)
                            {
                                _programMgr.SetToDefault(ProgramSelectorID.FMMic);
                                _programMgr.SetToDefault(ProgramSelectorID.FMIn);
                            }
                            _everHadFMProgramsSelected = true;
                        }
                    }
                    else
                    {
                        _programMgr.SetNone(ProgramSelectorID.FMMic);
                        _programMgr.SetNone(ProgramSelectorID.FMIn);
                    }
                    _hasFMProgramsSelected = hasFMProgramsSelected;
                }
            }
        }


        /// <summary>
        /// Returns the style of the first side in Side.Sides that has selection info. If no side
        /// has any, it throws, and that exception leaves OnModeChanged partway through its update.
        /// </summary>
        private static Style GetHIStyle()
        {            
            foreach (ESide eSide in Side.Sides)
            {
                var side = (Side) eSide;
                IHiSelectionInfo sideInfo = CommonData.CurrentHiSelectionInfo[(int) side];
                if (sideInfo != null)
                {
                    return sideInfo.Style;
                }
            }
            throw new ChinookBaseException("Missing CurrentHiSelectionInfo");
        }

        /// <summary>
        /// The chained assignment enables the combo and shows the symbol exactly when the box is
        /// checked. The sniffer is then switched on the manager, and the combo's current choice is
        /// written back and everything is refilled.
        /// </summary>
        private void checkBoxEasyPhone_CheckedChanged(object sender, EventArgs e)
        {
            labelEasyPhoneSymbol.Visible  = comboEasyPhone.Enabled = checkBoxEasyPhone.Checked;

            if (checkBoxEasyPhone.Checked)
            {
                _programMgr.EnableSniffer(ProgramSelectorID.EasyPhone);
            }
            else
            {
                _programMgr.DisableSniffer(ProgramSelectorID.EasyPhone);
            }
            DoSelectedValueChanged(comboEasyPhone, ProgramSelectorID.EasyPhone);
        }

        private void checkBoxEasyFM_CheckedChanged(object sender, EventArgs e)
        {
            labelEasyFMSymbol.Visible = comboEasyFM.Enabled = checkBoxEasyFM.Checked;

            if (checkBoxEasyFM.Checked)
            {
                _programMgr.EnableSniffer(ProgramSelectorID.EasyFM);
            }
            else
            {
                _programMgr.DisableSniffer(ProgramSelectorID.EasyFM);
            }
            DoSelectedValueChanged(comboEasyFM, ProgramSelectorID.EasyFM);
        }

        /// <summary>
        /// The selector id comes from the Tag set in AddSelector; a combo not registered there
        /// would fail this cast.
        /// </summary>
        private void comboSelector_ValueChanged(object sender, EventArgs e)
        {
            var cb = sender as ComboBox;
            DoSelectedValueChanged(sender, (ProgramSelectorID) cb.Tag);
        }

        /// <summary>
        /// Ignored while _isFilling is set, so the selection changes made by FillSelectorUI are not
        /// written back, and FillAll does not run again from inside itself.
        /// </summary>
        private void DoSelectedValueChanged(object sender, ProgramSelectorID selector)
        {
            var cb = sender as ComboBox;
            if (!_isFilling)
            {
                UpdateProgramTypeSelector(cb, selector);
                FillAll();
                UpdateDynamicMarks();
                
				FALogHelper.TraceProgramStructure(TraceAction.ProgramStructureChanged, this);
                
			}
        }

        /// <summary>
        /// Disabled combos are skipped, so a disabled Easy selector never pushes its choice. The
        /// first SetProgramItem call passes false for its last argument. If the program is in use,
        /// the call is repeated with true, and a success is reported with a swap warning.
        /// </summary>
        private void UpdateProgramTypeSelector(ComboBox cb, ProgramSelectorID selector)
        {
            if (cb.Enabled)
            {
                var message = "";
                var selListEntry = cb.SelectedItem as ListEntry;
                var selectedItem = selListEntry.Value as IProgramItem;
                ProgramManagerErrorCodes result = _programMgr.SetProgramItem(selector, selectedItem, false, false);
                if (result == ProgramManagerErrorCodes.ProgramInUse)
                {
                    // see if we can get the programs written anyway ...
                    result = _programMgr.SetProgramItem(selector, selectedItem, false, true);
                    if (result == ProgramManagerErrorCodes.None)
                    {
                        string msg = GuiStrings.GetString("Msg.SwapProgramSelection");
                        MsgBox.Show(msg, GuiStrings.GetString("Caption.SelectProgram"), 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // A result other than None shows one warning. ProgramInUse adds a duplication
                // detail, NoMorePrograms adds the number of dynamic programs, and any other error
                // code shows the general message with an empty detail. A NoMorePrograms result
                // from the first call is not retried.
                if (result == ProgramManagerErrorCodes.ProgramInUse)
                {
                    message = GuiStrings.GetString("Msg.ProgramDuplicated", GuiStrings.GetString(selectedItem));
                }
                else if (result == ProgramManagerErrorCodes.NoMorePrograms)
                {
                    message = GuiStrings.GetString("Msg.SelectProgram.NoMoreProgramsAvailable",
                                                  _programMgr.NumberOfDynamicPrograms.ToString());
                }
                if (result != ProgramManagerErrorCodes.None)
                {
                    string msg = GuiStrings.GetString("Msg.SelectProgram",
                                                     GuiStrings.GetString(selectedItem)) +
                                 Environment.NewLine + message;
                    MsgBox.Show(msg, GuiStrings.GetString("Caption.SelectProgram"), MessageBoxButtons.OK, 
                        MessageBoxIcon.Warning);
                }
            }
        }
        #endregion

        #region Implementation of TemplateDialog Methods

        /// <summary>
        /// An OK result applies all pending program manager changes inside a Connect command for
        /// both sides and logs the applied structure. Any other result, including closing the
        /// window, calls Reset to discard them. base.OnClosing runs after either path.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                using (CommonData.FacadeRoot.Command(Command.Connect, Side.Both, false))
                {
                    _programMgr.ApplyChanges();           
                    FALogHelper.TraceProgramStructure(TraceAction.ApplyProgramStructure, this);
                }                
            }
            else
            {
                _programMgr.Reset();
            }
            base.OnClosing(e);
        }

        #endregion
    }
}
