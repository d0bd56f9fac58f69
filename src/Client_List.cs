/*
 * Lets a user pick a patient search criterion, enter a value for it and announce when a search
 * should start, and keeps a shared cache of search results that follows the static ClientTools
 * events. ClientListModel is a single static instance that subscribes to ClientTools, keeps the
 * latest result array and re-raises deletions, selection changes and new result lists as its own
 * static events. ClientSearch fills its combo box with pairs of a localized label and a
 * (SearchEntryType, PatientQueryFields) pair. The chosen entry type decides whether a text box or
 * a date picker is shown in the same spot. Two flags, set by the selection, text, date and key
 * handlers, gate the static BeginSearch event, and listeners then read CurrentQueryField and
 * Search_Text.
 */
using System;

using ZalleRo.AppPlatform.Gui;

using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using System.Collections.Generic;

namespace ZalleRo.FittingApp.Fentanix {
    #region ClientListModel

    /// <summary>
    /// The only instance is built when the type's static fields are initialized, and that is when
    /// the ClientTools handlers get attached; the constructor is private, so Instance is the single
    /// way to reach it.
    /// </summary>
    public class ClientListModel : IDisposable {
        private static ClientListModel _instance = new ClientListModel();

        /// <summary>
        /// Stays null until the first search result or import arrives; after that it is replaced as
        /// a whole array rather than changed in place, except by DeletePatient, which also builds a
        /// new array.
        /// </summary>
        private static IPersonalData[] _clientList = null;

        #region API

        /// <summary>
        /// Hands out the same array reference held in the cache, or null before any result has
        /// arrived.
        /// </summary>
        public static IPersonalData[] ClientList {
            get { return _clientList; }
        }

        public static ClientListModel Instance {
            get { return _instance; }
        }
        #endregion

        #region API public events
        public delegate void DeletionEventHandler(object sender, GuidEventArgs e);
        /// <summary>
        /// Raised after the cache has been trimmed, carrying the deleted id even when the cache was
        /// null or held no matching entry.
        /// </summary>
        public static event DeletionEventHandler ClientDeleted;

        public delegate void NewSearchEventHandler(object sender, PatientsEventArgs e);
        /// <summary>
        /// Raised after the cache has been replaced, so a handler that reads ClientList sees the
        /// same array it receives in the event args.
        /// </summary>
        public static event NewSearchEventHandler NewClientSearch;

        public delegate void SelectionEventHandler(object sender, GuidEventArgs e);
        /// <summary>
        /// Carries Guid.Empty when ClientTools reports that no patient is selected.
        /// </summary>
        public static event SelectionEventHandler SelectedClientChanged;
        #endregion

        #region constructor/destructor
        /// <summary>
        /// This subscribes to static ClientTools events. Dispose must detach the same six
        /// handlers, or ClientTools keeps this instance reachable.
        /// </summary>
        private ClientListModel() {
            ClientTools.PatientExported += new PatientExportedHandler(ClientTools_PatientExported);
            ClientTools.PatientDeleted += new PatientDeletedHandler(ClientTools_PatientDeleted);
            ClientTools.SelectedPatientUpdated += new EventHandler(ClientTools_SelectedPatientUpdated);
            ClientTools.SelectedPatientChanged += new EventHandler(ClientTools_SelectedPatientChanged);
            ClientTools.NewPatientSearchResult += new NewPatientSearchResultHandler(ClientTools_NewPatientSearchResult);
            ClientTools.PatientImported += new PatientImportedHandler(ClientTools_PatientImported);
        }

        ~ClientListModel() {
            this.Dispose();
        }
        #endregion

        #region utilities
        /// <summary>
        /// Reads return Guid.Empty while ClientTools.SelectingPatient is true, so callers see no
        /// selection during a selection in progress; the setter forwards the value without that
        /// check.
        /// </summary>
        public Guid SelectedPatientID {
            get {
                if ( ClientTools.SelectingPatient ) {
                    return Guid.Empty;
                }
                return ClientTools.SelectedPatientID;
            }
            set {
                ClientTools.SelectedPatientID = value;
            }
        }

        internal static void  SetSelectedPatientID(CommonTools.VersionInt patAppVersion, Guid patientId)
        {
 	       ClientTools.SetSelectedPatientID(patAppVersion, patientId);
        }

        /// <summary>
        /// Copies the cache into a list, finds the first entry whose PatientID matches and removes
        /// it. For three entries where the second matches, the cache becomes a new two-entry array.
        /// If several entries match, only the first is removed. When none matches, Find yields
        /// null, nothing is removed and the cache is still rebuilt as a new array with the same
        /// entries.
        /// </summary>
        private void DeletePatient(Guid guid) {
            if ( _clientList != null ) {
                List<IPersonalData> tempList = new List<IPersonalData>(_clientList);

                tempList.Remove(tempList.Find(delegate (IPersonalData pd) {
                                                  return pd.PatientID == guid;
                                              })
                                );
                
                _clientList = tempList.ToArray();
            }
            
            if ( ClientDeleted != null ) {
                ClientDeleted(this, new GuidEventArgs(guid));
            }
        }

        /// <summary>
        /// Does nothing while ClientTools is still selecting a patient or when nobody listens;
        /// otherwise it sends the selected id, or Guid.Empty when nothing is selected.
        /// </summary>
        private void UpdateSelectedPatient() {
            if ( SelectedClientChanged != null && !ClientTools.SelectingPatient ) {
                if ( ClientTools.HasPatientSelected ) {
                    SelectedClientChanged(this, new GuidEventArgs(ClientTools.SelectedPatientID));
                } else {
                    SelectedClientChanged(this, new GuidEventArgs(Guid.Empty));
                }
            }

        }

        /// <summary>
        /// Stores the array exactly as given, null included, before raising the event.
        /// </summary>
        private void SetNewSearchList(IPersonalData[] iPersonalData) {
            _clientList = iPersonalData;

            if ( NewClientSearch != null ) {
                NewClientSearch(this, new PatientsEventArgs(iPersonalData));
            }
        }
        #endregion utilities

        #region ClientTools Listeners
        /// <summary>
        /// Export, update and selection-change notifications all lead to the same re-announcement
        /// of the current selection.
        /// </summary>
        private void ClientTools_PatientExported(object sender, EventArgs e) {
            UpdateSelectedPatient();
        }
        private void ClientTools_PatientDeleted(object sender, GuidEventArgs e) {
            DeletePatient(e.Id);
        }
        private void ClientTools_SelectedPatientUpdated(object sender, EventArgs e) {
            UpdateSelectedPatient();
        }
        private void ClientTools_SelectedPatientChanged(object sender, EventArgs e) {
            UpdateSelectedPatient();
        }
        /// <summary>
        /// New search results and imports both replace the whole cached list.
        /// </summary>
        private void ClientTools_NewPatientSearchResult(object sender, PatientsEventArgs e) {
            SetNewSearchList(e.PersonalData);
        }
        private void ClientTools_PatientImported(object sender, ZalleRo.AppPlatform.Patients.PatientImportEventArgs e) {
            SetNewSearchList(e.PersonalData);
        }
        #endregion

        #region IDisposable implementation
        /// <summary>
        /// Each removal builds a new delegate, which still detaches the handler because delegate
        /// equality compares target and method. Removing a handler that is no longer attached does
        /// nothing, so a second call, such as the one from the finalizer, is harmless.
        /// </summary>
        public void Dispose() {
            ClientTools.PatientExported -= new PatientExportedHandler(ClientTools_PatientExported);
            ClientTools.PatientDeleted -= new PatientDeletedHandler(ClientTools_PatientDeleted);
            ClientTools.SelectedPatientUpdated -= new EventHandler(ClientTools_SelectedPatientUpdated);
            ClientTools.SelectedPatientChanged -= new EventHandler(ClientTools_SelectedPatientChanged);
            ClientTools.NewPatientSearchResult -= new NewPatientSearchResultHandler(ClientTools_NewPatientSearchResult);
            ClientTools.PatientImported -= new PatientImportedHandler(ClientTools_PatientImported);
        }
        #endregion
    }
    #endregion

    public partial class ClientSearch : System.Windows.Forms.UserControl {

        /// <summary>
        /// String shows the text box, both DateTime kinds show the date picker with different start
        /// dates, and None shows a disabled text box and marks the search ready at once.
        /// </summary>
        private enum SearchEntryType {
            String,
            DateTimeRecent,
            DateTimeOld,
            None
        };

        /// <summary>
        /// Static, so every ClientSearch instance raises the same event; handlers tell instances
        /// apart by the sender.
        /// </summary>
        public static event EventHandler BeginSearch;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// True when the visible entry holds a usable value, or when the criterion needs no value.
        /// </summary>
        private bool _isSearchReady;
        /// <summary>
        /// Only the selection-change handler sets this, and nothing resets it. OnLoad detaches that
        /// handler while it makes its initial selection, so Enter and dropdown closing start no
        /// search until the user has picked a criterion once.
        /// </summary>
        private bool _fireBeginSearchEvent;
        private PatientQueryFields _currentQueryField;
        
        /// <summary>
        /// Created in code rather than in the designer, and given the date picker's anchor,
        /// location, size and tab index, so the two controls take turns in the same slot.
        /// </summary>
        private TextBox tbx_searchEntry;

        public bool IsSearchReady {
            get {
                return _isSearchReady;
            }
        }
        public String Search_Criteria {
            get {
                return cbx_Search.Text;
            }
        }
        public PatientQueryFields CurrentQueryField {
            get {
                return _currentQueryField;
            }
            set {
                _currentQueryField = value;
            }
        }
        /// <summary>
        /// Returns a DateTime while the date picker is visible and the text box's string otherwise,
        /// so callers have to check the runtime type.
        /// </summary>
        public object Search_Text {
            get {
                if ( this.dpk_entryDate.Visible )
                    return this.dpk_entryDate.DateTime;
                return this.tbx_searchEntry.Text;
            }
        }

        /// <summary>
        /// The designer sets the picker's limits to zero ticks; they are replaced here, and the
        /// upper limit stays at the moment the control was built. Each combo item pairs a localized
        /// label, looked up with keys such as "ClientSearch.LastName", with its entry type and
        /// query field. Item order matters, because OnLoad selects index 0, which is
        /// DisplayAllClients.
        /// </summary>
        public ClientSearch() {
            InitializeComponent();
            
            this.dpk_entryDate.MinDate = new System.DateTime(1870, 1, 1);
            this.dpk_entryDate.MaxDate = DateTime.Now;
            
            const String searchPrefix = "ClientSearch.{0}";
            KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>> kvp0 = 
                                                      new KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>>(GuiStrings.GetString(String.Format(searchPrefix, "DisplayAllClients")), new KeyValuePair<SearchEntryType, PatientQueryFields>(SearchEntryType.None, PatientQueryFields.DisplayAllClients));
            KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>> kvp1 = 
                                                      new KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>>(GuiStrings.GetString(String.Format(searchPrefix, "LastName")), new KeyValuePair<SearchEntryType, PatientQueryFields>(SearchEntryType.String, PatientQueryFields.LastName));
            KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>> kvp2 = 
                                                      new KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>>(GuiStrings.GetString(String.Format(searchPrefix, "DateOfBirth")), new KeyValuePair<SearchEntryType, PatientQueryFields>(SearchEntryType.DateTimeOld, PatientQueryFields.DateOfBirth));
            KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>> kvp3 = 
                                                      new KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>>(GuiStrings.GetString(String.Format(searchPrefix, "LastSession")), new KeyValuePair<SearchEntryType, PatientQueryFields>(SearchEntryType.DateTimeRecent, PatientQueryFields.LastSessionDate));
            KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>> kvp4 = 
                                                      new KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>>(GuiStrings.GetString(String.Format(searchPrefix, "ClientNumber")), new KeyValuePair<SearchEntryType, PatientQueryFields>(SearchEntryType.String, PatientQueryFields.ClientNumber));

            this.cbx_Search.Items.Add(kvp0);
            this.cbx_Search.Items.Add(kvp1);
            this.cbx_Search.Items.Add(kvp2);
            this.cbx_Search.Items.Add(kvp3);
            this.cbx_Search.Items.Add(kvp4);
            // Both members bind to the KeyValuePair's Key property, so the combo box shows the
            // localized label.
            this.cbx_Search.ValueMember = "Key";
            this.cbx_Search.DisplayMember = "Key";
           
            // Has to follow InitializeComponent, because it copies the layout of dpk_entryDate and
            // adds the text box to that picker's parent.
            InitHiddenTextEntryField();
        }

        public void InitSearchFields() {
            this.ShowEntryFields(false);
        }

        internal void SetInitialFocus()
        {
            cbx_Search.Focus();
        }

        #region method: Initialisations
        /// <summary>
        /// The null check makes repeated calls add no second text box.
        /// </summary>
        private void InitHiddenTextEntryField() {
            if ( this.tbx_searchEntry != null ) {
                return;
            }
            this.tbx_searchEntry = new ZalleRo.AppPlatform.Gui.TextBox();
            this.tbx_searchEntry.AcceptsReturn = true;
            this.tbx_searchEntry.MaxLength = 50;
            this.tbx_searchEntry.Anchor = dpk_entryDate.Anchor;
            this.tbx_searchEntry.Location = dpk_entryDate.Location;
            this.tbx_searchEntry.Name = "tbx_searchEntry";
            this.tbx_searchEntry.Size = dpk_entryDate.Size;
            this.tbx_searchEntry.TabIndex = dpk_entryDate.TabIndex;
            this.tbx_searchEntry.SelectAll();
            this.tbx_searchEntry.Visible = false;
            this.tbx_searchEntry.TextChanged += new System.EventHandler(this.OnTextChanged_SearchEntry);
            this.tbx_searchEntry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress_SearchEntry);
            
            // Adding the text box to the picker's parent column lets it overlay the picker instead
            // of landing elsewhere in the table.
            dpk_entryDate.Parent.Controls.Add(this.tbx_searchEntry);
        }
        #endregion
        #region method: Triggers
        /// <summary>
        /// Makes both fields visible first and then hides the one not needed: true leaves the date
        /// picker, false leaves the text box.
        /// </summary>
        private void ShowDateEntry(bool boolean) {
            this.ShowEntryFields(true);

            if ( boolean ) {
                this.tbx_searchEntry.Visible = false;
                this.dpk_entryDate.Visible = true;
            } else {
                this.dpk_entryDate.Visible = false;
                this.tbx_searchEntry.Visible = true;
            }
        }
        private void ShowEntryFields(bool boolean) {
            this.tbx_searchEntry.Visible = boolean;
            this.dpk_entryDate.Visible = boolean;
        }

        private void OnBeginSearch() {
            if ( BeginSearch != null ) {
                BeginSearch(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// A search starts only when a value is ready and the user has changed the criterion at
        /// least once.
        /// </summary>
        private void doBeginSearch() {
            if ( this._isSearchReady && _fireBeginSearchEvent) {
                OnBeginSearch();
            }
        }

        /// <summary>
        /// Runs only while the text box is visible, because Search_Text reads the picker otherwise.
        /// </summary>
        public void LimitTextChars() {
            if ( this.tbx_searchEntry.Visible )
                tbx_searchEntry.Text = ClientTools.LimitTextChars(tbx_searchEntry.Text);
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Clearing the text fires OnTextChanged_SearchEntry, which also clears readiness. The text
        /// box is enabled and focused before the switch, so only the None branch ends with it
        /// disabled. Choosing "display all" marks the search ready and starts it right away,
        /// without waiting for Enter.
        /// </summary>
        private void OnSelectedIndexChanged_Search(object sender, System.EventArgs e) {
            this.tbx_searchEntry.Text = "";
            this._isSearchReady       = false;
            _fireBeginSearchEvent = true;

            this.tbx_searchEntry.Enabled = true;
            this.tbx_searchEntry.Focus();
            
            if ( this.cbx_Search.SelectedItem != null ) {
                KeyValuePair<SearchEntryType, PatientQueryFields> kvp =
                    (KeyValuePair<SearchEntryType, PatientQueryFields>)((KeyValuePair<String, KeyValuePair<SearchEntryType, PatientQueryFields>>)this.cbx_Search.SelectedItem).Value;
                SearchEntryType key   = kvp.Key;
                _currentQueryField    = kvp.Value;
                switch ( key ) {
                    case SearchEntryType.DateTimeRecent : {
                        this.dpk_entryDate.DateTime = DateTime.Today;
                        this.ShowDateEntry(true);
                        this.dpk_entryDate.ToolTip = GuiStrings.GetString("Tooltip.ClientSearchText.LastSession");
                        break;
                    }
                    case SearchEntryType.DateTimeOld : {
                        this.ShowDateEntry(true);
                        this.dpk_entryDate.DateTime = new DateTime(1920, 1, 1);
                        this.dpk_entryDate.ToolTip = GuiStrings.GetString("Tooltip.ClientSearchText.DoB");
                        break;
                    }
                    case SearchEntryType.None : {
                        this.ShowDateEntry(false);
                        this.tbx_searchEntry.Enabled = false;
                        this._isSearchReady = true;
                        doBeginSearch();
                        break;
                    }
                    case SearchEntryType.String : {
                        // Only the tooltip depends on the query field; every String criterion uses
                        // the same text box.
                        switch( _currentQueryField ) {
                          case PatientQueryFields.ClientNumber: { 
                                this.toolTip.SetToolTip(this.tbx_searchEntry, GuiStrings.GetString("Tooltip.ClientSearchText.ClientNo"));
                                break;
                                                                }   
                          case PatientQueryFields.LastName: { 
                                this.toolTip.SetToolTip(this.tbx_searchEntry, GuiStrings.GetString("Tooltip.ClientSearchText.LastName"));
                                break;
                                                            }   
                          default: { 
                                this.toolTip.SetToolTip(this.tbx_searchEntry, GuiStrings.GetString("Tooltip.ClientSearchText.Empty"));
                                break;
                                   }   
                        }
                        this.ShowDateEntry(false);
                        break;
                    }
                    default: {
                        this.ShowDateEntry(false);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// DateTime.MinValue counts as an empty picker. Any other date marks the search ready and
        /// starts it at once, so picking a date needs no Enter key.
        /// </summary>
        private void OnEditValueChanged_EntryDate(object sender, EventArgs e) {
            if ( this.dpk_entryDate.DateTime != DateTime.MinValue ) {
                this._isSearchReady = true;
                doBeginSearch();
            } else {
                this._isSearchReady = false;
            }
        }
        /// <summary>
        /// Non-empty text only marks the search ready. The search itself waits for Enter or for the
        /// dropdown to close.
        /// </summary>
        private void OnTextChanged_SearchEntry(object sender, EventArgs e) {
            if ( this.tbx_searchEntry.Text != "" ) {
                this._isSearchReady = true;
            } else {
                this._isSearchReady = false;
            }
        }
        /// <summary>
        /// Enter in the combo box is ignored while no criterion is selected.
        /// </summary>
        private void OnKeyPress_SearchCriteria(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            if ( this.cbx_Search.SelectedItem == null ) { return; }
            if ( e.KeyChar == (char) System.Windows.Forms.Keys.Enter ) {
                doBeginSearch();
            }
        }
          
        private void OnKeyPress_SearchEntry(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            if ( e.KeyChar == (char) System.Windows.Forms.Keys.Enter ) {
                doBeginSearch();
            }
        }
        /// <summary>
        /// Closing the dropdown, even without a change, starts a search with the current value if
        /// one is ready. For example, after typing "Smith", opening and closing the list searches
        /// by last name.
        /// </summary>
        private void OnDropDownClosed_SearchCriteria(object sender, System.EventArgs e) {
            doBeginSearch();
        }
        #endregion
        #region event handlers: client tools
        private void ClientTools_PatientClearAll(object sender, EventArgs e) {
            this.InitSearchFields();
        }
        #endregion
        #region method: overrides
        /// <summary>
        /// The selection handler is detached while index 0 is set, so its logic does not run and no
        /// search fires during load. The lines that follow copy its None branch by hand: a disabled
        /// text box and a ready search, while _fireBeginSearchEvent stays false. The handler is
        /// attached again only at the end.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            if ( !this.DesignMode ) {
                this.InitSearchFields();
            }
            cbx_Search.SelectedIndexChanged -= OnSelectedIndexChanged_Search;
            this.cbx_Search.SelectedIndex = 0;
            this.ShowDateEntry(false);
            this.tbx_searchEntry.Enabled = false;
            this._isSearchReady = true;
            cbx_Search.SelectedIndexChanged += OnSelectedIndexChanged_Search;
        }

        /// <summary>
        /// components owns the tooltip and the image set; the base call takes care of the child
        /// controls, the code-built text box included.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        /// <summary>
        /// Wires only two handlers, for combo selection changes and picker value changes. The
        /// zero-tick minimum, maximum and value given to the picker here are replaced with real
        /// limits in the constructor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ClientSearch ) );
            this.tbl_Main = new ZalleRo.AppPlatform.Gui.TableControl();
            this.row_Top = new ZalleRo.AppPlatform.Gui.RowControl();
            this.col_LeftTop = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.lbl_Search = new ZalleRo.AppPlatform.Gui.Label();
            this.cbx_Search = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.col_MidTop = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.dpk_entryDate = new ZalleRo.AppPlatform.Gui.DateTimePicker();
            this.iset_Message = new ZalleRo.AppPlatform.Gui.ImageSet( this.components );
            this.toolTip = new System.Windows.Forms.ToolTip( this.components );
            this.tbl_Main.SuspendLayout();
            this.row_Top.SuspendLayout();
            this.col_LeftTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbx_Search)).BeginInit();
            this.col_MidTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dpk_entryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpk_entryDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpk_entryDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tbl_Main
            // 
            this.tbl_Main.Controls.Add( this.row_Top );
            resources.ApplyResources( this.tbl_Main, "tbl_Main" );
            this.tbl_Main.Name = "tbl_Main";
            this.tbl_Main.Rows.Add( this.row_Top );
            // 
            // row_Top
            // 
            resources.ApplyResources( this.row_Top, "row_Top" );
            this.row_Top.Columns.Add( this.col_LeftTop );
            this.row_Top.Columns.Add( this.col_MidTop );
            this.row_Top.Controls.Add( this.col_LeftTop );
            this.row_Top.Controls.Add( this.col_MidTop );
            this.row_Top.Name = "row_Top";
            // 
            // col_LeftTop
            // 
            resources.ApplyResources( this.col_LeftTop, "col_LeftTop" );
            this.col_LeftTop.Controls.Add( this.lbl_Search );
            this.col_LeftTop.Controls.Add( this.cbx_Search );
            this.col_LeftTop.Name = "col_LeftTop";
            this.col_LeftTop.WidthPixel = 300;
            this.col_LeftTop.WidthTypInt = 2;
            // 
            // lbl_Search
            // 
            resources.ApplyResources( this.lbl_Search, "lbl_Search" );
            this.lbl_Search.AutoHeight = true;
            this.lbl_Search.Image = null;
            this.lbl_Search.Name = "lbl_Search";
            // 
            // cbx_Search
            // 
            resources.ApplyResources( this.cbx_Search, "cbx_Search" );
            this.cbx_Search.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_Search.FormattingEnabled = true;
            this.cbx_Search.Name = "cbx_Search";
            this.toolTip.SetToolTip( this.cbx_Search, resources.GetString( "cbx_Search.ToolTip" ) );
            this.cbx_Search.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_Search);
            // 
            // col_MidTop
            // 
            resources.ApplyResources( this.col_MidTop, "col_MidTop" );
            this.col_MidTop.Controls.Add( this.dpk_entryDate );
            this.col_MidTop.Name = "col_MidTop";
            // 
            // dpk_entryDate
            // 
            resources.ApplyResources( this.dpk_entryDate, "dpk_entryDate" );
            this.dpk_entryDate.CalendarFont = new System.Drawing.Font("Tahoma", 8.25f);
            this.dpk_entryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpk_entryDate.MaxDate = new System.DateTime( ((long)(0)) );
            this.dpk_entryDate.MinDate = new System.DateTime( ((long)(0)) );
            this.dpk_entryDate.Name = "dpk_entryDate";
            this.dpk_entryDate.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
            this.dpk_entryDate.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.dpk_entryDate.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.dpk_entryDate.Properties.VistaTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.toolTip.SetToolTip( this.dpk_entryDate, resources.GetString( "dpk_entryDate.ToolTip" ) );
            this.dpk_entryDate.Value = new System.DateTime( ((long)(0)) );
            this.dpk_entryDate.EditValueChanged += new System.EventHandler(this.OnEditValueChanged_EntryDate);
            // 
            // iset_Message
            // 
            this.iset_Message.Images.AddRange( new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject( "iset_Message.Images" )))} );
            this.iset_Message.ImageSize = new System.Drawing.Size( 16, 16 );
            // 
            // ClientSearch
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.tbl_Main );
            this.Name = "ClientSearch";
            this.tbl_Main.ResumeLayout( false );
            this.row_Top.ResumeLayout( false );
            this.col_LeftTop.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.cbx_Search)).EndInit();
            this.col_MidTop.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.dpk_entryDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpk_entryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dpk_entryDate)).EndInit();
            this.ResumeLayout( false );
        }
    }
}
