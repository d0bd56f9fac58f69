/*
 * A dialog that assigns program types to the program selectors of the current patient's program
 * manager: P1 and P2, two FM selectors when SN_FM exists, and the EasyPhone (SN_NoahLink) selector
 * with its enable checkbox. InitForm registers each combo box with its selector ID and display
 * order, sets visibility, fills every combo from the manager and marks entries that no selector
 * uses. A user change in a combo or the checkbox goes to the manager at once, then every combo is
 * refilled, because a swap can change other selectors. _isFilling blocks that write-back while
 * combos are being repopulated. Closing with OK applies the manager's changes; any other result
 * resets them.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Specialized;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.FittingApp.Fentanix;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	[EventsCaptureFiltering(ExtProviders = true)]
    public class FormProgramManagerJakarta : FormDialogBase
	{
		#region Fields

		private System.ComponentModel.IContainer components;

		#region program order definions

		/// <summary>
		/// The position of a type in an order array sets where the matching possible programs
		/// appear in a combo. A possible program whose type is missing here is not offered, except
		/// the selector's current item, which FillSelectorUI appends. P1 and P2 share this order.
		/// </summary>
		private static readonly object[] _comfProgOrderP123 = new object[]{
																			  ProgramTypeBaseType.NF,
                                                                              ProgramTypeBaseType.NFProgram5,
                                                                              ProgramTypeBaseType.NFProgram6,
                                                                              ProgramTypeBaseType.NFProgram7,
																			  ProgramTypeBaseType.NFProgram1,
																			  ProgramTypeBaseType.NFProgram2,
                                                                              ProgramTypeBaseType.NFProgram3,
																			  ProgramTypeBaseType.NFRemoteTestProgram,
																			  ProgramTypeBaseType.Unused
																		  };
		/// <summary>
		/// Display order for the Mic_FM selector shown in comboFM.
		/// </summary>
		private static readonly object[] _comfProgOrderFM = new object[]{
																			ProgramTypeBaseType.FMOnly,
                                                                            ProgramTypeBaseType.NFProgram3,
                                                                            ProgramTypeBaseType.NFProgram2,
																			ProgramTypeBaseType.Unused
																		};
		/// <summary>
		/// Display order for the SN_FM selector shown in comboFM_M.
		/// </summary>
		private static readonly object[] _comfProgOrderFM_M = new object[]{
																			  ProgramTypeBaseType.FMMicOnly,
                                                                              ProgramTypeBaseType.NFProgram3,
                                                                              ProgramTypeBaseType.NFProgram2,
																			  ProgramTypeBaseType.Unused
																		  };
		/// <summary>
		/// Display order for the SN_NoahLink selector shown in comboEasyPhone.
		/// </summary>
		private static readonly object[] _comfProgOrderEasyPhone = new object[]{
																				   ProgramTypeBaseType.NFProgram1,
                                                                                   ProgramTypeBaseType.NFProgram2,
                                                                                   ProgramTypeBaseType.NFProgram3,
                                                                                   ProgramTypeBaseType.Unused
																			   };
        #endregion

        private readonly IFittingNode _fitting;
        private readonly IProgramManagerNode _programMgr;

		/// <summary>
		/// Maps each ProgramSelectorID to its combo box. ListDictionary enumerates in insertion
		/// order, so combos are filled and marked in AddSelector call order. Add throws on a
		/// repeated ID, so each selector may be registered only once.
		/// </summary>
		private readonly ListDictionary _selectorComboBoxDict = new ListDictionary();
		/// <summary>
		/// Maps each ProgramSelectorID to its own ArrayList copy of the order array passed to
		/// AddSelector.
		/// </summary>
		private readonly ListDictionary _selectorProgramOrderDict = new ListDictionary();
        /// <summary>
        /// True while FillSelectorUI rebuilds a combo. Clearing items and setting SelectedItem
        /// raise SelectedValueChanged, and this flag stops DoSelectedValueChanged from writing
        /// those changes back and starting another refill.
        /// </summary>
        private bool _isFilling = false;

        /// <summary>
        /// Suffix appended to the text of combo entries whose program is selected in no enabled
        /// combo.
        /// </summary>
        readonly string _DynamicProgramMark = "*";

        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxEasyPhone;
        private ZalleRo.AppPlatform.Gui.ComboBox comboEasyPhone;
        private System.Windows.Forms.Panel panelFM;
        private TwoLineComboBox comboFM_M;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private ZalleRo.AppPlatform.Gui.Label labelEasyPhoneSymbol;
        private ZalleRo.AppPlatform.Gui.Label labelEasyPhoneSide;
        private CaptionPanel captionPanelAdditionalPrograms;
        private ZalleRo.AppPlatform.Gui.Label label2;
        private ZalleRo.AppPlatform.Gui.Label label3;
        private ImageSet imageSet;
        private System.Windows.Forms.Panel panelSelectors;
        private ZalleRo.AppPlatform.Gui.Label label5;
        private ZalleRo.AppPlatform.Gui.Label label6;
        private TwoLineComboBox comboFM;
        private TwoLineComboBox comboP2;
        private TwoLineComboBox comboP1;
        private FALogExtenderProvider faLogExtenderProvider1;
        private ZalleRo.AppPlatform.Gui.Label labelEasyPhone;

		#endregion

        #region Constructors and destructors

		public FormProgramManagerJakarta()
		{
            using (AppCursor.Wait())
            {
                using (MeasureTime mt = new MeasureTime(MeasureTime.Types.ProgramManagerDialog))
                {
                    // Controls must exist, and _fitting and _programMgr must be set, before
                    // InitForm runs, because InitForm reads all of them.
                    InitializeComponent();

                    _fitting = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both);
                    _programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;

                    InitForm();
                }
            }
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgramManagerJakarta));
            this.labelEasyPhoneSymbol = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyPhoneSide = new ZalleRo.AppPlatform.Gui.Label();
            this.labelEasyPhone = new ZalleRo.AppPlatform.Gui.Label();
            this.comboEasyPhone = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.checkBoxEasyPhone = new ZalleRo.AppPlatform.Gui.CheckBox();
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
            this.label3 = new ZalleRo.AppPlatform.Gui.Label();
            this.label2 = new ZalleRo.AppPlatform.Gui.Label();
            this.imageSet = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
            this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP1)).BeginInit();
            this.panelFM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboFM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFM_M)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).BeginInit();
            this.captionPanelAdditionalPrograms.SuspendLayout();
            this.panelSelectors.SuspendLayout();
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
            // comboEasyPhone
            // 
            this.comboEasyPhone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboEasyPhone, "EasyPhone");
            resources.ApplyResources(this.comboEasyPhone, "comboEasyPhone");
            this.comboEasyPhone.Name = "comboEasyPhone";
            // 
            // checkBoxEasyPhone
            // 
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.checkBoxEasyPhone, null);
            resources.ApplyResources(this.checkBoxEasyPhone, "checkBoxEasyPhone");
            this.checkBoxEasyPhone.Name = "checkBoxEasyPhone";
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
            resources.ApplyResources(this.captionPanelAdditionalPrograms, "captionPanelAdditionalPrograms");
            this.captionPanelAdditionalPrograms.ButtonImage = null;
            this.captionPanelAdditionalPrograms.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelAdditionalPrograms.Controls.Add(this.panelSelectors);
            this.captionPanelAdditionalPrograms.Controls.Add(this.checkBoxEasyPhone);
            this.captionPanelAdditionalPrograms.Controls.Add(this.labelEasyPhoneSymbol);
            this.captionPanelAdditionalPrograms.Controls.Add(this.labelEasyPhoneSide);
            this.captionPanelAdditionalPrograms.Controls.Add(this.labelEasyPhone);
            this.captionPanelAdditionalPrograms.Controls.Add(this.comboEasyPhone);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelAdditionalPrograms, null);
            this.captionPanelAdditionalPrograms.Name = "captionPanelAdditionalPrograms";
            this.captionPanelAdditionalPrograms.TextHeight = 20;
            // 
            // panelSelectors
            // 
            this.panelSelectors.Controls.Add(this.label3);
            this.panelSelectors.Controls.Add(this.label2);
            this.panelSelectors.Controls.Add(this.panelFM);
            this.panelSelectors.Controls.Add(this.comboP1);
            this.panelSelectors.Controls.Add(this.comboP2);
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
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // imageSet
            // 
            this.imageSet.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSet.Images")))});
            this.imageSet.ImageSize = new System.Drawing.Size(24, 24);
            // 
            // faLogExtenderProvider1
            // 
            this.faLogExtenderProvider1.Description = "Program Manager Jakarta";
            // 
            // FormProgramManagerJakarta
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.captionPanelAdditionalPrograms);
            this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
            this.Name = "FormProgramManagerJakarta";
            this.Controls.SetChildIndex(this.captionPanelAdditionalPrograms, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboP1)).EndInit();
            this.panelFM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboFM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboFM_M)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).EndInit();
            this.captionPanelAdditionalPrograms.ResumeLayout(false);
            this.panelSelectors.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Order matters: visibility runs before filling because FillSelectorUI reads
        /// checkBoxEasyPhone.Checked, and marks need filled combos. The checkbox handler is
        /// subscribed last, so the Checked values set during the first fill do not enable or
        /// disable the sniffer.
        /// </summary>
        private void InitForm()
        {
            AddSelector(ProgramSelectorID.P1, comboP1, _comfProgOrderP123);
            AddSelector(ProgramSelectorID.P2, comboP2, _comfProgOrderP123);

            if (_programMgr.HasProgramSelector(ProgramSelectorID.SN_FM))
            {
           		// Only when SN_FM exists are the FM combos registered, so without it they are
           		// never filled or written.
           		AddSelector(ProgramSelectorID.SN_FM, comboFM_M, _comfProgOrderFM_M);
				AddSelector(ProgramSelectorID.Mic_FM, comboFM, _comfProgOrderFM);
            }
            else
            {
                panelFM.Visible = false;
                // The form shrinks by the hidden panel's width, so the remaining selectors keep
                // their layout without an empty gap.
                Width -= panelFM.Width;
            }

            AddSelector(ProgramSelectorID.SN_NoahLink, comboEasyPhone, _comfProgOrderEasyPhone);

            InitSelectorUIsVisibility();
            ShowEasyPhoneSide();
            FillAll();
            UpdateDynamicMarks();
            SubscribeForGUIEvents();
        }

        /// <summary>
        /// Tag holds the selector ID so the shared handler comboSelector_ValueChanged can tell
        /// which selector changed. The handler is attached at once, and _isFilling guards it during
        /// fills.
        /// </summary>
        private void AddSelector(ProgramSelectorID id, ZalleRo.AppPlatform.Gui.ComboBox cb, object[] programOrder)
        {
            _selectorComboBoxDict.Add(id, cb);
            _selectorProgramOrderDict.Add(id, new ArrayList(programOrder));

            cb.Tag = id;
            cb.SelectedValueChanged += comboSelector_ValueChanged;
        }

        private void FillAll()
        {
            GuiTools.ProcessPendingMessages(true);    // give acp etc a chance
            
            using (AppCursor.Wait())
            {
                FillSelectorUIs();
            }
        }

        /// <summary>
        /// The side label shows only for a binaural fitting whose NoahLink sniffer is on Left or
        /// Right. For example, binaural with Side.Left shows the left side text in the left colour.
        /// No sniffer, a monaural fitting or any other side hides it.
        /// </summary>
        private void ShowEasyPhoneSide()
        {
            if (_programMgr.HasProgramSelector(ProgramSelectorID.SN_NoahLink))
            {
                Side snSide = _programMgr.GetSnifferSide(ProgramSelectorID.SN_NoahLink);
                if (_fitting.IsBinaural)
                {//only show info if EasyPhone is set to just one side
                    if (Side.Left == snSide || Side.Right == snSide)
                    {
                        if(Side.Left == snSide) 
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
                        return;
                    }
                }
                labelEasyPhoneSide.Visible = false;
            }
            else
                labelEasyPhoneSide.Visible = false;
        }

		private void InitSelectorUIsVisibility()
		{
			// With no NoahLink selector the checkbox is cleared as well as hidden, so
			// FillSelectorUI keeps comboEasyPhone disabled.
			bool hasSniffer = _programMgr.HasProgramSelector(ProgramSelectorID.SN_NoahLink);
			bool hasFMSniffer = _programMgr.HasProgramSelector(ProgramSelectorID.SN_FM);
			
			if (!hasSniffer)
			{
				checkBoxEasyPhone.Checked = false;
				checkBoxEasyPhone.Visible = false;
				comboEasyPhone.Visible = false;
				labelEasyPhone.Visible = false;
				labelEasyPhoneSymbol.Visible = false;
			}

			if (!hasFMSniffer)
			{
				comboFM_M.Enabled = false;
				comboFM.Enabled = false;
			}
		}

        private void SubscribeForGUIEvents()
        {
            checkBoxEasyPhone.CheckedChanged += checkBoxEasyPhone_CheckedChanged;
        }

        private void FillSelectorUIs()
        {
            foreach (ProgramSelectorID s in _selectorComboBoxDict.Keys)
            {
                FillSelectorUI((ZalleRo.AppPlatform.Gui.ComboBox)_selectorComboBoxDict[s], s);
            }
        }

        /// <summary>
        /// Rebuilds one combo from the manager. With no current item, the combo keeps its old items
        /// and is only disabled.
        /// </summary>
        private void FillSelectorUI(ZalleRo.AppPlatform.Gui.ComboBox cb, ProgramSelectorID selector)
        {
            IProgramItem es = _programMgr.GetProgramItem(selector);
            if (es != null)
            {
                _isFilling = true;
                cb.BeginUpdate();   // must begin/end update, otherwise following changes may not immediately be visible

                ArrayList oPossibles = new ArrayList( _programMgr.GetPossibleProgramItems(selector) );

				ArrayList oEntries = new ArrayList();
				// Follows the selector's order list. For each type only the first matching
				// possible program is taken, except NFRemoteTestProgram and Unused, where every
				// match is taken. Example with the P1 order and possibles [NFProgram2, NF, Unused,
				// Unused]: entries become [NF, NFProgram2, Unused, Unused].
				foreach (ProgramTypeBaseType progType in _selectorProgramOrderDict[selector] as ArrayList)
				{
					foreach (IProgramItem pi in oPossibles) 
						if (progType.Equals(pi.Type))
						{
							oEntries.Add(pi);
							
							if ((progType != ProgramTypeBaseType.NFRemoteTestProgram)
								&& (progType != ProgramTypeBaseType.Unused))
								break;	// only one
						}
				}
					
				// The current item is appended at the end when the order did not include it, so
				// the combo can still show it as selected. An Unused current item is never
				// appended.
				if (!ProgramItem.Contains(oEntries, es) && es.Type != ProgramTypeBaseType.Unused)
					oEntries.Add(es);

				InitComboBox(cb, oEntries, es);

				// Only SN_NoahLink has a checkbox. It is enabled when entries exist and the
				// selector is enabled, and checked only when it is enabled and the sniffer is on;
				// the combo follows the check. Once the handler is subscribed, changing Checked
				// here raises checkBoxEasyPhone_CheckedChanged. Its sniffer call runs, while its
				// DoSelectedValueChanged call returns at once because _isFilling is set.
				ZalleRo.AppPlatform.Gui.CheckBox chk = GetCheckBox(selector);
                if (chk != null)
                {
                    chk.Enabled = ((oEntries.Count > 0) && _programMgr.IsSelectorEnabled(selector));
                    chk.Checked = (chk.Enabled && _programMgr.IsSnifferEnabled(selector));

                    cb.Enabled = chk.Checked;
				    GetSymbol(selector).Visible = cb.Enabled;
                }
                else
                {
                    cb.Enabled = (oEntries.Count > 0);
                }

                // If no entry matched the current item, the first entry is shown instead of an
                // empty selection.
                if ((cb.SelectedIndex == -1) && (cb.Items.Count > 0))
                    cb.SelectedIndex = 0;

                cb.EndUpdate();     // see Begin
                _isFilling = false;
            }

            // This assignment replaces the Enabled value set above. Enabled ends as whether the
            // selector has a current item, so it is true even with zero entries.
            cb.Enabled = es != null;   // enable/disable selection ctrl

			if (cb == comboEasyPhone)
			{
				// if easyphone sniffer not used better show all as disabled
				// - combobox as it is
				// - checkbox to uncheck/disable
				// - checkbox inflation already set in form designer
				cb.Enabled = cb.Enabled && (checkBoxEasyPhone.Checked == true);
			}
		}

        /// <summary>
        /// Every program (not sniffer) that is not accessiable by side UP or DOWN in the program list
        /// must be marked by _DynamicProgramMark
        /// </summary>
        void UpdateDynamicMarks()
        {
            // First pass: the programs selected in enabled combos, excluding Unused, form the
            // in-use list. Second pass: every entry in every combo, disabled ones included, whose
            // program is missing from that list gets the mark appended. Example: P1 selects A and
            // P2 selects B; entry C in P1 becomes "C *", while A in P2's list stays unmarked. Keys
            // are appended to, so this is only run right after a fill has rebuilt the entries.
            ArrayList oProgramList = new ArrayList();

            foreach (ProgramSelectorID s in _selectorComboBoxDict.Keys)
            {
                ZalleRo.AppPlatform.Gui.ComboBox cb = _selectorComboBoxDict[s] as ZalleRo.AppPlatform.Gui.ComboBox;
                ListEntry oEntry = cb.SelectedItem as ListEntry;

                if (cb.Enabled && oEntry != null)
                {
                    IProgramItem pi = oEntry.Value as IProgramItem;
                    if (!ProgramItem.Contains(oProgramList, pi) && pi.Type != ProgramTypeBaseType.Unused)
                    {
                        // A program selected on an enabled combo is in use: it is listed, so
                        // that none of its entries gets the mark below.
                        oProgramList.Add(pi);
                    }

                    cb.SetAutoDropDownWidth();
                }
            }

            //iterate all combobox entries to check whether all dynamic, also the now currently not used list items have to be marked
            foreach (ProgramSelectorID s in _selectorComboBoxDict.Keys)
            {
                ZalleRo.AppPlatform.Gui.ComboBox cb = _selectorComboBoxDict[s] as ZalleRo.AppPlatform.Gui.ComboBox;
                foreach (ListEntry oEntry in cb.Items)
                {
                    IProgramItem pi = oEntry.Value as IProgramItem;
                    if (!ProgramItem.Contains(oProgramList, pi) && pi.Type != ProgramTypeBaseType.Unused)
                    {
                        oEntry.Key = oEntry.Key + " " + _DynamicProgramMark;
                    }
                }
                cb.SetAutoDropDownWidth();
            }
        }

        /// <summary>
        /// Entry text comes from GuiStrings. For a binaural fitting, an item not on Side.Both also
        /// gets its translated side in parentheses. If several entries match selectedValue by
        /// EqualsBasic, the last one stays selected.
        /// </summary>
        private void InitComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb, ArrayList entries, IProgramItem selectedValue)
        {
            cb.Items.Clear();

			foreach (IProgramItem i in entries)
			{
                string stEntry = GuiStrings.GetString(i);
                if (_fitting.IsBinaural && (_programMgr.GetProgramItemSide(i) != Side.Both))
                    stEntry += " (" + GuiStrings.GetString(_programMgr.GetProgramItemSide(i).ToString()) + ")";

				ListEntry oEntry = new ListEntry(stEntry, i);
				cb.Items.Add(oEntry);
				if (i.EqualsBasic(selectedValue))
					cb.SelectedItem = oEntry;
			}

            cb.SetAutoDropDownWidth();
        }

        /// <summary>
        /// Returns null for every selector except SN_NoahLink, which sends FillSelectorUI down its
        /// branch without a checkbox.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.CheckBox GetCheckBox(ProgramSelectorID selector)
        {
            if (selector == ProgramSelectorID.SN_NoahLink) return checkBoxEasyPhone;
            return null;
        }
	
        /// <summary>
        /// Only called from FillSelectorUI after GetCheckBox returned non-null, so its null result
        /// is never used there.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.Label GetSymbol(ProgramSelectorID selector)
        {
            if (selector == ProgramSelectorID.SN_NoahLink) return labelEasyPhoneSymbol;
            return null;
        }

        /// <summary>
        /// handles changes of the NoahLink checkbox
        /// </summary>
        private void checkBoxEasyPhone_CheckedChanged(object sender, System.EventArgs e)
        {
			// The symbol's visibility and the combo's enabled state both follow the checkbox. The
			// sniffer state is then updated in the manager before the combo's current selection is
			// written and all combos are refreshed.
			labelEasyPhoneSymbol.Visible = comboEasyPhone.Enabled = checkBoxEasyPhone.Checked;
			if (checkBoxEasyPhone.Checked)
				_programMgr.EnableSniffer(ProgramSelectorID.SN_NoahLink);
			else
                _programMgr.DisableSniffer(ProgramSelectorID.SN_NoahLink);

            DoSelectedValueChanged(comboEasyPhone, ProgramSelectorID.SN_NoahLink);
        }

        private void comboSelector_ValueChanged(object sender, EventArgs e)
        {
            ZalleRo.AppPlatform.Gui.ComboBox cb = sender as ZalleRo.AppPlatform.Gui.ComboBox;
            DoSelectedValueChanged(sender, (ProgramSelectorID)cb.Tag);
        }

        /// <summary>
        /// Ignored while _isFilling is set. Otherwise it writes the selection, refills every combo
        /// because a swap can change other selectors, re-marks the entries and traces the new
        /// structure.
        /// </summary>
        private void DoSelectedValueChanged(object sender, ProgramSelectorID selector)
        {
            ZalleRo.AppPlatform.Gui.ComboBox cb = sender as ZalleRo.AppPlatform.Gui.ComboBox;
            if (!_isFilling)
            {
                UpdateProgramTypeSelector(cb, selector);

                //since some issues when checking already initialized programmes have been detected,
                //the whole screen will be refreshed when new selecting has been done
                FillAll();
                UpdateDynamicMarks();

                FALogHelper.TraceProgramStructure(TraceAction.ProgramStructureChanged, this);
            }
        }

        private void UpdateProgramTypeSelector(ZalleRo.AppPlatform.Gui.ComboBox cb, ProgramSelectorID selector)
        {
            // A disabled combo, for example comboEasyPhone while unchecked, writes nothing to the
            // manager.
            if (cb.Enabled)
            {
                string msg = "";

                ListEntry oEntry = cb.SelectedItem as ListEntry;
                IProgramItem val = oEntry.Value as IProgramItem;

                /* set program type without asking but check for duplicates */
                ProgramManagerErrorCodes error = _programMgr.SetProgramItem(selector, val, false , false);

                // On a duplicate, a second attempt is made with the last flag set to true. If it
                // succeeds, the user is only told about the swap, and error becomes OK, so no
                // failure message follows.
                if (error == ProgramManagerErrorCodes.DuplicateError)
                {
                    //one needs a program which is already in use, inform user about swapping
                    error = _programMgr.SetProgramItem(selector, val, false , true);

                    if (error == ProgramManagerErrorCodes.OK)
                    {
                        string msg3 = GuiStrings.GetString("Msg.SwapProgramSelection");
                        MsgBox.Show(msg3, GuiStrings.GetString("Caption.SelectProgram"), MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }

                // A duplicate still reported after the retry, or no free dynamic program, adds a
                // detail line. Any other non-OK code shows the generic message with an empty
                // detail line.
                if (error == ProgramManagerErrorCodes.DuplicateError)
                    msg = GuiStrings.GetString("Msg.ProgramDuplicated", GuiStrings.GetString(val) );
                else if (error == ProgramManagerErrorCodes.NoPossibleProgramFound)
                    msg = GuiStrings.GetString("Msg.SelectProgram.NoMoreProgramsAvailable",_programMgr.NumberOfDynamicPrograms.ToString());

                if (error != ProgramManagerErrorCodes.OK)
                {
                    string msg2 = GuiStrings.GetString("Msg.SelectProgram", GuiStrings.GetString(val)) + 
                        Environment.NewLine + msg;
                    MsgBox.Show(msg2, GuiStrings.GetString("Caption.SelectProgram"), MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The manager holds every change made while the dialog was open. OK applies them
            // inside a RefreshMapping command scope, and any other dialog result discards them
            // with Reset.
            if (DialogResult == DialogResult.OK)
            {
                using (CommonData.FacadeRoot.Command(Command.RefreshMapping, Side.Both, false))
                {
                    _programMgr.ApplyChanges();
                    FALogHelper.TraceProgramStructure(TraceAction.ApplyProgramStructure, this);
                }
            }
            else
            {
                _programMgr.Reset();
            }
            
            base.OnClosing (e);
        }

        private void label2_Click(object sender, System.EventArgs e)
        {
        }
    }
}
