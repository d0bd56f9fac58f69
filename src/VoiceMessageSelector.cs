/*
 * A WinForms user control ties one voice message name to the hearing instrument settings: a
 * checkbox turns the matching voice message events on or off, a side selector plays a message on
 * one instrument, and extra controls appear depending on the name. Initialize must be called after
 * construction, because every lookup reads the stored name. Checking the box writes Enabled on
 * every matching event inside an apply command and then rebuilds the dependent controls. Picking a
 * side activates that instrument and demonstrates a message there. Changing the service interval
 * combo box sets the stored duration. The provider, the fitting features and the catalog are
 * fetched again on each use, not cached.
 */
namespace ZalleRo.FittingApp.Fentanix
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using ZalleRo.AppFramework;
	using ZalleRo.AppFramework.BusinessTypes;
	using ZalleRo.AppFramework.GUIResource;
	using ZalleRo.AppFramework.Utils.ComponentManagement;
	using ZalleRo.AppPlatform.Facade;
	using ZalleRo.AppPlatform.Hipi;
	using ZalleRo.AppPlatform.HIManager;
	using ZalleRo.AppPlatform.Gui;

	/// <summary>
	/// Summary description for VoiceMessageSelector.
	/// </summary>
	public class VoiceMessageSelector : System.Windows.Forms.UserControl
	{
		#region Members
		/// <summary>
		/// Holds the name passed to Initialize; GetVoiceMessageEvent uses it to choose the events,
		/// and the service interval code compares it for an exact match.
		/// </summary>
		private string					_voiceMsgName					= "";
		private System.ComponentModel.Container components;
		private SideSelector			sideSelector;
		private ZalleRo.AppPlatform.Gui.CheckBox checkBox;
		private ZalleRo.AppPlatform.Gui.ComboBox comboBox;
		private ZalleRo.AppPlatform.Gui.ComboBox comboBoxDemo;
		private ZalleRo.AppPlatform.Gui.Label labelDemo;
		#endregion Members

		#region Construction/Destruction
		public VoiceMessageSelector ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// InitComboBoxCriteria, InitSideSelector and InitLabelAndComboBoxDemo all read
		/// checkBox.Checked, so InitCheckBox has to run first.
		/// </summary>
		public void Initialize(string voiceMsgName)
		{
			_voiceMsgName			= voiceMsgName;
			InitCheckBox();
			InitComboBoxCriteria();
			InitSideSelector();
            InitLabelAndComboBoxDemo();
        }
		#endregion Construction/Destruction

		#region Properties
		/// <summary>
		/// Checkbox text.
		/// </summary>
		[Localizable(true), Browsable(true)]
		[Description("The text to be displayed in the checkbox")]
		public string CheckBoxText
		{
			get {return checkBox.Text;        }
			set {checkBox.Text = value;       }
		}
        #endregion Properties

        #region Private methods
        /// <summary>
        /// Initializes the checkbox depending on the voice message name.
        /// </summary>
		private void InitCheckBox()
		{
			ArrayList vmqList						= new ArrayList(GetVoiceMessageEvent(_voiceMsgName));
			if (vmqList.Count > 0)
			{
				// The box ends checked when any matching event is enabled; for events with Enabled
				// false, true, false the loop stops at the second with true.
				bool enabled						= false;
				foreach (IVoiceMessageEvent voiceMsg in vmqList)
				{
					enabled							|= voiceMsg.Enabled;
					if (enabled)
					{
						break;
					}
				}
				// The handler is detached while Checked is set from the events, so
				// SoundEvent_CheckedChanged does not write the same value back and apply changes
				// during setup.
				checkBox.CheckedChanged -= new System.EventHandler(this.SoundEvent_CheckedChanged);
				checkBox.Checked				= enabled;
				checkBox.CheckedChanged += new System.EventHandler(this.SoundEvent_CheckedChanged);
			}
			else
			{
				// With no matching events the checkbox is disabled and keeps its designer Checked
				// state, which the later init steps then read.
				checkBox.Enabled			= false;
			}
		}

        /// <summary>
        /// Initializes the comboBox depending on the voice message name.
        /// </summary>
        private void InitComboBoxCriteria()
        {
            // The combo box is shown only for the exact name ServiceInterval with the feature
            // present; each ServiceInterval access is a fresh lookup.
            if (_voiceMsgName == "ServiceInterval" && ServiceInterval != null)
            {
                // InitServiceInterval copies this Enabled value onto comboBox.Enabled, so the
                // combo follows the checkbox.
                ServiceInterval.Enabled     = checkBox.Checked;
                InitServiceInterval();
            }
            else
            {
                comboBox.Visible            = false;
            }
        }

        /// <summary>
        /// Initializes the labelDemo and comboBoxDemo depending on the amount of sound events
        /// affected by the voice messages.
        /// </summary>
        private void InitLabelAndComboBoxDemo()
        {
            // Both controls are hidden first, so calling this again after a checkbox change starts
            // from a known state.
            comboBoxDemo.Visible            = false;
            labelDemo.Visible               = false;
            labelDemo.ForeColor             = checkBox.Checked ? Color.Black : Color.DimGray;
            ArrayList voiceMsgEvents        = GetVoiceMessageEvent(_voiceMsgName);
            // With several events, the combo box lists each one by its message text and stores the
            // event itself as the entry value, which the side selector handler reads.
            if (voiceMsgEvents.Count > 1)
            {
                ArrayList arrEntries        = new ArrayList(voiceMsgEvents.Count);
                ListEntry lEntry;
                foreach (IVoiceMessageEvent voiceMsg in voiceMsgEvents)
                {
                    lEntry                  = new ListEntry(GetSoundEventMsgText(voiceMsg.Name), voiceMsg);
                    arrEntries.Add(lEntry);
                }
                InitComboBox(comboBoxDemo, arrEntries, arrEntries[0]);
                comboBoxDemo.Enabled        = checkBox.Checked && arrEntries.Count > 1;
                comboBoxDemo.Visible        = true;
                return;
            }
            // Exactly one event shows its text in the label; with zero events both demo controls
            // stay hidden.
            if (voiceMsgEvents.Count == 1)
            {
                labelDemo.Text              = GetSoundEventMsgText(((IVoiceMessageEvent)voiceMsgEvents[0]).Name);
                labelDemo.Visible           = true;
            }
        }

        /// <summary>
		/// Initializes the sideselector.
		/// </summary>
		private void InitSideSelector()
		{
			// The play handler is detached during setup, so it cannot run while the side states
			// are being changed.
			sideSelector.SelectedSideChanged -= new System.EventHandler(this.EventSideSelector_SelectedSideChanged);
			sideSelector.Enabled			= false;
			foreach (ESide eSide in Side.Sides)
			{
				Side side					= eSide;
				// A side is selectable only when it has a current fitting; the selector as a whole
				// is enabled only when the checkbox is checked.
				sideSelector.Enable(side, (FittingTools.GetCurrentFitting(side) != null));
				sideSelector.Enabled		= checkBox.Checked;
			}
			sideSelector.SelectedSideChanged += new System.EventHandler(this.EventSideSelector_SelectedSideChanged);
		}

		/// <summary>
		/// Initializes the comboboxes related to Service Interval if existent.
		/// </summary>
		private void InitServiceInterval()
		{
			if	(ServiceInterval != null)
			{				
				// Detached so that preselecting the stored duration does not call SetDuration.
				comboBox.SelectedIndexChanged  -= new System.EventHandler (this.comboBox_SelectedIndexChanged);				
				comboBox.Enabled                = ServiceInterval.Enabled;
				// Offers 3, 6 and 9 months, counted as 30 days each.
				int[] arrMonths                 = new int[]{3, 6, 9};
				int daysPerMonth                = 30;
				ArrayList arrEntries            = new ArrayList();
				foreach (int months in arrMonths)
				{
					// Each entry's value is months times 30, so the list holds 90, 180 and 270.
					// The stored Duration is matched against these values.
					arrEntries.Add(new ListEntry(months.ToString()+" "+GuiStrings.GetString("Text.Months"), months*daysPerMonth));
				}
				// Preselects the entry whose value equals Duration.Value, for example 180 selects
				// the 6 month entry; with no match InitComboBox falls back to the first entry, 90.
				InitComboBox(comboBox, arrEntries, ServiceInterval.Duration.Value);
				comboBox.SelectedIndexChanged  += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			}
			else
			{
				comboBox.Enabled                = false;
			}
		}

		/// <summary>
		/// Returns the IServiceInterval element.
		/// </summary>
		private IServiceIntervalA ServiceInterval
		{
			// Reads the feature from the current fitting for both sides; the cast of a null
			// feature gives null, which the callers check.
			get {return (IServiceIntervalA)FittingTools.GetCurrentFitting(Side.Both).GetFeature(typeof(IServiceIntervalA));}
		}

		/// <summary>
		/// Depending on the given voice message name,
		/// returns the corresponding voice message events
		/// </summary>
		/// <returns>
		/// A collection of voice message events</returns>
		private ArrayList GetVoiceMessageEvent(string voiceMsgEventName)
		{
			// A new list is built on each call, so callers may change it freely.
			ArrayList ret       = new ArrayList();
			// A name starting with Prg collects the events of the six program selector IDs in the
			// order listed, skipping null or unnamed ones. Any other name collects every provider
			// event whose name starts with it. This order decides which event is at index 0.
			if (voiceMsgEventName.StartsWith("Prg"))
			{
				IVoiceMessageEvent prgVmEvt = null;
				ProgramSelectorID[] progSelIDs = {	(ProgramSelectorID) ProgramSelectorID.Unknown,
													(ProgramSelectorID) ProgramSelectorID.ProgramA, 
													(ProgramSelectorID) ProgramSelectorID.ProgramB, 
													(ProgramSelectorID) ProgramSelectorID.ProgramC,
													(ProgramSelectorID) ProgramSelectorID.ProgramD,
													(ProgramSelectorID) ProgramSelectorID.ProgramAdvanced};
				foreach(ProgramSelectorID progSelID in progSelIDs)
				{
					prgVmEvt   = VoiceMessageProvider.GetVoiceMessageEvent(progSelID);
					if(prgVmEvt != null && prgVmEvt.Name != "")
					{
						ret.Add(prgVmEvt);
					}
				}
			}
			else
			{
				foreach (IVoiceMessageEvent voiceMsgEvent in VoiceMessageProvider.VoiceMessageEvents)
				{
					if (voiceMsgEvent.Name.StartsWith(voiceMsgEventName))
					{
						ret.Add(voiceMsgEvent);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Plays the given voice message on the given side of the hearing instruments.
		/// </summary>
		/// <param name="side">
		/// The side of the hearings instruments.</param>
		/// <param name="voiceMsgEvent">
		/// The voice message event to be played.
		/// </param>
		private void PlayVoiceMessage(Side side, IVoiceMessageEvent voiceMsgEvent)
		{
			try
			{
				// The animation is the left one only for Side.Left; any other side uses the right
				// one.
				BusyMessage.Show(GuiStrings.GetString("Text.ActivatingVoiceMessage")+" '"+GetSoundEventMsgText(voiceMsgEvent.Name)+"'"
								, side == Side.Left
								? BusyMessage.Animation.hiSearchHiSign
								: BusyMessage.Animation.hiSearchHiSignRight);

				// ActivateHI returns one result per side, indexed by (int)side. The message plays
				// only when that side's result succeeded; otherwise the busy message just closes.
				FittingResult[] fitRes		= FittingTools.ActivateHI(side);
				if (fitRes[(int)side] != null && fitRes[(int)side].Success)
				{
					BusyMessage.SetMesssage(GuiStrings.GetString("Text.PlayingVoiceMessage")+" '"+GetSoundEventMsgText(voiceMsgEvent.Name)+"'"
											, false);
					VoiceMessageProvider.Demonstrate(voiceMsgEvent, side);
					// Keeps the busy message up for two seconds after Demonstrate returns,
					// blocking the calling thread.
					System.Threading.Thread.Sleep(2000);
				}
				BusyMessage.Close();
			}
			catch (HipMapperReadException hmrEx)
			{
				BusyMessage.Close();
				// The two-element array is ordered left then right, and only the side that was
				// played carries the failure text.
				CommonData.FormatHiNeeded(new FittingResult[]
					{
						side == Side.Left ? new FittingResult(false, CommonData.FacadeRoot.GetExceptionString(hmrEx)) : null,
						side == Side.Right ? new FittingResult(false, CommonData.FacadeRoot.GetExceptionString(hmrEx)) : null
					}, GuiStrings.GetString("Msg.Failed"));
			}
			catch (ChinookBaseException e)
			{
				BusyMessage.Close();
				// Other platform exceptions are shown through the workflow exception display after
				// the busy message is closed.
				GuiTools.ShowException(new WorkflowEventArgs(WorkflowEventArgs.EAction.Exit, e));
			}
		}

        /// <summary>
        /// Gets the message text of a sound event using the catalog component.
        /// </summary>
        /// <param name="soundEventName">
        /// The name of the sound event.
        /// </param>
        /// <returns>
        /// The message text of the soud event.
        /// </returns>
        private string GetSoundEventMsgText(string soundEventName)
        {
            // An event with no sound info yields an empty text, which then appears as an empty
            // combo entry or label.
            IVoiceMessageSoundInfo vmSndInfo    = GetVoiceMessageSoundInfo(soundEventName);
            if (vmSndInfo != null)
            {
                return vmSndInfo.MsgText;
            }
            return "";
        }

        /// <summary>
        /// Gets the corresponding IVoiceMessageSoundInfo object using the catalog component.
        /// </summary>
        /// <param name="soundEventName">
        /// The name of the sound event.
        /// </param>
        /// <returns>
        /// The IVoiceMessageSoundInfo object.
        /// </returns>
        private IVoiceMessageSoundInfo GetVoiceMessageSoundInfo(string soundEventName)
        {
            // The catalog component is requested on every call.
            ICatalog    cat           = ComponentManager.TheManager.GetComponent("Catalog", "Catalog", null, true).GetInterface("ICatalog") as ICatalog;
            
            // The message key is derived from the provider's current language and sex, so the text
            // follows the voice currently set.
            int key                 = cat.GetVoiceMessageInfo().GetMsgKey(VoiceMessageProvider.CurrentLanguage,
                                                                          VoiceMessageProvider.CurrentSex);
            return cat.GetVoiceMessageInfo().GetSoundEventInfo(soundEventName, key);
        }

        /// <summary>
        /// Gets the provider that allows to get the voice message event and to apply its changes.
        /// </summary>
        private IVoiceMessageProvider VoiceMessageProvider
        {
            // Resolved through the current patient's current hearing instrument node on each
            // access, so it follows a node change without a reset.
            get {return FittingUtils.CurrentPatient.GetCurrentHiNode().GetVoiceMessageProvider();}
        }


        /// <summary>
        /// Initializes a given comboBox given a list of entries and the selected item.
        /// </summary>
        /// <param name="cb">
        /// The comboBox to be initialized.
        /// </param>
        /// <param name="entries">
        /// The entries of the comboBox.
        /// </param>
        /// <param name="selectedValue">
        /// The selected item of the comboBox.
        /// </param>
        private void InitComboBox (ZalleRo.AppPlatform.Gui.ComboBox cb, ArrayList entries, object selectedValue)
        {
            // An empty entry list leaves the combo box untouched, including any old items. When
            // there are entries, selectedValue must not be null, because Equals is called on it.
            if (entries.Count > 0)
            {
                cb.Items.Clear ();
                foreach (ListEntry entry in entries) 
                {
                    cb.Items.Add (entry);
                    // Values are compared with Equals; if several entries match, the last one
                    // stays selected, and with no match index 0 is selected below.
                    if (selectedValue.Equals (entry.Value))
                    {
                        cb.SelectedItem = entry;
                    }
                }
                cb.SetAutoDropDownWidth ();
                if (cb.SelectedIndex < 0) 
                {
                    cb.SelectedIndex = 0;
                }
            }
        }
        #endregion Private methods

        #region Event handler
        /// <summary>
		/// Enables or disables the voice message event, which is represented through this form.
		/// </summary>
		private void SoundEvent_CheckedChanged(object sender, System.EventArgs e)
		{			
			// The side selector follows the checkbox at once, before the changes are applied.
			sideSelector.Enabled = checkBox.Checked;
			
			ArrayList vmqList						= new ArrayList(GetVoiceMessageEvent(_voiceMsgName));
			// Every matching event is set, and ApplyChanges runs inside one apply command for both
			// sides.
			using (CommonData.FacadeRoot.Command(Command.Apply, Side.Both, true))
			{
				foreach (IVoiceMessageEvent voiceMsg in vmqList)
				{
					voiceMsg.Enabled				= checkBox.Checked;
				}
				VoiceMessageProvider.ApplyChanges();
			}
            // Rebuilds the service interval and demo controls so their enabled state and the label
            // colour follow the new check state.
            InitComboBoxCriteria();
            InitLabelAndComboBoxDemo();
        }

		/// <summary>
		/// Plays the voice message corresponding to the side and the selected
		/// voice message event.
		/// </summary>
		/// <remarks>
		/// <paramref name="sender"/> and <paramref name="e"/> are not used in this event handler.
		/// </remarks>
		private void EventSideSelector_SelectedSideChanged(object sender, System.EventArgs e)
		{
			using (AppCursor.Wait())
			{
                // Index 0 requires at least one matching event. For program events, the event
                // chosen in the demo combo box replaces it.
                IVoiceMessageEvent    voiceMsgEvent         = (IVoiceMessageEvent)GetVoiceMessageEvent(_voiceMsgName)[0];
                if (VoiceMessageProvider.IsProgramEvent(voiceMsgEvent) && comboBoxDemo.SelectedItem != null)
				{
					voiceMsgEvent       = (IVoiceMessageEvent)((ListEntry)comboBoxDemo.SelectedItem).Value;
				}
				PlayVoiceMessage(sideSelector.SelectedSide, voiceMsgEvent);
				// The selection is cleared after playing, so no side stays selected.
				sideSelector.SelectedSide = Side.NotSet;
			}			
		}

		/// <summary>
		/// Handles the selection of the combo boxes.
		/// </summary>
		private void comboBox_SelectedIndexChanged (object sender, System.EventArgs e)
		{
			
			// Only the service interval instance writes a value; for other names this combo box is
			// hidden.
			if (_voiceMsgName == "ServiceInterval")
            {
				using (CommonData.FacadeRoot.Command(Command.SetParam, Side.Both, true))
				{
					// The entry value, months times 30, is passed to SetDuration inside a
					// parameter command for both sides.
					ServiceInterval.SetDuration((int)((ListEntry)comboBox.SelectedItem).Value);
				}
			}
		}
		#endregion Event handler

		#region Standard Windows generated Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only when disposing is true; the base class is
			// always disposed.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VoiceMessageSelector));
            this.sideSelector = new SideSelector();
            this.checkBox = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.comboBox = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.comboBoxDemo = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.labelDemo = new ZalleRo.AppPlatform.Gui.Label();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDemo)).BeginInit();
            this.SuspendLayout();
            // 
            // sideSelector
            // 
            this.sideSelector.AccessibleDescription = resources.GetString("sideSelector.AccessibleDescription");
            this.sideSelector.AccessibleName = resources.GetString("sideSelector.AccessibleName");
            this.sideSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sideSelector.Anchor")));
            this.sideSelector.AutoScroll = ((bool)(resources.GetObject("sideSelector.AutoScroll")));
            this.sideSelector.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("sideSelector.AutoScrollMargin")));
            this.sideSelector.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("sideSelector.AutoScrollMinSize")));
            this.sideSelector.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sideSelector.BackgroundImage")));
            this.sideSelector.Binaural = false;
            this.sideSelector.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sideSelector.Dock")));
            this.sideSelector.Enabled = ((bool)(resources.GetObject("sideSelector.Enabled")));
            this.sideSelector.Font = ((System.Drawing.Font)(resources.GetObject("sideSelector.Font")));
            this.sideSelector.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sideSelector.ImeMode")));
            this.sideSelector.Location = ((System.Drawing.Point)(resources.GetObject("sideSelector.Location")));
            this.sideSelector.Name = "sideSelector";
            this.sideSelector.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sideSelector.RightToLeft")));
            this.sideSelector.Size = ((System.Drawing.Size)(resources.GetObject("sideSelector.Size")));
            this.sideSelector.TabIndex = ((int)(resources.GetObject("sideSelector.TabIndex")));
            this.sideSelector.Tag = "";
            this.sideSelector.Visible = ((bool)(resources.GetObject("sideSelector.Visible")));
            // 
            // checkBox
            // 
            this.checkBox.AccessibleDescription = resources.GetString("checkBox.AccessibleDescription");
            this.checkBox.AccessibleName = resources.GetString("checkBox.AccessibleName");
            this.checkBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBox.Anchor")));
            this.checkBox.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBox.Appearance")));
            this.checkBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBox.BackgroundImage")));
            this.checkBox.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox.CheckAlign")));
            this.checkBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBox.Dock")));
            this.checkBox.Enabled = ((bool)(resources.GetObject("checkBox.Enabled")));
            this.checkBox.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBox.FlatStyle")));
            this.checkBox.Font = ((System.Drawing.Font)(resources.GetObject("checkBox.Font")));
            this.checkBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBox.Image = ((System.Drawing.Image)(resources.GetObject("checkBox.Image")));
            this.checkBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox.ImageAlign")));
            this.checkBox.ImageIndex = ((int)(resources.GetObject("checkBox.ImageIndex")));
            this.checkBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBox.ImeMode")));
            this.checkBox.Location = ((System.Drawing.Point)(resources.GetObject("checkBox.Location")));
            this.checkBox.Name = "checkBox";
            this.checkBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBox.RightToLeft")));
            this.checkBox.Size = ((System.Drawing.Size)(resources.GetObject("checkBox.Size")));
            this.checkBox.TabIndex = ((int)(resources.GetObject("checkBox.TabIndex")));
            this.checkBox.Tag = "";
            this.checkBox.Text = resources.GetString("checkBox.Text");
            this.checkBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBox.TextAlign")));
            this.checkBox.Visible = ((bool)(resources.GetObject("checkBox.Visible")));
            // 
            // comboBox
            // 
            this.comboBox.AccessibleDescription = resources.GetString("comboBox.AccessibleDescription");
            this.comboBox.AccessibleName = resources.GetString("comboBox.AccessibleName");
            this.comboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBox.Anchor")));
            this.comboBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBox.BackgroundImage")));
            this.comboBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBox.Dock")));
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Enabled = ((bool)(resources.GetObject("comboBox.Enabled")));
            this.comboBox.Font = ((System.Drawing.Font)(resources.GetObject("comboBox.Font")));
            this.comboBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBox.ImeMode")));
            this.comboBox.IntegralHeight = ((bool)(resources.GetObject("comboBox.IntegralHeight")));
            this.comboBox.ItemHeight = ((int)(resources.GetObject("comboBox.ItemHeight")));
            this.comboBox.Location = ((System.Drawing.Point)(resources.GetObject("comboBox.Location")));
            this.comboBox.MaxDropDownItems = ((int)(resources.GetObject("comboBox.MaxDropDownItems")));
            this.comboBox.MaxLength = ((int)(resources.GetObject("comboBox.MaxLength")));
            this.comboBox.Name = "comboBox";
            this.comboBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBox.RightToLeft")));
            this.comboBox.Size = ((System.Drawing.Size)(resources.GetObject("comboBox.Size")));
            this.comboBox.TabIndex = ((int)(resources.GetObject("comboBox.TabIndex")));
            this.comboBox.Text = resources.GetString("comboBox.Text");
            this.comboBox.Visible = ((bool)(resources.GetObject("comboBox.Visible")));
            // 
            // comboBoxDemo
            // 
            this.comboBoxDemo.AccessibleDescription = resources.GetString("comboBoxDemo.AccessibleDescription");
            this.comboBoxDemo.AccessibleName = resources.GetString("comboBoxDemo.AccessibleName");
            this.comboBoxDemo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxDemo.Anchor")));
            this.comboBoxDemo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxDemo.BackgroundImage")));
            this.comboBoxDemo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxDemo.Dock")));
            this.comboBoxDemo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDemo.Enabled = ((bool)(resources.GetObject("comboBoxDemo.Enabled")));
            this.comboBoxDemo.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxDemo.Font")));
            this.comboBoxDemo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxDemo.ImeMode")));
            this.comboBoxDemo.IntegralHeight = ((bool)(resources.GetObject("comboBoxDemo.IntegralHeight")));
            this.comboBoxDemo.ItemHeight = ((int)(resources.GetObject("comboBoxDemo.ItemHeight")));
            this.comboBoxDemo.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxDemo.Location")));
            this.comboBoxDemo.MaxDropDownItems = ((int)(resources.GetObject("comboBoxDemo.MaxDropDownItems")));
            this.comboBoxDemo.MaxLength = ((int)(resources.GetObject("comboBoxDemo.MaxLength")));
            this.comboBoxDemo.Name = "comboBoxDemo";
            this.comboBoxDemo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxDemo.RightToLeft")));
            this.comboBoxDemo.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxDemo.Size")));
            this.comboBoxDemo.TabIndex = ((int)(resources.GetObject("comboBoxDemo.TabIndex")));
            this.comboBoxDemo.Text = resources.GetString("comboBoxDemo.Text");
            this.comboBoxDemo.Visible = ((bool)(resources.GetObject("comboBoxDemo.Visible")));
            // 
            // labelDemo
            // 
            this.labelDemo.AccessibleDescription = resources.GetString("labelDemo.AccessibleDescription");
            this.labelDemo.AccessibleName = resources.GetString("labelDemo.AccessibleName");
            this.labelDemo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelDemo.Anchor")));
            this.labelDemo.AutoSize = ((bool)(resources.GetObject("labelDemo.AutoSize")));
            this.labelDemo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelDemo.Dock")));
            this.labelDemo.Enabled = ((bool)(resources.GetObject("labelDemo.Enabled")));
            this.labelDemo.Font = ((System.Drawing.Font)(resources.GetObject("labelDemo.Font")));
            this.labelDemo.ForeColor = System.Drawing.Color.DimGray;
            this.labelDemo.Image = ((System.Drawing.Image)(resources.GetObject("labelDemo.Image")));
            this.labelDemo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDemo.ImageAlign")));
            this.labelDemo.ImageIndex = ((int)(resources.GetObject("labelDemo.ImageIndex")));
            this.labelDemo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelDemo.ImeMode")));
            this.labelDemo.Location = ((System.Drawing.Point)(resources.GetObject("labelDemo.Location")));
            this.labelDemo.Name = "labelDemo";
            this.labelDemo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelDemo.RightToLeft")));
            this.labelDemo.Size = ((System.Drawing.Size)(resources.GetObject("labelDemo.Size")));
            this.labelDemo.TabIndex = ((int)(resources.GetObject("labelDemo.TabIndex")));
            this.labelDemo.Text = resources.GetString("labelDemo.Text");
            this.labelDemo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelDemo.TextAlign")));
            this.labelDemo.Visible = ((bool)(resources.GetObject("labelDemo.Visible")));
            // 
            // VoiceMessageSelector
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.comboBoxDemo);
            this.Controls.Add(this.labelDemo);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.sideSelector);
            this.Controls.Add(this.checkBox);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "VoiceMessageSelector";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            ((System.ComponentModel.ISupportInitialize)(this.comboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxDemo)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
}
