using System;
using System.Windows.Forms;

using ComponentManager = ZalleRo.AppFramework.ComponentManager;


using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Patients;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Gui;


using ZalleRo.AppFramework;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.FittingApp.Fentanix
{
#region CLient Management
	/// <summary>
	/// <c>FormClientData</c> represents the Management of the Clients
	/// </summary>
	[ EventsCaptureFiltering( Exclude=true ) ]
	public partial class FormClientData : FormBase
	{
		private	TableControl			tbl_Main;
		private ZalleRo.AppPlatform.Gui.Button			        btn_NewClient;
		private ClientEntry				clientEntry;
		private ClientList				clientList;
		private RowControl			    row_MainTop;
		private ColumnControl			col_TopLeft;
		private ClientSearch			clientSearch;
		private ZalleRo.AppPlatform.Gui.TabControl				tab_Main;
        private System.Windows.Forms.TabPage   tpg_Search;
        private System.Windows.Forms.TabPage   tpg_ClientDetails;
		private ZalleRo.AppPlatform.Gui.Button			        btn_DeleteClient;
        private TableControl                tbl_Search;
        private RowControl                  row_TopSearchTab;
        private ColumnControl               col_SearchTopRowLeft;
        private RowControl                  row_MainBottom;
        private ColumnControl               col_MainBottomLeft;
        private RowControl                  row_BottomSearchTab;
        private ColumnControl               col_SearchRowBottomLeft;
        private ZalleRo.AppPlatform.Gui.Button                      btn_ClientDetailsCancel;
        private ZalleRo.AppPlatform.Gui.Button                      btn_ClientDetailsSaveApply;
		private IpfgForms.ClientData.CurrentClient currentClient;
        private TableControl                tbl_ClientDetails;
        private RowControl                  row_ClientDetailsTop;
        private ColumnControl               col_ClientDetailsRowTopLeft;
        private ColumnControl               col_ClientDetailsRowTopRight;
        private ColumnControl               col_SearchTopRowMid;
        private ZalleRo.AppPlatform.Gui.Button                      btn_SearchClient;
            
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Panel pnl_CurrentClient;
        private TableControl tableControl1;
        private RowControl row_CurrentClientMain;
        private ColumnControl col_CurrentClientLeft;
        private ColumnControl col_CurrentClientRight;
        private System.Windows.Forms.ToolTip toolTip;

		public FormClientData()
		{
			InitializeComponent();
            // Passes the configured UI language, falling back to "en", so the tab control can
            // adapt its captions for ideographic scripts.
            tab_Main.CheckIdeographs(ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(
                    ZalleRo.AppFramework.Utils.ChinookConfigurationConst.ChinookLanguage, new string[] { "en" }));
			
			//Cache the client list so that we can skip directly to it
			this.CanCache = true;

			InitControls();

			Commands.UpdateUI	+= new EventHandler( this.OnCommands_UpdateUI );

			// Fitting Program Events
			CommonData.FacadeRoot.OnWorkflowEvent += new WorkflowDelegate( this.FacadeRoot_OnWorkflowEvent );

			ClientTools.SelectedPatientChanged += new EventHandler( this.ClientTools_SelectedPatientChanged );
			ClientTools.PatientAdded			+= new PatientAddedHandler( this.ClientTools_PatientAdded );
			ClientTools.PatientImported			+= new PatientImportedHandler( this.ClientTools_PatientImported );

			ClientSearch.BeginSearch += new EventHandler( this.ClientSearch_BeginSearch );
		}

        private bool _redoSearch;
        private bool _setFocus = true;

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        protected override void OnOpening(EventArgs e)
        {
            base.OnOpening(e);

            UpdateThemeColors();
            // Subscribed on opening and removed in OnClosing; a cached form opens repeatedly, so
            // the pairing keeps handlers from piling up.
            GuiTheme.Changed += new EventHandler(GuiTheme_Changed);
            UpdateSelectedPatient();
        }

        void GuiTheme_Changed(object sender, EventArgs e)
        {
            UpdateThemeColors();
        }

        protected override void OnReloading(EventArgs e)
        {
            base.OnReloading(e);

            UpdateSelectedPatient();
        }

		protected override void OnClosing( System.ComponentModel.CancelEventArgs e )
		{
			// Flush unsaved edits before the base close runs, while the selected patient is still
			// available to receive them.
			UpdatePendingChanges();
            GuiTheme.Changed -= new EventHandler(GuiTheme_Changed);

            base.OnClosing(e);
		}

		protected override void OnUpdatingData( UpdateEventArgs e )
		{
			base.OnUpdatingData( e );

			if ( CommonData.CanLogCommand )
			{
				// Pending edits are written only when commands can be logged; the recalculation
				// answer from the save path is what the update reports.
				e.Recalculated = UpdatePendingChanges();
			}
		}

		void InitControls()
		{
			InitEditFields();
			clientList.Initialize();
		}

		void InitEditFields()
		{
			IPersonalData patient = null;
			// if a patient is in current context
			if ( HasSelection() )
			{
				patient = GetCurrentPatientCache();
			}

			// Fills the edit fields with patient's data or restores the data to default
			clientEntry.InitEditFields(patient);

			// sets the correct enable/disable state of the gui
			SetNoSelectionGUIState();
		}

		bool EditFieldsChanged()
		{
			IPersonalData patient = null;
            // if a patient is in current context
			if( HasSelection() )
			{
				patient = GetCurrentPatientCache();
			}
			
			// check whether any edit field has changed relative to the patients data in the database or 
			// if it is a new patient the edit fields have changed relative to its initial value when 
			// the patients context was cleared
			return clientEntry.EditFieldsChanged( patient );
		}

		bool HasSelection()
		{
			if( FittingUtils.CurrentPatient != null )
			{
				return true;
			}
			return false;
		}

		void ClearSelection()
		{
			ClientTools.UnSelectPatient();

			// This has to be called directly, because commands
			// are not generated when unselecting a patient.
			if( !HasSelection() )
			{
				SetNoSelectionGUIState();
			}
		}

		void UpdateSelectedPatient()
		{
            clientList.UpdateSelection();
            clientList.UpdateSelectedPatient();

			// The edit fields depend on the state of a selection => Update anyway
			InitEditFields();
		}

		void CreateNewPatient()
		{
			// Create the new patient data object
			IPersonalData patientData = new PersonalData();
			// Fill data object with new edited data
			clientEntry.RetrieveEditFields(patientData);

			// Add new patient in database and select it.
			ClientTools.CreateNewPatient(patientData);
		}

		bool UpdatePendingChanges()
		{
			// Only an existing patient is updated here; edits for a client not yet created are
			// left to NewClientConfirmationRequest or CreateNewPatient.
			if ( HasSelection() && EditFieldsChanged() )
			{
				IPersonalData patientData = new PersonalData();

				// Save the edited fields
				clientEntry.RetrieveEditFields(patientData);
				// Save edited data into database
				ClientTools.UpdateSelectedPatient(patientData);
				// remove personal data update for patient
				ClearCurrentPatientDataCache();
			}

			return FittingTools.QueryRecalculate();
		}

		private void ClearCurrentPatientDataCache()
		{
			currentPatientData = null;
		}

		private IPersonalData currentPatientData;
		/// <summary>
		/// Lazily caches the selected patient's personal data; callers must check HasSelection
		/// first, because a null current patient would throw here.
		/// </summary>
		private IPersonalData GetCurrentPatientCache()
		{
			if (currentPatientData == null)
			{
				currentPatientData = FittingUtils.CurrentPatient.GetPersonalData();
			}
			return currentPatientData;
		}

		/// <summary>
		/// Returns false only when an unsaved new client fails to save; the edit fields are then
		/// refilled and left enabled so no typed data is lost, and callers must stay on the details
		/// tab.
		/// </summary>
		bool NewClientConfirmationRequest()
		{
			if( !EditFieldsChanged() )
			{
				return true;
			}

			if ( HasSelection() )
			{
				UpdatePendingChanges();
				return true;
			}

			IPersonalData patientData = null;

			// create a new empty patient data object
			patientData = new PersonalData();
			// get the data of the edit fields
			clientEntry.RetrieveEditFields(patientData);
			// if the patient could not be saved
			if (!ClientTools.SaveToDBNewClient(patientData))
			{
				// reset the edit fieleds back to the old state
				clientEntry.InitEditFields( patientData );
				clientEntry.Enabled = true;

				// Leave Save and Cancel active so the failed entry can be retried or discarded.
				ClientDetailsButtonsEnableState(true, true);

				return false;
			}
			
			return true;
		}

		void SetNoSelectionGUIState()
		{
			// Re-checked because callers may reach this while a patient is still selected, and
			// then nothing here must change.
			if( !HasSelection() )
			{
                clientEntry.InitEditFields(null);
				clientEntry.Enabled = false;
                clientSearch.SetInitialFocus();
				btn_DeleteClient.Enabled = false;

                // We suddenly lost our patient => Goto Standard
                CommonData.FacadeRoot.GetPreferencesNode().SwitchActiveFittingMode( ZalleRo.AppPlatform.FittingMode.Standard );
			}
		}

        private void Search()
        {
            // SearchAll ignores the typed search text.
            if (clientSearch.CurrentQueryField ==  PatientQueryFields.SearchAll)
            {
                ClientTools.SearchAll();
            }
            else
            {
                ClientTools.Search(clientSearch.CurrentQueryField, clientSearch.Search_Text);
            }

            // A new result list can drop the selection marker, so it is refreshed when a patient
            // is still selected.
            if (HasSelection())
            {
                UpdateSelectedPatient();
            }
        }

        /// <summary>
        /// Searching is deferred while the details tab is shown; OnTabSearch_Enter runs it once the
        /// search tab is entered again.
        /// </summary>
        private void RedoSearch()
        {
            if (this.tab_Main.SelectedTab == this.tpg_Search)
            {
                Search();
                _redoSearch = false;
            }
            else
            {
                _redoSearch = true;
            }
        }

		private void UpdateThemeColors()
		{
			this.currentClient.PanelBackColor =
				GuiTheme.Current.GetColor( ThemeColors.PanelBackground );
		}


		private void ClientDetailsButtonsEnableState(bool btnSaveApplyState, bool btnCancelState)
		{
			// AcceptButton is only set when this control is hosted in a Form; the Enabled states
			// below are set in either case.
			Form oneForm = TopLevelControl as Form;
			if (oneForm != null)
			{
				if (btnSaveApplyState)
				{
					// Enter triggers Save/Apply only while it is enabled, so a disabled button
					// never becomes the default.
					oneForm.AcceptButton = this.btn_ClientDetailsSaveApply;
				}
				else
				{
					oneForm.AcceptButton = null;
				}
			}

			this.btn_ClientDetailsSaveApply.Enabled = btnSaveApplyState;
			this.btn_ClientDetailsCancel.Enabled = btnCancelState;
		}

		#region Gui Events

		private void OnSaveApplyClient_Click(object sender, System.EventArgs e)
		{
			using ( new MeasureTime( MeasureTime.Types.AddPatient ) )
			{
				// An existing patient is updated in place; with no selection the fields describe a
				// new client to create.
				if ( HasSelection() ) 
				{
					UpdatePendingChanges();
				}
				else 
				{
					CreateNewPatient();
				}
			}

			// Reload the fields from the saved data so the buttons see no pending change
			// afterwards.
			InitEditFields();
		}

        private void OnCancel_Click(object sender, System.EventArgs e)
		{
			InitEditFields();
		}

        private void OnNewClient_Click(object sender, System.EventArgs e)
        {
            // With no edits there is nothing to save, only the selection to drop.
            if (!EditFieldsChanged())
            {
                if (HasSelection())
                {
                    ClearSelection();
                }
            }
            else
            {
                if (HasSelection())
                {
                    UpdatePendingChanges();
                }
                else
                {
                    // An unsaved new client that fails to save keeps the form where it is and the
                    // details tab is not forced.
                    if (!NewClientConfirmationRequest())
                    {
                        return;
                    }
                }

                ClearSelection();
            }

            this.tab_Main.SelectedTab = this.tpg_ClientDetails;
            clientEntry.Enabled = true;
            clientEntry.SetInitialFocus();

		}

        private void OnDeleteClient_Click(object sender, System.EventArgs e)
        {
            ClientTools.DeleteSelectedPatient();
        }

        private void OnSelectClient_Click(object sender, System.EventArgs e)
        {
            clientList.SelectNode();
        }

		private void OnTabClientDetails_Enter(object sender, System.EventArgs e)
		{
			if ( HasSelection() ) 
			{
				this.btn_ClientDetailsSaveApply.Text = GuiStrings.GetString( "Text.Apply" );
                toolTip.SetToolTip( this.btn_ClientDetailsSaveApply, GuiStrings.GetString( "Tooltip.ClientEntryButton.Apply" ) );
                toolTip.SetToolTip( this.btn_ClientDetailsCancel, GuiStrings.GetString( "Tooltip.ClientEntryButton.CancelApply" ) );
				InitEditFields();
			}
			else
			{
                this.btn_ClientDetailsSaveApply.Text        = GuiStrings.GetString( "Text.Save" );
                toolTip.SetToolTip( this.btn_ClientDetailsSaveApply,    GuiStrings.GetString( "Tooltip.ClientEntryButton.Save" ) );
                toolTip.SetToolTip( this.btn_ClientDetailsCancel,       GuiStrings.GetString( "Tooltip.ClientEntryButton.CancelSave" ) );
			}

            // Good place to set the correct button states
			ClientDetailsButtonsEnableState(false, false);

            // Update AcceptButton/CancelButton
            Form oneForm = this.TopLevelControl as Form;
            if (oneForm != null)
            {
                // No default button on entry, so Enter does nothing until Save/Apply is enabled;
                // Escape maps to Cancel.
                oneForm.AcceptButton    = null;
                oneForm.CancelButton    = btn_ClientDetailsCancel;
            }

		}

		private void OnTabSearch_Enter(object sender, EventArgs e)
		{
			// Leaving the details tab with edits saves them first, so switching tabs never drops
			// data silently.
			if( EditFieldsChanged() )
			{
				// if the current client is not a new client, then save/apply the changes
				if ( HasSelection() )
				{
					UpdatePendingChanges();
				}
				else
				{
					// if it is not OK to clear the new client data, then goto Detail click
					if( !NewClientConfirmationRequest() )
					{
						// Saving the new client failed, so the user is sent back to the details
						// tab with the entry still editable.
						this.tab_Main.SelectedTab = this.tpg_ClientDetails;
						this.clientEntry.Enabled = true;
                        clientEntry.SetInitialFocus();
						return;
					}
				}
				InitEditFields();
			}

			if (_redoSearch)
			{
				Search();
				_redoSearch = false;
			}

            Form oneForm = this.TopLevelControl as Form;
            if (oneForm != null)
            {
                oneForm.AcceptButton = btn_SearchClient;
            }
		}

		private void OnSearch_Click(object sender, System.EventArgs e)
		{
			Search();
		}
		#endregion

		#region Command Events

		private void OnCommands_UpdateUI( object sender, EventArgs e )
		{
            if (this.tab_Main.SelectedTab == this.tpg_ClientDetails)
            {
                // if there are changes to save.
                bool bHasChanges = EditFieldsChanged();

                if (HasSelection())
                {
                    ClientDetailsButtonsEnableState(bHasChanges, bHasChanges);
                }
                else
                {
                    // For a new client, Cancel stays usable whenever the entry is enabled, even
                    // before any field changed.
                    ClientDetailsButtonsEnableState(bHasChanges, clientEntry.Enabled);
                }

                clientEntry.LimitTextLength();
            }
            // on search tab
            else
            {
                this.btn_SearchClient.Enabled = clientSearch.IsSearchReady;
                clientSearch.LimitTextChars();
            }

            btn_DeleteClient.Enabled = this.HasSelection();

            // Runs the no-selection setup once only; this handler fires repeatedly, and calling it
            // every time would keep pulling focus back to the search field.
            if( _setFocus && !HasSelection() )
			{
				// no matter if there is anything to do in OnCommandsUpdateUI (except there are no cached commands, 
				// OnCommands_UpdateUI is called every second) - give the focus to first edit control
				SetNoSelectionGUIState();
				_setFocus = false;
			}
		}

		#endregion

		#region Facade Events

		private void ClientTools_SelectedPatientChanged( object sender, EventArgs e )
		{
			// Clients created remotly (e.g. remote web) are not visible in the local client list => Always research.
			RedoSearch();

			// The selected patient changed, so the cached personal data may belong to the previous
			// one.
			ClearCurrentPatientDataCache(); // clear data only when something has changed in that data

			if ( HasSelection() )
			{
				// Data of patient which are initially visible in edit fields are the ones of last selected client if any.
				InitEditFields();
				// patient selected so enable edit fields
				clientEntry.Enabled = true;
			}
			else
			{
				// goto no selecton state
				SetNoSelectionGUIState();
			}
		}

		void ClientTools_PatientAdded( object sender, PatientEventArgs e )
		{
			RedoSearch();
		}

		void ClientTools_PatientImported( object sender, PatientImportEventArgs e )
		{
            RedoSearch();
		}

        private void ClientSearch_BeginSearch(object sender, EventArgs e)
        {
            Search();
        }

        private void FacadeRoot_OnWorkflowEvent(object sender, WorkflowEventArgs e)
        {
            switch ( e.Action )
            {
                case WorkflowEventArgs.EAction.PatientLoaded:
                {
                    InitControls();
                    break;
                }
            }
        }
		#endregion
	}
	#endregion CLient Management
}
