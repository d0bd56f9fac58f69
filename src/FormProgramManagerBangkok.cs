/*
 * A dialog that lets the user choose which program item each program selector holds (P1, P2 and,
 * when the device reports no program toggle, EasyTC), switch the EasyTC sniffer on or off, and
 * pick the DSC or DWDRC fitting strategy. The constructor captures the current fitting, the
 * program manager node and the starting strategy, then InitForm registers the selector combo
 * boxes, sets visibility and fills them. A change in an enabled combo box is written straight to
 * the program manager, and then every box is refilled under the _isFilling guard. Closing with OK
 * confirms the strategy, sets it and applies the changes; any other close calls Reset on the
 * program manager.
 */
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
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using AppCommand = ZalleRo.AppFramework.GUIResource.Command;

namespace ZalleRo.FittingApp.Fentanix
{
	
	[EventsCaptureFiltering(ExtProviders=true)]
	public class FormProgramManagerBangkok : FormDialogBase
	{
		// ------------------------------------------------------------------------------------------
		#region Private Fields

		private System.ComponentModel.IContainer components;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBoxEasyPhone;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private ZalleRo.AppPlatform.Gui.Button buttonOK;
		private ZalleRo.AppPlatform.Gui.Label labelEasyPhoneSide;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelAdditionalPrograms;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelAutoPilot;
		private System.Windows.Forms.Panel panelSelectors;
		private ZalleRo.AppPlatform.Gui.Label label3;
		private ZalleRo.AppPlatform.Gui.Label labelEasyPhoneProg;
		private ZalleRo.AppPlatform.Gui.Panel panelGainModel;
		private ZalleRo.AppPlatform.Gui.Label label1;
		private ZalleRo.AppPlatform.Gui.Label label2;
		private ZalleRo.AppPlatform.Gui.Label labelSoundMaster;
		private ZalleRo.AppPlatform.Gui.TwoLineComboBox comboP1;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelEasyPhone;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonDWDRC;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonDSC;
		private ZalleRo.AppPlatform.Gui.Label labeldWDRC;
		private ZalleRo.AppPlatform.Gui.Label labeldSC;
		private BackColorPanel panelConnect;
		private BackColorPanel panelPhoneIcon;
		private BackColorPanel panelImageSignalProcessing;
		private ZalleRo.AppPlatform.Gui.Label labelEasyPhone;
		private ZalleRo.AppPlatform.Gui.TwoLineComboBox comboEasyPhone;
		private IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
		private ZalleRo.AppPlatform.Gui.TwoLineComboBox comboP2;
		#endregion

		// ------------------------------------------------------------------------------------------
		#region Private Const and Data

		private static readonly object[] _comfProgOrderP123 = new object[] {
																			  ProgramTypeBaseType.Standard, 
																			  ProgramTypeBaseType.P1, ProgramTypeBaseType.P2, ProgramTypeBaseType.P3, ProgramTypeBaseType.P4, ProgramTypeBaseType.P1Plus, ProgramTypeBaseType.P2Plus, ProgramTypeBaseType.P3Plus, ProgramTypeBaseType.P123, ProgramTypeBaseType.P123Plus, 
																			  ProgramTypeBaseType.None, 
																		  };
		/// <summary>
		/// Order for the EasyTC combo box: only the three Plus types and None are offered, plus the
		/// current item, which FillSelectorUI appends when it is missing from this list.
		/// </summary>
		private static readonly object[] _comfProgOrderEasyTC = new object[] {
																				 ProgramTypeBaseType.P1Plus, ProgramTypeBaseType.P2Plus, ProgramTypeBaseType.P3Plus, 
																				 ProgramTypeBaseType.None, 
																			 };

		/// <summary>
		/// Read once in the constructor; the fitting's IsBinaural decides whether side labels and
		/// side suffixes are shown.
		/// </summary>
		private readonly IFittingNode _fitting;
		private readonly IProgramManagerNode _programMgr;

		#endregion

		// ------------------------------------------------------------------------------------------
		#region Private Fields

		private bool _isFilling;
		/// <summary>
		/// Maps each ProgramSelectorID to its combo box. ListDictionary enumerates in insertion
		/// order, so FillAll refills P1, then P2, then EasyTC when it was added.
		/// </summary>
		private ListDictionary _selectorComboBoxDict;

		/// <summary>
		/// Per selector, its own ArrayList copy of the display order array, looked up by
		/// FillSelectorUI.
		/// </summary>
		private readonly ListDictionary _selectorProgramOrderDict = new ListDictionary();
		/// <summary>
		/// The combo box whose selection counts as the EasyTC program: comboEasyPhone when there is
		/// no program toggle, otherwise comboP2. _easyPhoneProgramSelector pairs with it.
		/// </summary>
		private ZalleRo.AppPlatform.Gui.TwoLineComboBox _comboBoxEasyPhone;
		private ProgramSelectorID _easyPhoneProgramSelector;
		/// <summary>
		/// Strategy at dialog open, compared with the radio buttons in IsFittingStrategyOK to
		/// decide whether to ask for confirmation.
		/// </summary>
		private readonly FittingStrategyType _oldFittingStrategy;

		#endregion


		// ------------------------------------------------------------------------------------------
		#region Constructors

		public FormProgramManagerBangkok()
		{
			// The wait cursor and the time measurement cover the whole build, including the first
			// fill of every combo box.
			using ((AppCursor)AppCursor.Wait())
			{
				using (new MeasureTime(MeasureTime.Types.ProgramManagerDialog))
				{
					InitializeComponent();

					// These must be set after InitializeComponent and before InitForm, which reads
					// _programMgr and _fitting throughout.
					_fitting = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both);
					_programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
					_oldFittingStrategy = FittingUtils.CurrentPatient.FittingStrategy;

					InitForm();
				}
			}
		}

		#endregion

		// ------------------------------------------------------------------------------------------
		#region Disposing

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

		// ------------------------------------------------------------------------------------------
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (FormProgramManagerBangkok));
			this.labelEasyPhoneSide = new ZalleRo.AppPlatform.Gui.Label();
			this.checkBoxEasyPhone = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.comboP2 = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
			this.comboP1 = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.captionPanelAdditionalPrograms = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.panelSelectors = new System.Windows.Forms.Panel();
			this.label3 = new ZalleRo.AppPlatform.Gui.Label();
			this.label2 = new ZalleRo.AppPlatform.Gui.Label();
			this.panelGainModel = new ZalleRo.AppPlatform.Gui.Panel();
			this.panelImageSignalProcessing = new ZalleRo.FittingApp.Fentanix.FormProgramManagerBangkok.BackColorPanel();
			this.radioButtonDWDRC = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.radioButtonDSC = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.labeldWDRC = new ZalleRo.AppPlatform.Gui.Label();
			this.labeldSC = new ZalleRo.AppPlatform.Gui.Label();
			this.labelSoundMaster = new ZalleRo.AppPlatform.Gui.Label();
			this.captionPanelAutoPilot = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.label1 = new ZalleRo.AppPlatform.Gui.Label();
			this.labelEasyPhoneProg = new ZalleRo.AppPlatform.Gui.Label();
			this.captionPanelEasyPhone = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.comboEasyPhone = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
			this.labelEasyPhone = new ZalleRo.AppPlatform.Gui.Label();
			this.panelPhoneIcon = new ZalleRo.FittingApp.Fentanix.FormProgramManagerBangkok.BackColorPanel();
			this.panelConnect = new ZalleRo.FittingApp.Fentanix.FormProgramManagerBangkok.BackColorPanel();
			this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
			this.panelDialogButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboP2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboP1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).BeginInit();
			this.captionPanelAdditionalPrograms.SuspendLayout();
			this.panelSelectors.SuspendLayout();
			this.panelGainModel.SuspendLayout();
			this.panelImageSignalProcessing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).BeginInit();
			this.captionPanelAutoPilot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelEasyPhone)).BeginInit();
			this.captionPanelEasyPhone.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonCancel);
			this.panelDialogButtons.Controls.Add(this.buttonOK);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelDialogButtons, null);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
			// 
			// labelEasyPhoneSide
			// 
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyPhoneSide, null);
			this.labelEasyPhoneSide.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.labelEasyPhoneSide, "labelEasyPhoneSide");
			this.labelEasyPhoneSide.Name = "labelEasyPhoneSide";
			// 
			// checkBoxEasyPhone
			// 
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxEasyPhone, "EasyPhone");
			resources.ApplyResources(this.checkBoxEasyPhone, "checkBoxEasyPhone");
			this.checkBoxEasyPhone.Name = "checkBoxEasyPhone";
			this.checkBoxEasyPhone.CheckedChanged += new System.EventHandler(this.checkBoxEasyPhone_CheckedChanged);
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
			this.panelSelectors.Controls.Add(this.label3);
			this.panelSelectors.Controls.Add(this.label2);
			this.panelSelectors.Controls.Add(this.comboP2);
			this.panelSelectors.Controls.Add(this.comboP1);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelSelectors, null);
			resources.ApplyResources(this.panelSelectors, "panelSelectors");
			this.panelSelectors.Name = "panelSelectors";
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
			// panelGainModel
			// 
			this.panelGainModel.BackColor = System.Drawing.Color.LightGray;
			this.panelGainModel.Controls.Add(this.panelImageSignalProcessing);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelGainModel, null);
			resources.ApplyResources(this.panelGainModel, "panelGainModel");
			this.panelGainModel.Name = "panelGainModel";
			this.panelGainModel.RoundEdges = ((ZalleRo.AppPlatform.Gui.RoundEdgeStyles)((ZalleRo.AppPlatform.Gui.RoundEdgeStyles.BottomLeft|ZalleRo.AppPlatform.Gui.RoundEdgeStyles.BottomRight)));
			// 
			// panelImageSignalProcessing
			// 
			resources.ApplyResources(this.panelImageSignalProcessing, "panelImageSignalProcessing");
			this.panelImageSignalProcessing.Controls.Add(this.radioButtonDWDRC);
			this.panelImageSignalProcessing.Controls.Add(this.radioButtonDSC);
			this.panelImageSignalProcessing.Controls.Add(this.labeldWDRC);
			this.panelImageSignalProcessing.Controls.Add(this.labeldSC);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelImageSignalProcessing, null);
			this.panelImageSignalProcessing.Name = "panelImageSignalProcessing";
			// 
			// radioButtonDWDRC
			// 
			this.radioButtonDWDRC.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonDWDRC.BoxSize = new System.Drawing.Size(18, 18);
			resources.ApplyResources(this.radioButtonDWDRC, "radioButtonDWDRC");
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.radioButtonDWDRC, "dWDRC");
			this.radioButtonDWDRC.Name = "radioButtonDWDRC";
			this.radioButtonDWDRC.UseVisualStyleBackColor = false;
			// 
			// radioButtonDSC
			// 
			this.radioButtonDSC.BackColor = System.Drawing.Color.Transparent;
			this.radioButtonDSC.BoxSize = new System.Drawing.Size(18, 18);
			resources.ApplyResources(this.radioButtonDSC, "radioButtonDSC");
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.radioButtonDSC, "dSC");
			this.radioButtonDSC.Name = "radioButtonDSC";
			this.radioButtonDSC.UseVisualStyleBackColor = false;
			// 
			// labeldWDRC
			// 
			this.labeldWDRC.BackColor = System.Drawing.Color.Transparent;
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labeldWDRC, null);
			resources.ApplyResources(this.labeldWDRC, "labeldWDRC");
			this.labeldWDRC.Name = "labeldWDRC";
			// 
			// labeldSC
			// 
			this.labeldSC.BackColor = System.Drawing.Color.Transparent;
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labeldSC, null);
			resources.ApplyResources(this.labeldSC, "labeldSC");
			this.labeldSC.Name = "labeldSC";
			// 
			// labelSoundMaster
			// 
			this.labelSoundMaster.BackColor = System.Drawing.Color.White;
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelSoundMaster, "SoundManager");
			resources.ApplyResources(this.labelSoundMaster, "labelSoundMaster");
			this.labelSoundMaster.Name = "labelSoundMaster";
			// 
			// captionPanelAutoPilot
			// 
			this.captionPanelAutoPilot.ButtonImage = null;
			this.captionPanelAutoPilot.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanelAutoPilot.Controls.Add(this.label1);
			this.captionPanelAutoPilot.Controls.Add(this.labelSoundMaster);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelAutoPilot, null);
			resources.ApplyResources(this.captionPanelAutoPilot, "captionPanelAutoPilot");
			this.captionPanelAutoPilot.Name = "captionPanelAutoPilot";
			this.captionPanelAutoPilot.TextHeight = 20;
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
			// labelEasyPhoneProg
			// 
			this.labelEasyPhoneProg.BackColor = System.Drawing.Color.Transparent;
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyPhoneProg, null);
			resources.ApplyResources(this.labelEasyPhoneProg, "labelEasyPhoneProg");
			this.labelEasyPhoneProg.Name = "labelEasyPhoneProg";
			// 
			// captionPanelEasyPhone
			// 
			this.captionPanelEasyPhone.BackColor = System.Drawing.Color.LightGray;
			this.captionPanelEasyPhone.ButtonImage = null;
			this.captionPanelEasyPhone.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanelEasyPhone.Controls.Add(this.comboEasyPhone);
			this.captionPanelEasyPhone.Controls.Add(this.labelEasyPhone);
			this.captionPanelEasyPhone.Controls.Add(this.labelEasyPhoneProg);
			this.captionPanelEasyPhone.Controls.Add(this.labelEasyPhoneSide);
			this.captionPanelEasyPhone.Controls.Add(this.checkBoxEasyPhone);
			this.captionPanelEasyPhone.Controls.Add(this.panelPhoneIcon);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelEasyPhone, null);
			resources.ApplyResources(this.captionPanelEasyPhone, "captionPanelEasyPhone");
			this.captionPanelEasyPhone.Name = "captionPanelEasyPhone";
			this.captionPanelEasyPhone.TextHeight = 20;
			// 
			// comboEasyPhone
			// 
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboEasyPhone, "EasyPhone");
			resources.ApplyResources(this.comboEasyPhone, "comboEasyPhone");
			this.comboEasyPhone.Name = "comboEasyPhone";
			// 
			// labelEasyPhone
			// 
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.labelEasyPhone, null);
			resources.ApplyResources(this.labelEasyPhone, "labelEasyPhone");
			this.labelEasyPhone.Name = "labelEasyPhone";
			// 
			// panelPhoneIcon
			// 
			resources.ApplyResources(this.panelPhoneIcon, "panelPhoneIcon");
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelPhoneIcon, null);
			this.panelPhoneIcon.Name = "panelPhoneIcon";
			// 
			// panelConnect
			// 
			this.panelConnect.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.panelConnect, "panelConnect");
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelConnect, null);
			this.panelConnect.Name = "panelConnect";
			// 
			// FormProgramManagerBangkok
			// 
			this.faLogExtenderProvider1.Description = "Program Manager Bangkok";
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelConnect);
			this.Controls.Add(this.panelGainModel);
			this.Controls.Add(this.captionPanelAutoPilot);
			this.Controls.Add(this.captionPanelAdditionalPrograms);
			this.Controls.Add(this.captionPanelEasyPhone);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
			this.Name = "FormProgramManagerBangkok";
			this.Controls.SetChildIndex(this.captionPanelEasyPhone, 0);
			this.Controls.SetChildIndex(this.captionPanelAdditionalPrograms, 0);
			this.Controls.SetChildIndex(this.captionPanelAutoPilot, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.Controls.SetChildIndex(this.panelGainModel, 0);
			this.Controls.SetChildIndex(this.panelConnect, 0);
			this.panelDialogButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboP2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboP1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).EndInit();
			this.captionPanelAdditionalPrograms.ResumeLayout(false);
			this.panelSelectors.ResumeLayout(false);
			this.panelGainModel.ResumeLayout(false);
			this.panelImageSignalProcessing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).EndInit();
			this.captionPanelAutoPilot.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelEasyPhone)).EndInit();
			this.captionPanelEasyPhone.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		// ------------------------------------------------------------------------------------------
		#region Init

		private void InitForm()
		{
			_selectorComboBoxDict = new ListDictionary();

			AddSelector(ProgramSelectorID.P1, this.comboP1, _comfProgOrderP123);
			AddSelector(ProgramSelectorID.P2, this.comboP2, _comfProgOrderP123);
			// No program toggle: EasyTC gets its own combo box and selector entry. With a toggle,
			// P2 carries the EasyTC program and no EasyTC selector is registered.
			if (_programMgr.HasProgramToggle == Side.NotSet)
			{
				_comboBoxEasyPhone = this.comboEasyPhone;
				_easyPhoneProgramSelector = ProgramSelectorID.EasyTC;
				AddSelector(ProgramSelectorID.EasyTC, this.comboEasyPhone, _comfProgOrderEasyTC);

			}
			else
			{
				_comboBoxEasyPhone = this.comboP2;
				_easyPhoneProgramSelector = ProgramSelectorID.P2;
			}
			
			InitSelectorUIsVisibility();
			InitFittingStrategyUIs();

			FillAll();
			// Brings the check box and side label in line with the stored EasyTC item; passing
			// false leaves the sniffer as stored unless the item cannot be used.
			UpdateEasyPhone(_programMgr.GetProgramItem(ProgramSelectorID.EasyTC), false);
		}

		private void AddSelector(ProgramSelectorID id, ZalleRo.AppPlatform.Gui.ComboBox cb, object[] programOrder)
		{
			// ListDictionary.Add throws on a duplicate key, so each selector may be registered
			// only once.
			_selectorComboBoxDict.Add(id, cb);
			_selectorProgramOrderDict.Add(id, new ArrayList(programOrder));
			cb.Tag = id;
			// The handler finds its selector through the Tag set just above.
			cb.SelectedValueChanged += new EventHandler(comboSelector_ValueChanged);
		}

		private void FillAll()
		{
			GuiTools.ProcessPendingMessages(true);

			using (AppCursor.Wait())
			{
				foreach (ProgramSelectorID id in _selectorComboBoxDict.Keys)
				{
					FillSelectorUI(_selectorComboBoxDict[id] as ZalleRo.AppPlatform.Gui.ComboBox, id);
				}
			}
		}

		/// <summary>
		/// The side label is shown only when the device has an EasyTC selector, the fitting is
		/// binaural and the sniffer side is Left or Right; in every other case it is hidden.
		/// </summary>
		private void ShowEasyPhoneSide()
		{
			if (_programMgr.HasProgramSelector(ProgramSelectorID.EasyTC))
			{
				Side side = _programMgr.GetSnifferSide(ProgramSelectorID.EasyTC);

				if (_fitting.IsBinaural)
				{
					if (side == Side.Left || side == Side.Right)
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
						//Side is Both
						labelEasyPhoneSide.Visible = false;
					}
				}
				else
				{
					//Patient is Unilt
					labelEasyPhoneSide.Visible = false;
				}

			}
			else
			{
				//EasyTC not available in device
				labelEasyPhoneSide.Visible = false;		
			}
		}

		private void InitSelectorUIsVisibility()
		{
			if (!_programMgr.HasProgramSelector(ProgramSelectorID.EasyTC))
			{
				// Shrinks the form to the gain model column with equal margins, e.g. X = 10 and
				// width 300 give 10 * 2 + 300 + 6 = 326.
				this.Width = panelGainModel.Location.X * 2 + panelGainModel.Width + 6;
				captionPanelEasyPhone.Visible = false;
				panelConnect.Visible = false;
				checkBoxEasyPhone.Checked = false;
			}
			if (_programMgr.HasProgramToggle != Side.NotSet)
			{
				comboEasyPhone.Visible = false;
			}
			else
			{
				labelEasyPhone.Visible = false;
				labelEasyPhoneProg.Visible = false;
			}
		}

		private void InitFittingStrategyUIs()
		{
			// The radio buttons are visible only when the General selector's strategy range has
			// exactly two entries; the panel itself needs the patient to have a strategy.
			panelGainModel.Visible = FittingUtils.CurrentPatient.HasFittingStrategy;

			radioButtonDWDRC.Checked = FittingUtils.CurrentPatient.FittingStrategy == FittingStrategyType.DWDRC;
			radioButtonDSC.Checked = FittingUtils.CurrentPatient.FittingStrategy == FittingStrategyType.DSC;

			bool hasAtLeastTwoStrategies = _programMgr.GetFittingStrategyValueRange(ProgramSelectorID.General).Count == 2;

			radioButtonDWDRC.Visible = hasAtLeastTwoStrategies;
			radioButtonDSC.Visible = hasAtLeastTwoStrategies;

			// do not display labels unless both options are possible
			labeldWDRC.Visible = hasAtLeastTwoStrategies;
			labeldSC.Visible = hasAtLeastTwoStrategies;
		}

		/// <summary>
		/// Builds the list in the selector's order: for each type, matching possible items are
		/// taken, all of them for Standard and None, only the first for any other type. E.g.
		/// possible [Standard L, Standard R, P1, P1] with the P123 order gives [Standard L,
		/// Standard R, P1]. If the program manager has no item for the selector, the list is left
		/// as it was and only the enabled state is updated.
		/// </summary>
		private void FillSelectorUI(ZalleRo.AppPlatform.Gui.ComboBox cb, ProgramSelectorID selector)
		{
			IProgramItem selectedValue = _programMgr.GetProgramItem(selector);
			if (selectedValue != null)
			{
				// Clearing and selecting items raise SelectedValueChanged; _isFilling makes
				// DoSelectedValueChanged ignore them so a refill does not write back.
				_isFilling = true;
				cb.BeginUpdate();

				ArrayList possibleItems = new ArrayList(_programMgr.GetPossibleProgramItems(selector));
				ArrayList programItems = new ArrayList();
				ArrayList programOrder = _selectorProgramOrderDict[selector] as ArrayList;

				foreach (ProgramTypeBaseType ptype in programOrder)
				{
					foreach (IProgramItem item in possibleItems)
					{
						if (ptype.Equals(item.Type))
						{
							programItems.Add(item);
							// Standard and None keep scanning so that items of those types for
							// each side all appear.
							if (ptype != ProgramTypeBaseType.Standard && ptype != ProgramTypeBaseType.None)
							{
								break;
							}
						}
					}
				}

				// selectedValue type e.g. standard or telecoil, could be not available
				if (!ProgramItem.Contains(programItems, selectedValue) && (selectedValue.Type != ProgramTypeBaseType.None))
				{
					// Keeps the current selection listed even when its type is not in the order
					// list, so the box can show it.
					programItems.Add(selectedValue);
				}

				InitComboBox(cb, programItems, selectedValue);

				// make sure that at least one entry is selected
				if (cb.SelectedIndex == -1 && cb.Items.Count > 0)
				{
					cb.SelectedIndex = 0;
				}

				cb.EndUpdate();
				_isFilling = false;
			}

			// comboEasyPhone is enabled by UpdateEasyPhoneText from the check box instead.
			if (cb != comboEasyPhone)
			{
				// enable or disable selector
				cb.Enabled = cb.Items.Count > 0;
			}
		}

		/// <summary>
		/// The selected entry is the one matching by EqualsBasic; when several match, the last one
		/// added wins.
		/// </summary>
		private void InitComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb, ArrayList entries, IProgramItem selectedValue)
		{
			cb.Items.Clear();

			foreach (IProgramItem item in entries)
			{
				string text = GuiStrings.GetString(item);
				// On a binaural fitting, an item that is not on both sides gets its side appended,
				// e.g. "P1 (Left)" from the localized side name.
				if (_fitting.IsBinaural && _programMgr.GetProgramItemSide(item) != Side.Both)
				{
					text += " (" + GuiStrings.GetString(_programMgr.GetProgramItemSide(item).ToString()) + ")";
				}
				
				ListEntry li = new ListEntry(text, item);

				cb.Items.Add(li);
				if (item.EqualsBasic(selectedValue))
				{
					cb.SelectedItem = li;
				}
			}
			cb.SetAutoDropDownWidth();
		}

		#endregion

		// ------------------------------------------------------------------------------------------
		#region OnEvent Handling

		private void checkBoxEasyPhone_CheckedChanged(object sender, EventArgs e)
		{
			// After the sniffer is toggled, the EasyTC combo's current selection is written to the
			// EasyTC selector, even when that combo is comboP2.
			if (checkBoxEasyPhone.Checked)
			{
				_programMgr.EnableSniffer(ProgramSelectorID.EasyTC);
			}
			else
			{
				_programMgr.DisableSniffer(ProgramSelectorID.EasyTC);
			}
			UpdateEasyPhoneText();
			DoSelectedValueChanged(_comboBoxEasyPhone, ProgramSelectorID.EasyTC);
		}

		/// <summary>
		/// True when the EasyTC combo has a selection, the device has an EasyTC selector, and
		/// either there is no toggle or the item on the EasyTC carrier selector is among EasyTC's
		/// possible items.
		/// </summary>
		private bool IsEasyPhoneProgramSelected
		{
			get
			{
				ArrayList listRecergnizedTypesForEasyPhone = new ArrayList(_programMgr.GetPossibleProgramItems(ProgramSelectorID.EasyTC));
				return _comboBoxEasyPhone.SelectedItem != null
					&& _programMgr.HasProgramSelector(ProgramSelectorID.EasyTC)
					&& (
						ProgramItem.Contains(listRecergnizedTypesForEasyPhone, _programMgr.GetProgramItem(_easyPhoneProgramSelector))
						|| _programMgr.HasProgramToggle == Side.NotSet);
			}
		}

		/// <summary>
		/// A usable item is stored on EasyTC and the check box mirrors the sniffer state; otherwise
		/// the sniffer is disabled and the check box is cleared and disabled.
		/// </summary>
		private void UpdateEasyPhone(IProgramItem newItem, bool forceEnableEasyTC)
		{
			if (newItem != null && IsEasyPhoneProgramSelected)
			{
				checkBoxEasyPhone.Enabled = true;
				_programMgr.SetProgramItem(ProgramSelectorID.EasyTC, newItem, false, false);
				if (forceEnableEasyTC)
				{
					_programMgr.EnableSniffer(ProgramSelectorID.EasyTC);
				}
				checkBoxEasyPhone.Checked = _programMgr.IsSnifferEnabled(ProgramSelectorID.EasyTC);
			}
			else
			{
				if (_programMgr.HasProgramSelector(ProgramSelectorID.EasyTC))
				{
					_programMgr.DisableSniffer(ProgramSelectorID.EasyTC);
				}
				// The chained assignment clears Checked first, then Enabled.
				checkBoxEasyPhone.Enabled = checkBoxEasyPhone.Checked = false;
			}
			UpdateEasyPhoneText();
			ShowEasyPhoneSide();
		}

		private void UpdateEasyPhoneText()
		{
			if (IsEasyPhoneProgramSelected)
			{
				labelEasyPhone.ForeColor = Color.Gray;
			}
			else
			{
				labelEasyPhone.ForeColor = Color.Black;
			}
			// With no toggle, the EasyTC combo box can be used only while the sniffer check box is
			// ticked.
			comboEasyPhone.Enabled = checkBoxEasyPhone.Checked;
		}

		private void comboSelector_ValueChanged(object sender, EventArgs e)
		{
			ZalleRo.AppPlatform.Gui.ComboBox cb = sender as ZalleRo.AppPlatform.Gui.ComboBox;
			// Relies on the Tag that AddSelector stored.
			ProgramSelectorID selector = (ProgramSelectorID) cb.Tag;

			DoSelectedValueChanged(sender, selector);

		}

		private void DoSelectedValueChanged(object sender, ProgramSelectorID selector)
		{
			// A user change is written, every box is refilled to show the effects on other
			// selectors, and the new structure is logged.
			if (_isFilling == false)
			{
				UpdateProgramTypeSelector(sender as ZalleRo.AppPlatform.Gui.ComboBox, selector);
				FillAll();
				IpfgFittingLogging.FALogHelper.TraceProgramStructure(TraceAction.ProgramStructureChanged, this);
			}
		}

		private void UpdateProgramTypeSelector(ZalleRo.AppPlatform.Gui.ComboBox cb, ProgramSelectorID selector)
		{
			// A disabled box is ignored. The sniffer state is saved and the sniffer disabled
			// around the write, then restored whatever the outcome.
			if (cb.Enabled)
			{
				string errorMsg = String.Empty;
				ListEntry li = cb.SelectedItem as ListEntry;
				IProgramItem newProgramItem = li.Value as IProgramItem;
				bool sniffer = _programMgr.IsSnifferEnabled(ProgramSelectorID.EasyTC);
				_programMgr.DisableSniffer(ProgramSelectorID.EasyTC);
				
				ProgramManagerErrorCodes errorcode = _programMgr.SetProgramItem(selector, newProgramItem, false, false);

				bool doChangeEasyPhoneAnyway = false;
				// An item already on another selector is retried with the last flag set; if that
				// returns OK, the user is warned of the swap and the EasyTC state is refreshed
				// afterwards. E.g. picking P1's type on P2 first gives AlreadySet, then OK on the
				// retry.
				if (errorcode == ProgramManagerErrorCodes.OperationNotPossibleBecauseAlreadySet)
				{
					errorcode = _programMgr.SetProgramItem(selector, newProgramItem, false, true);
					if (errorcode == ProgramManagerErrorCodes.OK)
					{
						doChangeEasyPhoneAnyway = true;
						string message = GuiStrings.GetString("Msg.SwapProgramSelection");
                        MsgBox.Show(message, GuiStrings.GetString("Caption.SelectProgram"), MessageBoxButtons.OK , MessageBoxIcon.Warning);
					}
				}
				if (errorcode == ProgramManagerErrorCodes.OperationNotPossibleBecauseAlreadySet)
				{
					errorMsg = GuiStrings.GetString("Msg.ProgramDuplicated", GuiStrings.GetString(newProgramItem));
				}
				else if (errorcode == ProgramManagerErrorCodes.OperationNotPossibleBecauseOfMemoryRestrictions)
				{
					errorMsg = GuiStrings.GetString("Msg.SelectProgram.NoMoreProgramsAvailable", _programMgr.NumberOfDynamicPrograms.ToString());
				}
				if (errorcode == ProgramManagerErrorCodes.OK)
				{
					// A successful write also gives the selector the strategy chosen in the radio
					// buttons.
					_programMgr.SetFittingStrategy(selector,
						radioButtonDSC.Checked ? FittingStrategyType.DSC : FittingStrategyType.DWDRC);
				}
				else if (selector == ProgramSelectorID.EasyTC && errorcode == ProgramManagerErrorCodes.EasyPhoneCollision)
				{
					if (_programMgr.HasProgramToggle != Side.NotSet)
					{
						MsgBox.Show(GuiStrings.GetString("Msg.DeselectEasyPhone"), GuiStrings.GetString("Caption.SelectProgram"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					// Any other failure shows the generic message, followed by the detail text for
					// duplicates or memory limits.
					errorMsg = GuiStrings.GetString("Msg.SelectProgram", GuiStrings.GetString(newProgramItem)) + Environment.NewLine + errorMsg;
					MsgBox.Show(errorMsg, GuiStrings.GetString("Caption.SelectProgram"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				if (sniffer)
				{
					_programMgr.EnableSniffer(ProgramSelectorID.EasyTC);
				}
				// P2 may carry the EasyTC program, so a successful P2 change or a swap refreshes
				// EasyTC and forces its sniffer on.
				if (doChangeEasyPhoneAnyway || (selector == ProgramSelectorID.P2 && errorcode == ProgramManagerErrorCodes.OK))
				{
					UpdateEasyPhone(newProgramItem, true);
				}
			}
		}

		/// <summary>
		/// When the chosen strategy differs from the one at dialog open, the user must confirm with
		/// OK. On any other answer the radio buttons are reloaded from the patient's current
		/// strategy and false is returned.
		/// </summary>
		private bool IsFittingStrategyOK()
		{
			bool allRight = true;

			FittingStrategyType newFS = radioButtonDSC.Checked ? FittingStrategyType.DSC : FittingStrategyType.DWDRC;

			if (_oldFittingStrategy != newFS)
			{
				string msgAsk = GuiStrings.GetString("Msg.FittingStrategyForcesFittingRecalc");

				DialogResult dr = MsgBox.Show(msgAsk,
					GuiStrings.GetString("Caption.ChangeOfFittingStrategy"),
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

				if (dr != DialogResult.OK)
				{
					InitFittingStrategyUIs();
					allRight = false;
				}
			}
			return allRight;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// OK with a confirmed strategy sets it on the General selector and applies all
			// changes. A refused strategy sets e.Cancel, which keeps the dialog open, and any
			// other result undoes the changes through Reset.
			if (this.DialogResult == DialogResult.OK)
			{
				if (IsFittingStrategyOK())
				{
					using (ICommandCaller ii = CommonData.FacadeRoot.Command(AppCommand.FittingStrategy, Side.Both, false)) 
					{
						FittingStrategyType fs;
						fs = radioButtonDSC.Checked ? FittingStrategyType.DSC : FittingStrategyType.DWDRC;
							
						_programMgr.SetFittingStrategy(ProgramSelectorID.General, fs);
						_programMgr.ApplyChanges();
						
						try
						{
							// Logging runs only when all fitting actions are configured to be
							// logged, and any exception from it is swallowed so the changes stay
							// applied.
							if (GuiConfig.LogAllFittingActions)
							{
								IpfgFittingLogging.FALogHelper.TraceProgramStructure(TraceAction.ApplyProgramStructure, this);
								IpfgFittingLogging.FALogHelper.TraceCommand(TraceAction.FittingStrategy,
									this,
									new IpfgFittingLogging.TraceParam("FittingStrategyType", fs.ToString()));
							}
						}
						catch {} // protect this part of the code with try / catch, bacause the trace is completely optional
					}
				}
				else
				{
					e.Cancel = true;
				}
				
			}
			else
			{
				_programMgr.Reset();
			}
			base.OnClosing(e);
		}

		#endregion

		// ==========================================================================================
		#region CLASS BackColorPanel

		class BackColorPanel : System.Windows.Forms.Panel
		{
			/// <summary>
			/// Fills the clipped area with BackColor, then draws BackgroundImage stretched over the
			/// whole client rectangle.
			/// </summary>
			protected override void OnPaintBackground(PaintEventArgs pevent)
			{
				using (Brush brush = new SolidBrush(this.BackColor))
				{
					pevent.Graphics.FillRectangle(brush, pevent.ClipRectangle);
				}
				pevent.Graphics.DrawImage(this.BackgroundImage, ClientRectangle);
			}
		}

		#endregion

	}
}
