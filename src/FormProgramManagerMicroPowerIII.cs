/*
 * Shows a modal dialog where the user picks the EasyPhone program, switches its sniffer on or off
 * and chooses between the dSC and dWDRC fitting strategies. The constructor reads the current
 * fitting and program manager, then InitForm registers the EasyPhone combo box with its type
 * order, fills it and syncs the checkbox. Each combo or checkbox change is written straight into
 * the program manager by DoSelectedValueChanged, which then refills every registered selector;
 * _isFilling stops that refill from writing back again. On an OK close, after any strategy change
 * is confirmed, the strategy is set and ApplyChanges runs inside a SetProgramStructure command; on
 * any other close the program manager is Reset.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Dialog for displaying the program structure
	/// </summary>
	[EventsCaptureFiltering(ExtProviders = true)]
	public class FormProgramManagerMicroPowerIII : FormDialogBase
	{
		private System.ComponentModel.IContainer components;

		#region Controls
		private ZalleRo.AppPlatform.Gui.CheckBox			checkBoxEasyPhone;
		private ZalleRo.AppPlatform.Gui.Button				buttonCancel;
		private ZalleRo.AppPlatform.Gui.Button				buttonOK;
		private System.Windows.Forms.Label				labelEasyPhoneSide;
		private CaptionPanel captionPanelAdditionalPrograms;
		private CaptionPanel captionPanelAutoPilot;
		private ZalleRo.AppPlatform.Gui.Panel panelGainModel;
		private ZalleRo.AppPlatform.Gui.Label label1;
		private ZalleRo.AppPlatform.Gui.Label labelSoundMaster;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonDWDRC;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonDSC;
		private System.Windows.Forms.Label labeldWDRC;
		private System.Windows.Forms.Label labeldSC;
		private BackColorPanel panelPhoneIcon;
		private BackColorPanel panelImageSignalProcessing;
		private FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider faLogExtenderProvider1;
		private TwoLineComboBox comboEasyPhone;
		#endregion

		private readonly IFittingNode  _fitting;
		private readonly IProgramManagerNode _programMgr;
		/// <summary>
		/// True only while FillSelectorUI rebuilds a combo box, so the SelectedValueChanged events
		/// raised by the rebuild are ignored by DoSelectedValueChanged instead of being written
		/// back to the program manager.
		/// </summary>
		private bool _isFilling;

		#region Selector UIs
		/// <summary>
		/// Maps each registered ProgramSelectorID to its combo box; FillAll walks these keys.
		/// InitForm registers only EasyPhone.
		/// </summary>
		private ListDictionary			_selectorComboBoxDict;
		/// <summary>
		/// Set in InitForm to the same instance as comboEasyPhone; the checkbox handler and
		/// IsEasyPhoneProgramSelected reach the combo through this field.
		/// </summary>
		private TwoLineComboBox			_comboBoxEasyPhone;
		#endregion

		#region Program selectors
		/// <summary>
		/// Selector used by IsEasyPhoneProgramSelected to read the current item; InitForm sets it
		/// to EasyPhone.
		/// </summary>
		private ProgramSelectorID		_easyPhoneProgramSelector;
		#endregion

		#region Program order definitions
		/// <summary>
		/// Order in which program types are listed in the EasyPhone combo. FillSelectorUI takes at
		/// most one possible item per type here, except Universal, which may contribute several.
		/// Types not listed appear only if they are the current selection.
		/// </summary>
		private static readonly object[] _comfProgOrderEasyTC = 
			new object[] {
							ProgramTypeBaseType.Comfort,
							ProgramTypeBaseType.Noise,
							ProgramTypeBaseType.Music,
							ProgramTypeBaseType.Universal,	// dynamic program		
						 };			
		#endregion

		/// <summary>
		/// Strategy at the time the dialog opened; IsFittingStrategyOK asks for confirmation only
		/// when the radio buttons differ from it.
		/// </summary>
		private readonly FittingStrategyType _oldFittingStrategy;	

		/// <summary>
		/// Maps each selector ID to an ArrayList copy of its program order array, read by
		/// FillSelectorUI.
		/// </summary>
		private readonly ListDictionary _selectorProgramOrderDict = new ListDictionary();

		#region Construction and Destructor

		public FormProgramManagerMicroPowerIII()
		{
			using (AppCursor.Wait())
			{
				using (new MeasureTime(MeasureTime.Types.ProgramManagerDialog))
				{
					InitializeComponent();

					_fitting       = FittingUtils.CurrentPatient.GetCurrentFitting(Side.Both);
					_programMgr    = FittingUtils.CurrentPatient.ProgramManagerNode;

					_oldFittingStrategy = FittingUtils.CurrentPatient.FittingStrategy;

					// Must run last: it uses the controls created by InitializeComponent and the
					// _fitting and _programMgr fields set just above.
					InitForm();
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgramManagerMicroPowerIII));
			this.labelEasyPhoneSide = new System.Windows.Forms.Label();
			this.checkBoxEasyPhone = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
			this.captionPanelAdditionalPrograms = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.panelPhoneIcon = new FormProgramManagerMicroPowerIII.BackColorPanel();
			this.comboEasyPhone = new ZalleRo.AppPlatform.Gui.TwoLineComboBox();
			this.panelGainModel = new ZalleRo.AppPlatform.Gui.Panel();
			this.panelImageSignalProcessing = new FormProgramManagerMicroPowerIII.BackColorPanel();
			this.radioButtonDWDRC = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.radioButtonDSC = new ZalleRo.AppPlatform.Gui.RadioButton();
			this.labeldWDRC = new System.Windows.Forms.Label();
			this.labeldSC = new System.Windows.Forms.Label();
			this.labelSoundMaster = new ZalleRo.AppPlatform.Gui.Label();
			this.captionPanelAutoPilot = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.label1 = new ZalleRo.AppPlatform.Gui.Label();
			this.faLogExtenderProvider1 = new ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.FALogExtenderProvider();
			this.panelDialogButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).BeginInit();
			this.captionPanelAdditionalPrograms.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).BeginInit();
			this.panelGainModel.SuspendLayout();
			this.panelImageSignalProcessing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).BeginInit();
			this.captionPanelAutoPilot.SuspendLayout();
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
			this.captionPanelAdditionalPrograms.Controls.Add(this.panelPhoneIcon);
			this.captionPanelAdditionalPrograms.Controls.Add(this.comboEasyPhone);
			this.captionPanelAdditionalPrograms.Controls.Add(this.checkBoxEasyPhone);
			this.captionPanelAdditionalPrograms.Controls.Add(this.labelEasyPhoneSide);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.captionPanelAdditionalPrograms, null);
			resources.ApplyResources(this.captionPanelAdditionalPrograms, "captionPanelAdditionalPrograms");
			this.captionPanelAdditionalPrograms.Name = "captionPanelAdditionalPrograms";
			this.captionPanelAdditionalPrograms.TextHeight = 20;
			// 
			// panelPhoneIcon
			// 
			resources.ApplyResources(this.panelPhoneIcon, "panelPhoneIcon");
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelPhoneIcon, null);
			this.panelPhoneIcon.Name = "panelPhoneIcon";
			// 
			// comboEasyPhone
			// 
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.comboEasyPhone, "EasyPhone");
			resources.ApplyResources(this.comboEasyPhone, "comboEasyPhone");
			this.comboEasyPhone.Name = "comboEasyPhone";
			// 
			// panelGainModel
			// 
			this.panelGainModel.BackColor = System.Drawing.Color.LightGray;
			this.panelGainModel.Controls.Add(this.panelImageSignalProcessing);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this.panelGainModel, null);
			resources.ApplyResources(this.panelGainModel, "panelGainModel");
			this.panelGainModel.Name = "panelGainModel";
			this.panelGainModel.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.All;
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
			// faLogExtenderProvider1
			// 
			this.faLogExtenderProvider1.Description = "Program Manager MicroPowerIII";
			// 
			// FormProgramManagerMicroPowerIII
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelGainModel);
			this.Controls.Add(this.captionPanelAutoPilot);
			this.Controls.Add(this.captionPanelAdditionalPrograms);
			this.faLogExtenderProvider1.SetFittingActionLoggingText(this, null);
			this.Name = "FormProgramManagerMicroPowerIII";
			this.Controls.SetChildIndex(this.captionPanelAdditionalPrograms, 0);
			this.Controls.SetChildIndex(this.captionPanelAutoPilot, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.Controls.SetChildIndex(this.panelGainModel, 0);
			this.panelDialogButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAdditionalPrograms)).EndInit();
			this.captionPanelAdditionalPrograms.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboEasyPhone)).EndInit();
			this.panelGainModel.ResumeLayout(false);
			this.panelImageSignalProcessing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAutoPilot)).EndInit();
			this.captionPanelAutoPilot.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void InitForm()
		{
			_selectorComboBoxDict= new ListDictionary();

			// add fake EasyPhone to order dict
			_comboBoxEasyPhone= comboEasyPhone;
			_easyPhoneProgramSelector= ProgramSelectorID.EasyPhone;
			// Registers the combo and attaches its change handler before FillAll; the fill sets
			// _isFilling, so the selection made during filling is not treated as a user change.
			AddSelector(ProgramSelectorID.EasyPhone,		    comboEasyPhone,			     _comfProgOrderEasyTC);

			InitFittingStrategyUIs();

			// Fills before UpdateEasyPhone so that IsEasyPhoneProgramSelected sees a combo with a
			// selected item.
			FillAll();

			// Passes false so the sniffer keeps its stored state; the checkbox then mirrors that
			// state and the combo's enabled state follows the checkbox.
			UpdateEasyPhone(_programMgr.GetProgramItem(ProgramSelectorID.EasyPhone),false);
		}

		/// <summary>
		/// Adds a selector to a collection
		/// </summary>
		/// <param name="id">The ID of the selector</param>
		/// <param name="cb">The combobox of the selector</param>
		/// <param name="programOrder">The order of the possible program types in the combox box</param>
		private void AddSelector(ProgramSelectorID id, ZalleRo.AppPlatform.Gui.ComboBox cb, object[] programOrder)
		{
			// ListDictionary.Add throws on a duplicate key, so each selector can be registered
			// only once.
			_selectorComboBoxDict.Add(id, cb);
			_selectorProgramOrderDict.Add(id, new ArrayList(programOrder));

			// add values changed handler
			cb.Tag							 = id;
			cb.SelectedValueChanged += new EventHandler(comboSelector_ValueChanged);
		}

		/// <summary>
		/// This function makes the fitting part page
		/// to fill all members if it's necessary.
		/// ( It doesn't matter if they wer already
		/// filled or not.) 
		/// </summary>
		private void FillAll()
		{
			GuiTools.ProcessPendingMessages( true ); //"refresh" the combo

			using (AppCursor.Wait())
			{
				//fill selectors			
				foreach(ProgramSelectorID id in _selectorComboBoxDict.Keys)
				{
					FillSelectorUI( (ZalleRo.AppPlatform.Gui.ComboBox)_selectorComboBoxDict[id], id );				
				}
			}
		}

		/// <summary>
		/// The side label is shown, as L or R in the side colour, only when an EasyPhone selector
		/// exists, the fitting is binaural and the sniffer side is exactly Left or Right; Both,
		/// NotSet or a monaural fitting hide it.
		/// </summary>
		private void ShowEasyPhoneSide()
		{
			if(_programMgr.HasProgramSelector(ProgramSelectorID.EasyPhone)) 
			{
				Side toggleSnifferSide=_programMgr.GetSnifferSide(ProgramSelectorID.EasyPhone);
				if(_fitting.IsBinaural 
					&& (toggleSnifferSide==Side.Left || toggleSnifferSide==Side.Right))
				{
					if(toggleSnifferSide==Side.Left)
					{
						labelEasyPhoneSide.Text= GuiStrings.GetString("SideLabel.L");
						labelEasyPhoneSide.ForeColor = SideColor.GetLeft();
						labelEasyPhoneSide.Visible = true;
					}
					else 
					{
						labelEasyPhoneSide.Text= GuiStrings.GetString("SideLabel.R");
						labelEasyPhoneSide.ForeColor = SideColor.GetRight();
						labelEasyPhoneSide.Visible = true;
					}
				}		
				else
					labelEasyPhoneSide.Visible = false;
			}
			else
				labelEasyPhoneSide.Visible = false;
		}

		/// <summary>
		/// Also called from IsFittingStrategyOK to put the radio buttons back to the patient's
		/// current strategy when a change is declined.
		/// </summary>
		private void InitFittingStrategyUIs()
		{
			panelGainModel.Visible = FittingUtils.CurrentPatient.HasFittingStrategy;
			radioButtonDWDRC.Checked = FittingUtils.CurrentPatient.FittingStrategy == FittingStrategyType.DesigneDWDRC;
			radioButtonDSC.Checked = FittingUtils.CurrentPatient.FittingStrategy == FittingStrategyType.StandardDSC;

			// The strategy choice is offered only when the value range holds exactly two entries;
			// with one or three entries the radio buttons and labels are hidden.
			bool showFittingStrategyGUI = ( _programMgr.GetFittingStrategyValueRange( ProgramSelectorID.NotSet ).Count == 2 );
			radioButtonDWDRC.Visible = showFittingStrategyGUI;
			radioButtonDSC.Visible = showFittingStrategyGUI;
			labeldWDRC.Visible = showFittingStrategyGUI;
			labeldSC.Visible = showFittingStrategyGUI;
		}
	
		/// <summary>
		/// Does nothing to the list when the selector has no current item. Otherwise it walks the
		/// type order and, for each type, scans the possible items in turn. Example: order Comfort,
		/// Noise, Music, Universal with possible items Music, Comfort, UniversalA, UniversalB gives
		/// Comfort, Music, UniversalA, UniversalB; Noise is skipped because no item matches.
		/// </summary>
		private void FillSelectorUI(ZalleRo.AppPlatform.Gui.ComboBox cb,ProgramSelectorID selector)
		{
			IProgramItem selectedPT=_programMgr.GetProgramItem(selector);

			if(selectedPT!=null)
			{
				_isFilling=true;
				cb.BeginUpdate();
				ArrayList allItems=new ArrayList(_programMgr.GetPossibleProgramItems(selector));
				ArrayList items=new ArrayList();

				// sort item
				foreach(ProgramTypeBaseType order in (_selectorProgramOrderDict[selector] as ArrayList))
				{
					foreach(IProgramItem pt in allItems)
					{
						if(order.Equals(pt.Type))
						{
							items.Add(pt);
						
							// Only Any and Universal keep scanning after a match; every other type
							// takes just its first matching item.
							if((order!=ProgramTypeBaseType.Any)
								&&(order!=ProgramTypeBaseType.Universal))
								break; //only a wildcard takes more than one item
						}
					}
				}

				//it may happen that the selected value is not in the set of possible Programs
				if(ProgramItem.Contains(items,selectedPT)==false
					&& selectedPT.Type!=ProgramTypeBaseType.Universal) 
					items.Add(selectedPT);

				InitComboBox(cb,items,selectedPT );

				if(cb.SelectedIndex==-1 && cb.Items.Count>0)
					cb.SelectedIndex=0;

				cb.EndUpdate();
				_isFilling=false;
			}

			// The EasyPhone combo is excluded because its enabled state follows the checkbox
			// through UpdateEasyPhoneText.
			if(cb!=comboEasyPhone) 
				cb.Enabled = cb.Items.Count>0;

		}

		/// <summary>
		/// Each entry's text is the localized program name, with the localized side appended in
		/// parentheses for a binaural fitting when the item is not on both sides. The selection
		/// goes to the entry matching selectedValue by EqualsBasic; if several match, the last one
		/// wins.
		/// </summary>
		private void InitComboBox(ZalleRo.AppPlatform.Gui.ComboBox cb,ArrayList entries,IProgramItem selectedValue)
		{
			cb.Items.Clear();

			foreach(IProgramItem pt in  entries)
			{
				string text= GuiStrings.GetString(pt);

				if (_fitting.IsBinaural && _programMgr.GetProgramItemSide(pt) != Side.Both)
					text = text + " (" + GuiStrings.GetString(_programMgr.GetProgramItemSide(pt).ToString()) + ")";

				ListEntry item=new ListEntry(text, pt);

				cb.Items.Add(item);

				if(pt.EqualsBasic(selectedValue))
					cb.SelectedItem=item;			
			}

			// adapt dropdown width
			cb.SetAutoDropDownWidth();
		}

		/// <summary>
		/// After toggling the sniffer, the change runs through the same path as a combo change.
		/// When unchecked the combo is disabled, so UpdateProgramTypeSelector writes nothing and
		/// only the refill and logging happen.
		/// </summary>
		private void checkBoxEasyPhone_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxEasyPhone.Checked) _programMgr.EnableSniffer(ProgramSelectorID.EasyPhone);
			else _programMgr.DisableSniffer(ProgramSelectorID.EasyPhone);

			UpdateEasyPhoneText();
			DoSelectedValueChanged(_comboBoxEasyPhone,ProgramSelectorID.EasyPhone);
		}

		/// <summary>
		/// True when the combo has a selection, an EasyPhone selector exists, and either the
		/// current EasyPhone item is among its possible items or HasProgramToggle is NotSet.
		/// </summary>
		private bool IsEasyPhoneProgramSelected
		{
			get
			{
				ArrayList AllItems=new ArrayList(_programMgr.GetPossibleProgramItems(ProgramSelectorID.EasyPhone));


				return	_comboBoxEasyPhone.SelectedItem != null
					&&  _programMgr.HasProgramSelector(ProgramSelectorID.EasyPhone)
					&&(    ProgramItem.Contains(AllItems,_programMgr.GetProgramItem(_easyPhoneProgramSelector))
					||_programMgr.HasProgramToggle ==Side.NotSet);
			}
		}

		/// <summary>
		/// When the item is usable, it is written to EasyPhone, the sniffer is optionally forced on
		/// and the checkbox mirrors the sniffer. Otherwise the sniffer is turned off (only if the
		/// selector exists) and the checkbox is disabled and cleared.
		/// </summary>
		private void UpdateEasyPhone(IProgramItem newItem,bool forceEnableEasyTC)
		{
			if(newItem!=null && IsEasyPhoneProgramSelected)
			{
				checkBoxEasyPhone.Enabled=true;

				_programMgr.SetProgramItem(ProgramSelectorID.EasyPhone,newItem ,false,false);
			
				if (forceEnableEasyTC) _programMgr.EnableSniffer(ProgramSelectorID.EasyPhone);

				checkBoxEasyPhone.Checked=_programMgr.IsSnifferEnabled(ProgramSelectorID.EasyPhone);
			}
			else
			{
				if (_programMgr.HasProgramSelector(ProgramSelectorID.EasyPhone)) _programMgr.DisableSniffer(ProgramSelectorID.EasyPhone);
				checkBoxEasyPhone.Enabled=checkBoxEasyPhone.Checked=false;
			}

			UpdateEasyPhoneText();

			ShowEasyPhoneSide();
		}

		private void UpdateEasyPhoneText()
		{
			comboEasyPhone.Enabled = checkBoxEasyPhone.Checked;
		}

		#region UI State change handling
		#region ComboBox
		private void comboSelector_ValueChanged(object sender, EventArgs e)
		{
			ZalleRo.AppPlatform.Gui.ComboBox cb = sender as ZalleRo.AppPlatform.Gui.ComboBox;
			DoSelectedValueChanged(sender,(ProgramSelectorID)cb.Tag);
		}

		/// <summary>
		/// Does nothing while a fill is in progress; otherwise it writes the selection, refills
		/// every selector and logs the new program structure.
		/// </summary>
		private void DoSelectedValueChanged(object sender,ProgramSelectorID selector)
		{
			if(_isFilling==false)
			{
				UpdateProgramTypeSelector((ZalleRo.AppPlatform.Gui.ComboBox)sender,selector);

				//Refresh the list
				FillAll();
				FALogHelper.TraceProgramStructure(TraceAction.ProgramStructureChanged, this);
			}
		}

		/// <summary>
		/// Works only on an enabled combo. The sniffer is turned off around the write and restored
		/// afterwards. A ProgramAlreadyExists result is retried with the last flag true; success on
		/// the retry counts as a swap and shows a notice. Any remaining error gets a message, and
		/// only NoError stores the radio-button strategy for this selector.
		/// </summary>
		private void UpdateProgramTypeSelector(ZalleRo.AppPlatform.Gui.ComboBox cb,ProgramSelectorID selector)
		{
			if(cb.Enabled)
			{
				string messageBoxText = "";

				ListEntry	  selItem		  = cb.SelectedItem as ListEntry;
				IProgramItem  selectedPT      = selItem.Value as IProgramItem; 
				bool isSniffEnabled			  = _programMgr.IsSnifferEnabled(ProgramSelectorID.EasyPhone);

				// switch off EasyPhone
				_programMgr.DisableSniffer(ProgramSelectorID.EasyPhone);
				ProgramManagerErrorCodes ppec = _programMgr.SetProgramItem(selector,selectedPT,false,false);

				bool easyPhoneSwapped = false;
				if (ppec == ProgramManagerErrorCodes.ProgramAlreadyExists)
				{
					ppec = _programMgr.SetProgramItem(selector,selectedPT,false,true);
					if (ppec == ProgramManagerErrorCodes.NoError)
					{
						easyPhoneSwapped = true;
						messageBoxText = GuiStrings.GetString( "Msg.SwapProgramSelection" );

						MsgBox.Show(messageBoxText,GuiStrings.GetString("Caption.SelectProgram"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					}
				}
					

				// Reached only when the retry also failed or another error was returned; the text
				// picked here is appended to the general message below.
				if (ppec == ProgramManagerErrorCodes.ProgramAlreadyExists)
				{
					messageBoxText = GuiStrings.GetString("Msg.ProgramDuplicated", new object[]{GuiStrings.GetString(selectedPT)});
				}
				else if (ppec == ProgramManagerErrorCodes.OutOfDynamicPrograms)
				{
					messageBoxText = GuiStrings.GetString("Msg.SelectProgram.NoMoreProgramsAvailable", new object[]{_programMgr.NumberOfDynamicPrograms.ToString()});
				}

				if (ppec == ProgramManagerErrorCodes.NoError)
				{
					_programMgr.SetFittingStrategy( selector, radioButtonDSC.Checked ? FittingStrategyType.StandardDSC : FittingStrategyType.DesigneDWDRC );
				}
				else if (selector == ProgramSelectorID.EasyPhone && ppec == ProgramManagerErrorCodes.ProgramTypeNotPossible)
				{
					MsgBox.Show(GuiStrings.GetString("Msg.DeselectEasyPhone"),GuiStrings.GetString("Caption.SelectProgram"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
				else
				{
					string message = GuiStrings.GetString("Msg.SelectProgram", new object[]{GuiStrings.GetString(selectedPT)}) + Environment.NewLine + messageBoxText;

					MsgBox.Show(message,GuiStrings.GetString("Caption.SelectProgram"),MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}


				// Restores the sniffer state read before the write, whatever the result.
				if(isSniffEnabled) _programMgr.EnableSniffer(ProgramSelectorID.EasyPhone);

				// After a swap, or a successful change of the standard program, EasyPhone is
				// re-evaluated with the sniffer forced on.
				if (easyPhoneSwapped || (selector == ProgramSelectorID.StandardProgramSelector && ppec == ProgramManagerErrorCodes.NoError))
					UpdateEasyPhone(selectedPT,true);
			}
		}

		/// <summary>
		/// Returns true when the chosen strategy equals the one at opening, or when the user
		/// confirms the recalculation with OK. On any other answer it resets the radio buttons and
		/// returns false.
		/// </summary>
		private bool IsFittingStrategyOK()
		{
			bool setProgramStructure = true;
			FittingStrategyType fittingStrategyNew = radioButtonDSC.Checked ? FittingStrategyType.StandardDSC : FittingStrategyType.DesigneDWDRC;
			if( _oldFittingStrategy != fittingStrategyNew )
			{
				string messageBoxText = GuiStrings.GetString( "Msg.FittingStrategyForcesFittingRecalc" );
				DialogResult result = MsgBox.Show( messageBoxText,GuiStrings.GetString("Caption.ChangeOfFittingStrategy"), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation );
				if( result != DialogResult.OK )
				{
					InitFittingStrategyUIs();
					setProgramStructure = false;
				}
			}
			return setProgramStructure;
		}

		#endregion
		#endregion

		/// <summary>
		/// OK closes apply changes only after IsFittingStrategyOK; a declined change cancels the
		/// close so the dialog stays open. Any non-OK close calls Reset instead of ApplyChanges.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				if( IsFittingStrategyOK() )
				{
					// The command caller is disposed after the strategy is set and the changes
					// applied.
					using (ICommandCaller ce = CommonData.FacadeRoot.Command(FacadeCommands.Hearing.SetProgramStructure, Side.Both, false))
					{
						FittingStrategyType fittingStrategyNew = radioButtonDSC.Checked ? FittingStrategyType.StandardDSC : FittingStrategyType.DesigneDWDRC;

						_programMgr.SetFittingStrategy( ProgramSelectorID.NotSet, radioButtonDSC.Checked ? FittingStrategyType.StandardDSC : FittingStrategyType.DesigneDWDRC );
						_programMgr.ApplyChanges();

						try
						{
							// Exceptions from logging are caught and ignored, so they cannot stop
							// the dialog from closing.
							if (GuiConfig.LogAllFittingActions)
							{
								FALogHelper.TraceProgramStructure(TraceAction.ApplyProgramStructure, this);
								FALogHelper.TraceCommand((ZalleRo.AppPlatform.GuiFramework.CommandKey)TraceAction.FittingStrategy, this,
									new TraceParam("FittingStrategyType",fittingStrategyNew.ToString()));
							}
						}
						catch{}
					}
				}
				else
					e.Cancel = true;
			}
			else
				_programMgr.Reset();

			base.OnClosing (e);
		}

		// Visual tweak: to support picture backcolor in AutoPilot control area.            
		private class BackColorPanel : System.Windows.Forms.Panel
		{
			/// <summary>
			/// Fills the clip rectangle with BackColor and then draws BackgroundImage stretched
			/// over the whole client area, so the image is drawn over a solid colour.
			/// </summary>
			protected override void OnPaintBackground(PaintEventArgs pevent)
			{
				using (Brush b = new SolidBrush(this.BackColor))
				{
					pevent.Graphics.FillRectangle(b, pevent.ClipRectangle);
					pevent.Graphics.DrawImage(this.BackgroundImage, this.ClientRectangle);
				}
			}
		}

	}

}
