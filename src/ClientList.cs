/*
 * Shows the patient list from ClientListModel as a flat tree list with one row per patient. Each
 * row's Tag holds the patient Guid, or the "Message" string for a single placeholder row. The
 * constructor subscribes to three static ClientListModel events (new search, deletion, selection
 * change), which drive AddPatients, DeletePatient and UpdateRow; Dispose removes them again.
 * Initialize must be called to fill the rows. Clicks and the Return key go through SelectNode,
 * which writes the chosen id into ClientListModel and then refocuses the matching row from the
 * model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework.Utils.CommonTools;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// Summary description for ClientList.
	/// </summary>
	public class ClientList : System.Windows.Forms.UserControl
	{
		private ZalleRo.AppPlatform.Gui.TreeList treeListClient;
    private DevExpress.XtraTreeList.Columns.TreeListColumn clientNumberColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn lastNameColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn firstNameColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn HIRightColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn HILeftColumn;
    private DevExpress.XtraTreeList.Columns.TreeListColumn lastSessionColumn;    
    private DevExpress.XtraTreeList.Columns.TreeListColumn dateOfBirthColumn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private TreeListHelper _treeListHelper = new TreeListHelper();
		/// <summary>
		/// Tag of the placeholder row written by DisplayMessage; GetPatientID and HasFocussedNode
		/// test for it so that row is never treated as a patient.
		/// </summary>
		private string _messageNodeTag = "Message";

		public ClientList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

      treeListClient.ShowTreeListMenu += new TreeListMenuEventHandler(treeListClient_ShowTreeListMenu);

      // These events are static, so the model keeps references to this control until Dispose
      // removes the same three handlers.
      ClientListModel.ClientDeleted += new ClientListModel.DeletionEventHandler(ClientListModel_ClientDeleted);
      ClientListModel.NewClientSearch += new ClientListModel.NewSearchEventHandler(ClientListModel_NewClientSearch);
      ClientListModel.SelectedClientChanged += new ClientListModel.SelectionEventHandler(ClientListModel_SelectedClientChanged);
		}

		[ System.ComponentModel.Browsable( false) ]
		private Guid SelectedPatient
		{
			// Returns Guid.Empty when nothing is focused or the focused row is the message row;
			// the setter does not touch the tree and writes the model instead.
			get
			{
				if( treeListClient.FocusedNode != null)
				{
          return( GetPatientID( treeListClient.FocusedNode));
				}
				return( Guid.Empty);
			}
			set { ClientListModel.Instance.SelectedPatientID = value;}
		}

		public void Initialize()
		{
			// Rows are loaded first, then the stored column widths are reapplied.
			InitTreeList();
			_treeListHelper.RestoreCustomColumnWidth( treeListClient);
		}

		public int GetPatientCount()
		{
			// Counts every node, so after DisplayMessage this returns 1 although no patient is
			// listed.
			return( treeListClient.AllNodesCount);
		}

		public void UpdateSelectedPatient()
		{
			Guid patientID = ClientListModel.Instance.SelectedPatientID;

			if( patientID != Guid.Empty)
			{
				UpdateRow( patientID);
			}
		}

		public void UpdateSelection()
		{
			Guid patientGuid = ClientListModel.Instance.SelectedPatientID;

			if( patientGuid != Guid.Empty)
			{
				UpdateFocusedNode( patientGuid);
			}
		}

		public bool HasFocussedNode()
		{
			// A patient row's Tag is a Guid, whose text never equals "Message", so only the
			// placeholder row matches here.
			if( treeListClient.Nodes.Count > 0 && treeListClient.Nodes.FirstNode.Tag.ToString() == _messageNodeTag)
			{
				return( false);
			}
			else
			{
				if( treeListClient.FocusedNode != null)
				{
					return( true);
				}
			}
			return( false);
		}

		public void ClearList()
		{
			ShowSelection( false);
			treeListClient.ClearNodes();
		}

		public Guid GetSelectedPatientID()
		{
			// Uses the selected node, not the focused one; with no selection or the message row
			// this yields Guid.Empty.
			return( GetPatientID( treeListClient.SelectedNode));
		}

		#region Methods
		public void DisplayMessage( string message)
		{
			ArrayList columnsList;

			treeListClient.SuspendLayout();
			treeListClient.BeginUnboundLoad();
			columnsList = new ArrayList();
			// Seven cells, one per column, with the message placed in the second (last name)
			// column. Existing rows are not cleared here; AddPatients clears them first.
			columnsList.Add( "");
			columnsList.Add( message);
			columnsList.Add( "");
			columnsList.Add( "");
			columnsList.Add( "");
			columnsList.Add( "");
			columnsList.Add( "");

			TreeListNode oRootNode = treeListClient.AppendNode( columnsList.ToArray(), - 1);
			oRootNode.Tag = _messageNodeTag;
			ShowSelection( false);
			treeListClient.ResumeLayout();
			treeListClient.EndUnboundLoad();
		}

		public void ShowClientList( bool boolean)
		{
			if( boolean)
			{
				treeListClient.Show();
			}
			else
			{
				treeListClient.Hide();
			}
		}

		/// <summary>
		/// mouseDownEvent is true for clicks. The model is updated only when the clicked node is
		/// already focused, or on the keyboard path. Example: clicking an unfocused row selects it
		/// but leaves the model's patient unchanged. A missing entry in patAppVersions leaves
		/// appVersion null.
		/// </summary>
		public void SelectNode( TreeListNode node, bool mouseDownEvent, IDictionary<Guid,VersionInt> patAppVersions)
		{
			if( node != null)
			{
				DevExpress.XtraTreeList.TreeList tree = node.TreeList;
				ShowSelection(  true);

				if( !tree.Selection.Contains( node))
				{
					tree.Selection.Clear();
					tree.Selection.Add( node);
				}
				if( node == tree.FocusedNode || !mouseDownEvent) 
				{
                    Guid patId = GetPatientID( node);
					VersionInt appVersion = null;
					if(patAppVersions != null)
						patAppVersions.TryGetValue(patId, out appVersion);
				  ClientListModel.SetSelectedPatientID(appVersion, patId);
				}
				// Refocuses the row of the model's current patient, so focus follows the model
				// rather than the click.
				UpdateSelection();
			}
		}
		
		public void SelectNode()
		{
			if( treeListClient.FocusedNode != null)
			{
				SelectNode( treeListClient.FocusedNode, false, null);
			}
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Declared order sets the cell order in AddRow: indices 0 to 6 match the column order in
		/// InitializeComponent and the SetValue indices in UpdateRow.
		/// </summary>
		private enum treeListColumnHeaders
		{
			ClientNumber,
			LastName,
			FirstName,
			RightHI,
			LeftHI,
			LastUpdate,
			DateofBirth
		}

		private void AddPatients( IPersonalData[] pdList)
		{
			// A null or empty result replaces the list with the "no clients found" placeholder
			// row. Null entries in a non-empty array are skipped.
			if( pdList != null && pdList.Length > 0)
			{
				TreeListNode treeNode = null;
				TreeListNode selectNode = null;

				treeListClient.SuspendLayout();
				treeListClient.BeginUnboundLoad();

				ClearList();
				foreach( IPersonalData pd in pdList)
				{
					if( pd != null)
					{
						treeNode = AddRow( pd);
						// Remembers the row of the patient ClientTools reports as selected, so
						// that patient is reselected after a new search.
						if( ClientTools.SelectedPatientID == (Guid) treeNode.Tag)
						{
							selectNode = treeNode;
						}
					}
				}

			// Any exception from EndUnboundLoad is discarded, so layout is still resumed and the
			// selection is still restored.
			try
			{
				treeListClient.EndUnboundLoad();
			}
			catch{}

				treeListClient.ResumeLayout();

				if( selectNode != null)
				{
					SelectNode( selectNode, false, null);
				}
				else
				{
					ShowSelection( false);
				}
			}
			else
			{
				ClearList();
				DisplayMessage( GuiStrings.GetString( "ClientList.NoClientsFound"));
			}
		}

		private void DeletePatient(	Guid guid)
		{
			TreeListNode node = null;
			// Only top-level nodes are searched; the list is flat because AddRow appends every row
			// at the root.
			foreach( TreeListNode treeNode in treeListClient.Nodes)
			{
        if( GetPatientID(treeNode) == guid)
				{
					node = treeNode;
					break;
				}
			}
			// Focus is moved to a neighbour before the row is removed: the next row if the first
			// is deleted, otherwise the previous one.
			if( node == treeListClient.Nodes.FirstNode)
			{
				treeListClient.MoveNext();
			
			}
			else
			{
				treeListClient.MovePrev();
			}
			treeListClient.DeleteNode( node);

			// After the last row goes, focus is cleared.
			if( treeListClient.AllNodesCount < 1)
			{
				ShowSelection(  false);
			}
		}

		private void AddPatient( IPersonalData pd)
		{
			treeListClient.BeginUnboundLoad();
			AddRow( pd);
			treeListClient.EndUnboundLoad();

			// A newly added row leaves nothing selected.
			treeListClient.Selection.Clear();
			treeListClient.SelectedNode = null;
		}

		private TreeListNode AddRow( IPersonalData pd)
		{
			ArrayList columnsList = new ArrayList();
			// Enum.GetValues returns the values in numeric order, so the cells come out in column
			// order.
			foreach( treeListColumnHeaders headerEnum in Enum.GetValues
				( typeof( treeListColumnHeaders)))
			{
				switch( headerEnum)
				{
					case treeListColumnHeaders.ClientNumber :
						columnsList.Add( PersonalData.TrimStandAlonePatientNumber(pd.PatientNumber)); 
						break;

					case treeListColumnHeaders.LastName :
						columnsList.Add( pd.LastName); 
						break;

					case treeListColumnHeaders.FirstName :
						columnsList.Add( pd.FirstName); 
					break;

					case treeListColumnHeaders.RightHI :
							columnsList.Add( pd.HiModelRight.Name); break;

					case treeListColumnHeaders.LeftHI :
						columnsList.Add( pd.HiModelLeft.Name); break;

					case treeListColumnHeaders.LastUpdate :
						columnsList.Add( ClientTools.GetDateLastFitting( pd)); 
						break;

					case treeListColumnHeaders.DateofBirth :
						columnsList.Add( pd.BirthDate.ToShortDateString()); 
						break;
				}
			}

			TreeListNode treeNode = treeListClient.AppendNode( columnsList.ToArray(), - 1);
			// The Guid is boxed into Tag; GetPatientID unboxes it.
			treeNode.Tag = pd.PatientID;
			return( treeNode);
		}

		private Guid GetPatientID( TreeListNode node)
		{
			// The message row's Tag is a string, so it must be filtered out before the unboxing
			// cast, which would otherwise throw.
			if (node == null || node.Tag == null ||  node.Tag.ToString() == _messageNodeTag)
				return Guid.Empty;

			return( (Guid) node.Tag); 
		}

		private void UpdateFocusedNode( Guid guid)
		{
			if( guid == Guid.Empty)
			{
				ShowSelection(  false);
				return;
			}
			// If no row matches, focus stays where it was.
			foreach( TreeListNode treeNode in treeListClient.Nodes)
			{
				if( GetPatientID( treeNode) == guid)
				{
					treeListClient.FocusedNode = treeNode;
					ShowSelection(  true);
					break;
				}
			}
		}

		private void UpdateRow( Guid guid)
		{
			foreach( TreeListNode treeNode in treeListClient.Nodes)
			{
				if( GetPatientID( treeNode) == guid)
				{
					UpdateRow( treeNode);
					break;
				}
			}
		}

		private void UpdateRow( TreeListNode node)
		{
			// Cell values come from FittingUtils.CurrentPatient, whichever node is passed; the
			// Guid overload only picks which row receives them.
			if( node != null && FittingUtils.CurrentPatient != null)
			{
			  IPersonalData pd = FittingUtils.CurrentPatient.GetPersonalData();

				node.SetValue( 0, PersonalData.TrimStandAlonePatientNumber( pd.PatientNumber));
				node.SetValue( 1, pd.LastName);
				node.SetValue( 2, pd.FirstName);
				node.SetValue( 3, pd.HiModelRight.Name);
				node.SetValue( 4, pd.HiModelLeft.Name);
				node.SetValue( 5, ClientTools.GetDateLastFitting( pd));
				node.SetValue( 6, pd.BirthDate.ToShortDateString());
			}
		}

		private void ShowSelection( bool boolean)
		{
			// Only false has an effect, clearing focus; true leaves focus as it is.
			if( !boolean) 
			{
				treeListClient.FocusedNode = null;
			}
		}

		#region connected 
		private void InitTreeList()
		{

			// AddPatients runs inside this outer unbound load and opens its own nested one.
			treeListClient.BeginUnboundLoad();
			if( ClientListModel.ClientList != null)
			{
        AddPatients( ClientListModel.ClientList);
			}
			else
			{
				treeListClient.ClearNodes();
			}
      treeListClient.EndUnboundLoad();

			// Focuses the model's selected patient once the rows exist.
			UpdateSelection();
		}
		#endregion connected 

		/// <summary>
		/// Calls to this method are compiled only when the TraceOutput symbol is defined.
		/// </summary>
		[ Conditional( "TraceOutput")]
		private void TraceNode( string func, TreeListNode node)
		{
			Trace.Write( func + ": ");
			Trace.WriteLine( string.Format( 
				"Id={0}, Name={1}, Guid={2}", node.Id, node.GetValue( 0), node.Tag));
		}

		
		private void SetTreeListFocusedNode( TreeListNode node)
		{
			// Focus is set both through the property and through SetFocusedNode.
			treeListClient.FocusedNode = node;
			treeListClient.SetFocusedNode( node);
		}
		
		/// <summary>
		/// Selects a client with the given name from the clientlist
		/// </summary>
		/// <param name="clientName"></param>
		private void SelectClient( string clientName)
		{
			// Compares with cell 0, which AddRow fills with the trimmed patient number.
			foreach( TreeListNode treeNode in treeListClient.Nodes)
			{
				if( treeNode.GetValue( 0).ToString().Equals( clientName))
				{
					SetTreeListFocusedNode( treeNode);
					break;
				}
			}
		}

		/// <summary>
		/// Selects a client with the given id from the clientlist
		/// </summary>
		/// <param name="clientGuid"></param>
		private void SelectClient( Guid clientGuid)
		{
			foreach( TreeListNode treeNode in treeListClient.Nodes)
			{
				if( GetPatientID( treeNode) == clientGuid)
				{
					SetTreeListFocusedNode( treeNode);
					break;
				}
			}
		}

		#endregion

		#region Callbacks
		
		private void OnTreeListClient_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// hit.Node is null for a click outside any row; SelectNode then does nothing.
			TreeListHitInfo hit = treeListClient.CalcHitInfo( new Point( e.X, e.Y));
			SelectNode( hit.Node, true, null);
		}

		private void OnTreeListClient_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Return selects the focused row through the keyboard path, which always updates the
			// model.
			if( e.KeyChar == (char)Keys.Return)
			{
				SelectNode();
			}
		}

		private void treeListClient_ShowTreeListMenu(object sender, TreeListMenuEventArgs e)
		{
			// Hides the menu item at index 2 of the tree list's header menu.
			e.Menu.Items[2].Visible = false;
		}

		#region data update events
		private void ClientListModel_SelectedClientChanged(object sender, GuidEventArgs e)
		{
			// Refreshes the changed patient's row text; focus is not moved here.
			UpdateRow( e.Id);
		}

		private void ClientListModel_NewClientSearch(object sender, PatientsEventArgs e)
		{
			AddPatients( e.PersonalData);
		}

		private void ClientListModel_ClientDeleted( object sender, GuidEventArgs e)
		{
			DeletePatient( e.Id);
		}

		#endregion data update events

		#endregion 

		#region dispose 

		/// <summary>
		/// The handlers are removed with new delegate instances, which match the subscribed ones
		/// because delegate equality compares target and method.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if( disposing)
			{
				ClientListModel.ClientDeleted -= new ClientListModel.DeletionEventHandler( ClientListModel_ClientDeleted);
				ClientListModel.NewClientSearch -= new ClientListModel.NewSearchEventHandler( ClientListModel_NewClientSearch);
				ClientListModel.SelectedClientChanged -= new ClientListModel.SelectionEventHandler( ClientListModel_SelectedClientChanged);

				if( components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing);
		}

		#endregion

		#region Code generated by Windows.Forms Designer
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
    private void InitializeComponent()
    {
        DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientList));
        this.treeListClient = new ZalleRo.AppPlatform.Gui.TreeList();
        this.clientNumberColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.lastNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.firstNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.HIRightColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.HILeftColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.lastSessionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.dateOfBirthColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        ((System.ComponentModel.ISupportInitialize)(this.treeListClient)).BeginInit();
        this.SuspendLayout();
        // 
        // treeListClient.Appearance
        // 
        this.treeListClient.Appearance.Empty.Options.UseBackColor = true;
        this.treeListClient.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
        this.treeListClient.Appearance.FocusedRow.Options.UseBackColor = true;
        this.treeListClient.Appearance.HeaderPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.treeListClient.Appearance.Row.BackColor2 = System.Drawing.Color.White;
        this.treeListClient.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.clientNumberColumn,
            this.lastNameColumn,
            this.firstNameColumn,
            this.HIRightColumn,
            this.HILeftColumn,
            this.lastSessionColumn,
            this.dateOfBirthColumn});
        resources.ApplyResources(this.treeListClient, "treeListClient");
        this.treeListClient.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            styleFormatCondition1});
        this.treeListClient.HeaderFontStyle = System.Drawing.FontStyle.Bold;
        this.treeListClient.HoverNode = null;
        this.treeListClient.IndicatorWidth = 4;
        this.treeListClient.Name = "treeListClient";
        this.treeListClient.OptionsBehavior.Editable = false;
        this.treeListClient.OptionsBehavior.ShowToolTips = false;
        this.treeListClient.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.treeListClient.OptionsView.ShowFocusedFrame = false;
        this.treeListClient.OptionsView.ShowHorzLines = false;
        this.treeListClient.OptionsView.ShowIndicator = false;
        this.treeListClient.OptionsView.ShowRoot = false;
        this.treeListClient.OptionsView.ShowVertLines = false;
        this.treeListClient.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeListClient_MouseClick);
        this.treeListClient.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnTreeListClient_KeyPress);
        // 
        // clientNumberColumn
        // 
        resources.ApplyResources(this.clientNumberColumn, "clientNumberColumn");
        this.clientNumberColumn.FieldName = "treeListColumn1";
        this.clientNumberColumn.Name = "clientNumberColumn";
        this.clientNumberColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
        // 
        // lastNameColumn
        // 
        resources.ApplyResources(this.lastNameColumn, "lastNameColumn");
        this.lastNameColumn.FieldName = "treeListColumn2";
        this.lastNameColumn.Name = "lastNameColumn";
        this.lastNameColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
        // 
        // firstNameColumn
        // 
        resources.ApplyResources(this.firstNameColumn, "firstNameColumn");
        this.firstNameColumn.FieldName = "treeListColumn3";
        this.firstNameColumn.Name = "firstNameColumn";
        this.firstNameColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
        // 
        // HIRightColumn
        // 
        resources.ApplyResources(this.HIRightColumn, "HIRightColumn");
        this.HIRightColumn.FieldName = "treeListColumn4";
        this.HIRightColumn.Name = "HIRightColumn";
        this.HIRightColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
        // 
        // HILeftColumn
        // 
        resources.ApplyResources(this.HILeftColumn, "HILeftColumn");
        this.HILeftColumn.FieldName = "Updated";
        this.HILeftColumn.Format.FormatString = "d";
        this.HILeftColumn.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
        this.HILeftColumn.Name = "HILeftColumn";
        this.HILeftColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
        // 
        // lastSessionColumn
        // 
        resources.ApplyResources(this.lastSessionColumn, "lastSessionColumn");
        this.lastSessionColumn.FieldName = "Last Session";
        this.lastSessionColumn.Name = "lastSessionColumn";
        // 
        // dateOfBirthColumn
        // 
        resources.ApplyResources(this.dateOfBirthColumn, "dateOfBirthColumn");
        this.dateOfBirthColumn.FieldName = "Date of Birth";
        this.dateOfBirthColumn.Name = "dateOfBirthColumn";
        // 
        // ClientList
        // 
        this.Controls.Add(this.treeListClient);
        this.Name = "ClientList";
        resources.ApplyResources(this, "$this");
        ((System.ComponentModel.ISupportInitialize)(this.treeListClient)).EndInit();
        this.ResumeLayout(false);

    }
		#endregion
	}
}
