/*
 * Shows the current selection for the left and right side, each through a selection group built
 * from a vent label, a caption panel and a read-only diagnostics chart, plus vent buttons and a
 * list of accessory names. Open builds the two groups and subscribes to the acoustic-parameter,
 * program and picture events, and Close removes the same subscriptions, so the two calls must be
 * paired. RefreshSelection pushes the current selection info into each group and, outside the
 * wizard, refreshes vent panel visibility, the accessories button and the accessory list. The list
 * is always rebuilt from the cached patAcc, which UpdatePatientAccessories replaces only when a
 * compared member differs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;

using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Gui;

using Button = ZalleRo.AppPlatform.Gui.Button;
using Panel = System.Windows.Forms.Panel;
using Side = ZalleRo.AppFramework.Side;


namespace ZalleRo.FittingApp.Fentanix {
	/// <summary>
	/// Summary description for SelectedInstruments.
	/// </summary>
	public class SelectedInstruments : UserControl {
		#region Fields
		private CaptionPanel captionPanelRight;
		private TableControl tableControl1;
		private RowControl rowControl1;
		private RowControl rowControl2;
		private ColumnControl columnControl1;
		private ColumnControl columnControl2;
		private ColumnControl columnControl3;
		private ColumnControl columnControl4;
		private ColumnControl columnControl5;
		private ColumnControl columnControl6;
		private DiagnosticsControl rangeControlRight;
		private DiagnosticsControl rangeControlLeft;
		private RowControl rowControl3;
		private ColumnControl columnControl7;
		private ColumnControl columnControl8;
		private ColumnControl columnControl9;
		private CaptionPanel captionPanelHiRight;
		private CaptionPanel captionPanelHiLeft;
		private Panel panelVentRight;
		private RoundButton roundButtonVentRight;
		private ToolBarImageSet toolBarImageSet1;
		private Button buttonAccessories;
		private Panel panelVentLeft;
		private RoundButton roundButtonVentLeft;
		private Button labelVentRight;
		private Button labelVentLeft;
		private TreeList treeListAccessories;
		private TreeListColumn treeListAccessoriesColumn;
		private CaptionPanel captionPanelAccessories;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// One selection group per side, indexed directly by Side; stays null until Open runs, so
		/// the refresh methods and event handlers depend on Open having been called first.
		/// </summary>
		private HiSelectionGroup[]	hiGroup;
		/// <summary>
		/// Cached clone of the accessories for the current fitting; null when the accessories
		/// button is disabled, which makes the list show the none-available entry.
		/// </summary>
		private IPatientAccessories patAcc;
		#endregion Fields
		
		#region Construction/Destruction
		public SelectedInstruments() {
			InitializeComponent();

			// Lets this control take a transparent BackColor.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}
		#endregion Construction/Destruction
		#region Methods

		#region Internal Methods
		internal void Open() {

			// Sized 2 because both Side.Left and Side.Right are used as indexes below.
			hiGroup = new HiSelectionGroup[2];
			hiGroup[ Side.Left	] = new HiSelectionGroup( Side.Left,  labelVentLeft,  captionPanelHiLeft,  rangeControlLeft  );
			hiGroup[ Side.Right	] = new HiSelectionGroup( Side.Right, labelVentRight, captionPanelHiRight, rangeControlRight );

			//
			// Refresh Venting settings
			//
			Commands.AddTriggerItems( Commands.CmdAcousticParams, new object[] { roundButtonVentLeft, roundButtonVentRight, labelVentLeft, labelVentRight } );

			CommonData.AcousticParamsChanged						+= new SideEventHandler( CommonData_AcousticParamsChanged );
			FittingTools.ProgramChanged								+= new ProgramChangedEventHandler( FittingTools_ProgramChanged );
			CommonData.SelectedHiPictureChanging += new SelectedHiPictureEventHandler(CommonData_OnSelectedHiPictureChanging);

			// The wizard has no vent or accessory row, so the row is removed from the table, the
			// accessories caption is hidden and no accessory data is loaded.
			if (CommonData.IsWizard ) {
				this.tableControl1.Rows.Remove( this.rowControl3 );
				this.captionPanelAccessories.Visible = false;

				// nothing more to do
				return;
			}
			RefreshPatientAccessories();
		}

		/// <summary>
		/// Removes exactly what Open added; delegates built from the same target method compare
		/// equal, so the new handler instances detach the ones subscribed in Open.
		/// </summary>
		internal void Close() {
			Commands.RemoveTriggerItems( Commands.CmdAcousticParams, new object[] { roundButtonVentLeft, roundButtonVentRight, labelVentLeft, labelVentRight } );
			CommonData.AcousticParamsChanged						-= new SideEventHandler( CommonData_AcousticParamsChanged );
			FittingTools.ProgramChanged								-= new ProgramChangedEventHandler( FittingTools_ProgramChanged );
			CommonData.SelectedHiPictureChanging                    -= new SelectedHiPictureEventHandler(CommonData_OnSelectedHiPictureChanging);
		}

		internal void RefreshSelection( Side side ) {
			// Throws if Open has not built hiGroup yet.
			hiGroup[ side ].Selection = CommonData.CurrentHiSelectionInfo[ side ];
		}

		internal void RefreshSelection() 
		{
			foreach (Side side in Side.Sides)
			{
				RefreshSelection(side);
			}
			// These controls sit in the row that Open removes in the wizard, so they are refreshed
			// only outside it.
			if (!CommonData.IsWizard)
			{
				RefreshVentButtons();
				// Must run before RefreshPatientAccessories, which decides from
				// buttonAccessories.Enabled whether to load or clear the cached accessories.
				RefreshbuttonAccessories();
				RefreshPatientAccessories();
			}
		}

		private void RefreshVentButtons() {
			SuspendDrawing.SetRedraw( this.panelVentLeft, true, true );
			SuspendDrawing.SetRedraw( this.panelVentRight, true, true );

			// Each vent panel is visible only when its side has a FENTANIX fitting.
			panelVentLeft.Visible	= FittingTools.IsFENTANIXFitting( Side.Left  );
			// Left and right are checked separately, so one panel can be shown while the other is
			// hidden.
			panelVentRight.Visible	= FittingTools.IsFENTANIXFitting( Side.Right );

			panelVentLeft.Refresh();
			panelVentRight.Refresh();

		}

		private void RefreshbuttonAccessories() {
			SuspendDrawing.SetRedraw( this.buttonAccessories, true, true );

			// The button is shown only for a FENTANIX fitting outside the wizard. It is enabled when a
			// custom instrument or any accessory source for both sides exists.
			buttonAccessories.Visible = FittingTools.IsAnyFENTANIXFitting && !CommonData.IsWizard;
			buttonAccessories.Enabled =	AccessoriesHelper.HasCustomHiInFitting			||
										AccessoriesHelper.FmReceiversForBothSides		!= null	||
										AccessoriesHelper.FmTransmittersForBothSides	!= null ||
										AccessoriesHelper.DynamicFmTransmittersForBothSides != null ||
										AccessoriesHelper.RemoteControlsForBothSides	!= null ||
										AccessoriesHelper.HiColorsFromBothSides         != null;

			buttonAccessories.Refresh();
		}
		#endregion Internal Methods

		#region Eventhandler
		private void SelectedInstruments_Resize(object sender, EventArgs e) {
			if (!CommonData.IsWizard) {
				// Keeps the vent panels centred in their columns after a resize; in the wizard
				// their row is gone, so nothing is centred.
				GuiTools.CenterControlInParent( panelVentRight );
				GuiTools.CenterControlInParent( panelVentLeft  );
			}
		}
	
		private void CommonData_AcousticParamsChanged( object sender, SideEventArgs e ) {
			// Only the group of the side that changed is updated.
			hiGroup[ e.Side ].Update();
		}

		private void FittingTools_ProgramChanged( object sender, ProgramChangedEventArgs e ) {
			// Updates each side the collection yields from e.Side.
			SideCollection sides = new SideCollection( e.Side );
			foreach ( Side side in sides ) {
				hiGroup[ side ].Update();
			}
		}

		private void buttonAccessories_Click( object sender, EventArgs e ) {
			using (FormAccessories form = new FormAccessories())
			{
				// On any result other than OK the cache and the list stay unchanged.
				DialogResult res = form.ShowDialogWithUndoRedo();
				if (res == DialogResult.OK)
				{
					// Compares and possibly replaces the cache before the list is rebuilt from it.
					UpdatePatientAccessories();
					DisplayPatientAccessories();
				}
			}
		}

		private void CommonData_OnSelectedHiPictureChanging(object sender, SelectedHiPictureChangedEventArgs args)
		{
			// Passes the new image straight to the group of the side named in the event.
			this.hiGroup[args.Side ].UpdateHiPicture(args.Image);            
		}
		#endregion Eventhandler

		#region Private Methods

		private void RefreshPatientAccessories()
		{
			// A disabled button means no accessory source was found, so the cache is cleared
			// instead of queried.
			if ( buttonAccessories.Enabled )
			{
				//get accessories of all HIs of fitting
				UpdatePatientAccessories();
			}
			else
			{
				patAcc = null;
			}
          
			DisplayPatientAccessories();
		}

		private void UpdatePatientAccessories() 
		{
			// Reads the accessories for the current fitting; a member not in the comparison below
			// can change without the cache being replaced.
			IPatientAccessories activePatAcc = AccessoriesHelper.UpdatePatientAccessoriesforCurrentHI();

			// Only these six members decide whether the cached copy is replaced.
			if ( patAcc == null || 
				!AccessoriesHelper.Equals( patAcc.RemoteControl,	activePatAcc.RemoteControl	) ||
				!AccessoriesHelper.Equals( patAcc.RemoteControlHiban, activePatAcc.RemoteControlHiban ) ||
				!AccessoriesHelper.Equals( patAcc.BridgeHiban,	activePatAcc.BridgeHiban ) ||
				!AccessoriesHelper.Equals( patAcc.FMReceiverLeft,  activePatAcc.FMReceiverLeft ) ||
				!AccessoriesHelper.Equals( patAcc.FMReceiverRight, activePatAcc.FMReceiverRight) ||
				!AccessoriesHelper.Equals( patAcc.FMTransmitter,	activePatAcc.FMTransmitter )	
				)
			{
				// Stores a clone rather than the returned object.
				patAcc = activePatAcc.Clone() as IPatientAccessories;  
			}
		}

		private void NoneSelectedAccessoriesTreeCheck()
		{
			// Runs after all inserts, so the none-selected entry appears only when no accessory
			// node was added.
			if ( treeListAccessories.Nodes.Count == 0 )
			{
				treeListAccessories.AppendNode( new object[] { GuiStrings.GetString( "Accessories.NoneSelected" ) }, -1 );
			}
		}

		private void NoneAvailableAccessoriesTreeCheck()
		{
			treeListAccessories.AppendNode( new object[] { GuiStrings.GetString( "Accessories.NoneAvailable" ) }, -1 );
		}

		private void DisplayPatientAccessories() 
		{
			// Node changes between BeginUnboundLoad and EndUnboundLoad are applied as one batch;
			// every exit path must reach EndUnboundLoad.
			treeListAccessories.BeginUnboundLoad();
			// The list is rebuilt from scratch on each call rather than updated in place.
			treeListAccessories.ClearNodes();
            
			if ( patAcc == null )
			{
				// With no cache the list holds the single none-available entry and none of the
				// inserts below run.
				NoneAvailableAccessoriesTreeCheck();
				treeListAccessories.RefreshDataSource();
				treeListAccessories.EndUnboundLoad();
				treeListAccessories.Show();
				return;
			}

			if ( patAcc.RemoteControlHiban != null )
			{
				// These entries depend on both the cached member and the accessory manager
				// containing the named accessory.
				if(  CommonData.AccessoryManagerNode.ContainsAccessories("MyPilot"))
				{
					InsertPatientAccessoryTree( "MyPilot" );
				}

				if (CommonData.AccessoryManagerNode.ContainsAccessories("StatusPilot"))
				{
					InsertPatientAccessoryTree( "StatusPilot" );
				}
			}

			if ( patAcc.BridgeHiban != null && CommonData.AccessoryManagerNode.ContainsAccessories("CommButton"))
			{
				InsertPatientAccessoryTree( "CommButton" );
			}

			if ( patAcc.RemoteControl != null )
			{
				foreach ( PatientAccessory p in patAcc.RemoteControl )
				{
					InsertPatientAccessoryTree( p.Name );
				}
			}
			
			// When both receivers have the same name, the duplicate check in
			// InsertPatientAccessoryTree leaves a single node.
			if ( patAcc.FMReceiverLeft != null )
			{
				InsertPatientAccessoryTree( patAcc.FMReceiverLeft.Name );
			}
			
			if ( patAcc.FMReceiverRight != null )
			{
				InsertPatientAccessoryTree( patAcc.FMReceiverRight.Name );
			}
			
			if ( patAcc.FMTransmitter != null )
			{
				foreach ( PatientAccessory p in patAcc.FMTransmitter )
				{
					InsertPatientAccessoryTree( p.Name );
				}
			}

			NoneSelectedAccessoriesTreeCheck();
			treeListAccessories.RefreshDataSource();
			treeListAccessories.EndUnboundLoad();
			treeListAccessories.Show();
		}

		private TreeListNode InsertPatientAccessoryTree( string accessoryName ) 
		{
			// Null or empty names add nothing and return null.
			if ( accessoryName != null && accessoryName != String.Empty )
			{
				// The name becomes a resource key: a name X is looked up as "Accessories.X", and
				// the localized text is what gets stored and compared.
				string resAccessoryName = GuiStrings.GetString( "Accessories." + accessoryName );

				// Duplicates are detected by localized text, so two names with the same
				// translation produce one node.
				if ( !SearchPatientAccessoryTree( resAccessoryName ) )
				{
					TreeListNode newRoot  =	treeListAccessories.AppendNode( new object[] {resAccessoryName}, -1 );
					return newRoot;
				}
			}
			return null;
		}

		private bool SearchPatientAccessoryTree( string accessory ) 
		{
			// An empty string or an empty list never counts as found.
			if ( accessory == String.Empty || treeListAccessories.Nodes.Count <= 0 )
			{
				return false;
			}

			// Checks only top-level nodes, which is where every append in this control puts them.
			foreach( TreeListNode node in treeListAccessories.Nodes )
			{
				// Reads the value of the single column; a non-string value becomes null and never
				// matches.
				string txt = node.GetValue( treeListAccessoriesColumn.Name ) as string;
				if ( txt == accessory )
					return true;
			}
			return false;
		}
		#endregion Private Methods
		#endregion Methods



		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing) {
			if( disposing ) {
				// The components container is disposed only on an explicit dispose, not on a
				// finalizer call.
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectedInstruments));
			this.captionPanelRight = new CaptionPanel();
			this.tableControl1 = new TableControl();
			this.rowControl1 = new RowControl();
			this.columnControl4 = new ColumnControl();
			this.rangeControlRight = new DiagnosticsControl();
			this.columnControl5 = new ColumnControl();
			this.columnControl6 = new ColumnControl();
			this.rangeControlLeft = new DiagnosticsControl();
			this.rowControl2 = new RowControl();
			this.columnControl1 = new ColumnControl();
			this.captionPanelHiRight = new CaptionPanel();
			this.columnControl2 = new ColumnControl();
			this.captionPanelAccessories = new CaptionPanel();
			this.treeListAccessories = new TreeList();
			this.treeListAccessoriesColumn = new TreeListColumn();
			this.columnControl3 = new ColumnControl();
			this.captionPanelHiLeft = new CaptionPanel();
			this.rowControl3 = new RowControl();
			this.columnControl7 = new ColumnControl();
			this.panelVentRight = new Panel();
			this.roundButtonVentRight = new RoundButton();
			this.labelVentRight = new Button();
			this.toolBarImageSet1 = new ToolBarImageSet(this.components);
			this.columnControl8 = new ColumnControl();
			this.buttonAccessories = new Button();
			this.columnControl9 = new ColumnControl();
			this.panelVentLeft = new Panel();
			this.roundButtonVentLeft = new RoundButton();
			this.labelVentLeft = new Button();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelRight)).BeginInit();
			this.captionPanelRight.SuspendLayout();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl4.SuspendLayout();
			this.columnControl6.SuspendLayout();
			this.rowControl2.SuspendLayout();
			this.columnControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelHiRight)).BeginInit();
			this.columnControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAccessories)).BeginInit();
			this.captionPanelAccessories.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListAccessories)).BeginInit();
			this.columnControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelHiLeft)).BeginInit();
			this.rowControl3.SuspendLayout();
			this.columnControl7.SuspendLayout();
			this.panelVentRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.roundButtonVentRight)).BeginInit();
			this.columnControl8.SuspendLayout();
			this.columnControl9.SuspendLayout();
			this.panelVentLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.roundButtonVentLeft)).BeginInit();
			this.SuspendLayout();
			// 
			// captionPanelRight
			// 
			this.captionPanelRight.ButtonImage = null;
			this.captionPanelRight.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanelRight.Controls.Add(this.tableControl1);
			resources.ApplyResources(this.captionPanelRight, "captionPanelRight");
			this.captionPanelRight.Name = "captionPanelRight";
			this.captionPanelRight.TextHeight = 20;
			// 
			// tableControl1
			// 
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			this.tableControl1.Controls.Add(this.rowControl3);
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Rows.Add(this.rowControl2);
			this.tableControl1.Rows.Add(this.rowControl3);
			// 
			// rowControl1
			// 
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.Columns.Add(this.columnControl4);
			this.rowControl1.Columns.Add(this.columnControl5);
			this.rowControl1.Columns.Add(this.columnControl6);
			this.rowControl1.Controls.Add(this.columnControl4);
			this.rowControl1.Controls.Add(this.columnControl5);
			this.rowControl1.Controls.Add(this.columnControl6);
			this.rowControl1.Name = "rowControl1";
			// 
			// columnControl4
			// 
			resources.ApplyResources(this.columnControl4, "columnControl4");
			this.columnControl4.Controls.Add(this.rangeControlRight);
			this.columnControl4.Name = "columnControl4";
			// 
			// rangeControlRight
			// 
			this.rangeControlRight.BackColor = System.Drawing.Color.White;
			this.rangeControlRight.BorderBottom = 20;
			this.rangeControlRight.BorderLeft = 25;
			this.rangeControlRight.BorderTop = 11;
			this.rangeControlRight.ButtonsVisible = false;
			this.rangeControlRight.ColorAxis = System.Drawing.Color.Transparent;
			this.rangeControlRight.ColorBorder = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.rangeControlRight, "rangeControlRight");
			this.rangeControlRight.EarSideInt = 1;
			this.rangeControlRight.KeepAspectRatio = false;
			this.rangeControlRight.LegendSelectEnabled = false;
			this.rangeControlRight.Name = "rangeControlRight";
			this.rangeControlRight.ReadOnly = true;
			this.rangeControlRight.RoundEdges = RoundEdgeStyles.BottomRight;
			this.rangeControlRight.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.rangeControlRight, 100, 10000, false, 10, 1, 10, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.rangeControlRight.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.rangeControlRight, -5, 125, false, 10, 5, 20, 0, "", "", "");
			// 
			// columnControl5
			// 
			resources.ApplyResources(this.columnControl5, "columnControl5");
			this.columnControl5.Name = "columnControl5";
			this.columnControl5.WidthPixel = 184;
			this.columnControl5.WidthTypInt = 2;
			// 
			// columnControl6
			// 
			resources.ApplyResources(this.columnControl6, "columnControl6");
			this.columnControl6.Controls.Add(this.rangeControlLeft);
			this.columnControl6.Name = "columnControl6";
			// 
			// rangeControlLeft
			// 
			this.rangeControlLeft.BackColor = System.Drawing.Color.White;
			this.rangeControlLeft.BorderBottom = 20;
			this.rangeControlLeft.BorderLeft = 25;
			this.rangeControlLeft.BorderTop = 11;
			this.rangeControlLeft.ButtonsVisible = false;
			this.rangeControlLeft.ColorAxis = System.Drawing.Color.Transparent;
			this.rangeControlLeft.ColorBorder = System.Drawing.Color.DarkGray;
			resources.ApplyResources(this.rangeControlLeft, "rangeControlLeft");
			this.rangeControlLeft.EarSideInt = 0;
			this.rangeControlLeft.KeepAspectRatio = false;
			this.rangeControlLeft.LegendSelectEnabled = false;
			this.rangeControlLeft.Name = "rangeControlLeft";
			this.rangeControlLeft.ReadOnly = true;
			this.rangeControlLeft.RoundEdges = RoundEdgeStyles.BottomLeft;
			this.rangeControlLeft.XAxis = new ZalleRo.AppPlatform.Gui.Axis(this.rangeControlLeft, 100, 10000, false, 10, 1, 10, 10, "125, 250, 500, 1000, 2000, 4000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000", "125, 250, 500, 750, 1000, 1500, 2000, 3000, 4000, 6000, 8000");
			this.rangeControlLeft.YAxis = new ZalleRo.AppPlatform.Gui.Axis(this.rangeControlLeft, -5, 125, false, 10, 5, 20, 0, "", "", "");
			// 
			// rowControl2
			// 
			resources.ApplyResources(this.rowControl2, "rowControl2");
			this.rowControl2.Columns.Add(this.columnControl1);
			this.rowControl2.Columns.Add(this.columnControl2);
			this.rowControl2.Columns.Add(this.columnControl3);
			this.rowControl2.Controls.Add(this.columnControl1);
			this.rowControl2.Controls.Add(this.columnControl2);
			this.rowControl2.Controls.Add(this.columnControl3);
			this.rowControl2.Name = "rowControl2";
			// 
			// columnControl1
			// 
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.Controls.Add(this.captionPanelHiRight);
			this.columnControl1.Name = "columnControl1";
			// 
			// captionPanelHiRight
			// 
			this.captionPanelHiRight.BackColor = System.Drawing.Color.White;
			this.captionPanelHiRight.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Bottom;
			this.captionPanelHiRight.ButtonImage = null;
			this.captionPanelHiRight.CaptionInflateSize = new System.Drawing.Size(2, 2);
			resources.ApplyResources(this.captionPanelHiRight, "captionPanelHiRight");
			this.captionPanelHiRight.Name = "captionPanelHiRight";
			this.captionPanelHiRight.TextHeight = 20;
			// 
			// columnControl2
			// 
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Controls.Add(this.captionPanelAccessories);
			this.columnControl2.Name = "columnControl2";
			this.columnControl2.WidthPixel = 184;
			this.columnControl2.WidthTypInt = 2;
			// 
			// captionPanelAccessories
			// 
			this.captionPanelAccessories.BackColor = System.Drawing.Color.White;
			this.captionPanelAccessories.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Bottom;
			this.captionPanelAccessories.ButtonImage = null;
			this.captionPanelAccessories.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanelAccessories.Controls.Add(this.treeListAccessories);
			resources.ApplyResources(this.captionPanelAccessories, "captionPanelAccessories");
			this.captionPanelAccessories.Name = "captionPanelAccessories";
			this.captionPanelAccessories.TextHeight = 20;
			// 
			// treeListAccessories
			// 
			this.treeListAccessories.Appearance.Empty.Options.UseBackColor = true;
			this.treeListAccessories.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
			this.treeListAccessories.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.treeListAccessories.Appearance.FocusedRow.Options.UseBackColor = true;
			this.treeListAccessories.Appearance.FocusedRow.Options.UseForeColor = true;
			this.treeListAccessories.Appearance.HeaderPanel.BackColor = System.Drawing.Color.DarkGray;
			this.treeListAccessories.Appearance.HeaderPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.treeListAccessories.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
			this.treeListAccessories.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.treeListAccessories.Appearance.HeaderPanel.Options.UseFont = true;
			this.treeListAccessories.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.treeListAccessories.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.Highlight;
			this.treeListAccessories.Appearance.HideSelectionRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.treeListAccessories.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.treeListAccessories.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.treeListAccessories.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.treeListAccessories.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListAccessoriesColumn});
			resources.ApplyResources(this.treeListAccessories, "treeListAccessories");
			this.treeListAccessories.HeaderFontStyle = System.Drawing.FontStyle.Bold;
			this.treeListAccessories.HoverNode = null;
			this.treeListAccessories.HoverNodeEnabled = false;
			this.treeListAccessories.IndicatorWidth = 4;
			this.treeListAccessories.Name = "treeListAccessories";
			this.treeListAccessories.OptionsBehavior.AutoSelectAllInEditor = false;
			this.treeListAccessories.OptionsBehavior.Editable = false;
			this.treeListAccessories.OptionsBehavior.KeepSelectedOnClick = false;
			this.treeListAccessories.OptionsBehavior.ShowToolTips = false;
			this.treeListAccessories.OptionsBehavior.SmartMouseHover = false;
			this.treeListAccessories.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListAccessories.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.treeListAccessories.OptionsView.ShowButtons = false;
			this.treeListAccessories.OptionsView.ShowColumns = false;
			this.treeListAccessories.OptionsView.ShowFocusedFrame = false;
			this.treeListAccessories.OptionsView.ShowHorzLines = false;
			this.treeListAccessories.OptionsView.ShowIndicator = false;
			this.treeListAccessories.OptionsView.ShowRoot = false;
			this.treeListAccessories.OptionsView.ShowVertLines = false;
			this.treeListAccessories.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListAccessories_FocusedNodeChanged);
			// 
			// treeListAccessoriesColumn
			// 
			this.treeListAccessoriesColumn.AppearanceCell.Options.UseTextOptions = true;
			this.treeListAccessoriesColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			resources.ApplyResources(this.treeListAccessoriesColumn, "treeListAccessoriesColumn");
			this.treeListAccessoriesColumn.FieldName = "treeListAccessoriesColumn";
			this.treeListAccessoriesColumn.Name = "treeListAccessoriesColumn";
			this.treeListAccessoriesColumn.OptionsColumn.AllowFocus = false;
			this.treeListAccessoriesColumn.OptionsColumn.AllowMove = false;
			this.treeListAccessoriesColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.treeListAccessoriesColumn.OptionsColumn.AllowSize = false;
			this.treeListAccessoriesColumn.OptionsColumn.AllowSort = false;
			this.treeListAccessoriesColumn.OptionsColumn.ReadOnly = true;
			this.treeListAccessoriesColumn.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// columnControl3
			// 
			resources.ApplyResources(this.columnControl3, "columnControl3");
			this.columnControl3.Controls.Add(this.captionPanelHiLeft);
			this.columnControl3.Name = "columnControl3";
			this.columnControl3.Paint += new System.Windows.Forms.PaintEventHandler(this.columnControl3_Paint);
			// 
			// captionPanelHiLeft
			// 
			this.captionPanelHiLeft.BackColor = System.Drawing.Color.White;
			this.captionPanelHiLeft.BorderVisibility = ZalleRo.AppPlatform.Gui.BorderVisibility.Bottom;
			this.captionPanelHiLeft.ButtonImage = null;
			this.captionPanelHiLeft.CaptionInflateSize = new System.Drawing.Size(2, 2);
			resources.ApplyResources(this.captionPanelHiLeft, "captionPanelHiLeft");
			this.captionPanelHiLeft.Name = "captionPanelHiLeft";
			this.captionPanelHiLeft.TextHeight = 20;
			this.captionPanelHiLeft.Click += new System.EventHandler(this.captionPanelHiLeft_Click);
			// 
			// rowControl3
			// 
			resources.ApplyResources(this.rowControl3, "rowControl3");
			this.rowControl3.Columns.Add(this.columnControl7);
			this.rowControl3.Columns.Add(this.columnControl8);
			this.rowControl3.Columns.Add(this.columnControl9);
			this.rowControl3.Controls.Add(this.columnControl7);
			this.rowControl3.Controls.Add(this.columnControl8);
			this.rowControl3.Controls.Add(this.columnControl9);
			this.rowControl3.HeightPixel = 60;
			this.rowControl3.HeightTypeInt = 2;
			this.rowControl3.Name = "rowControl3";
			// 
			// columnControl7
			// 
			resources.ApplyResources(this.columnControl7, "columnControl7");
			this.columnControl7.Controls.Add(this.panelVentRight);
			this.columnControl7.Name = "columnControl7";
			// 
			// panelVentRight
			// 
			resources.ApplyResources(this.panelVentRight, "panelVentRight");
			this.panelVentRight.Controls.Add(this.roundButtonVentRight);
			this.panelVentRight.Controls.Add(this.labelVentRight);
			this.panelVentRight.Name = "panelVentRight";
			// 
			// roundButtonVentRight
			// 
			this.roundButtonVentRight.BorderSize = 1;
			this.roundButtonVentRight.BuddyButton = this.labelVentRight;
			resources.ApplyResources(this.roundButtonVentRight, "roundButtonVentRight");
			this.roundButtonVentRight.ImageSet = this.toolBarImageSet1;
			this.roundButtonVentRight.Name = "roundButtonVentRight";
			// 
			// labelVentRight
			// 
			resources.ApplyResources(this.labelVentRight, "labelVentRight");
			this.labelVentRight.BorderColor = System.Drawing.Color.DarkGray;
			this.labelVentRight.BorderSize = 3;
			this.labelVentRight.BuddyButton = this.roundButtonVentRight;
			this.labelVentRight.ImageAndTextPadding = new System.Drawing.Size(5, 2);
			this.labelVentRight.Name = "labelVentRight";
			// 
			// columnControl8
			// 
			resources.ApplyResources(this.columnControl8, "columnControl8");
			this.columnControl8.Controls.Add(this.buttonAccessories);
			this.columnControl8.Name = "columnControl8";
			this.columnControl8.WidthPixel = 184;
			this.columnControl8.WidthTypInt = 2;
			// 
			// buttonAccessories
			// 
			this.buttonAccessories.BorderSize = 3;
			resources.ApplyResources(this.buttonAccessories, "buttonAccessories");
			this.buttonAccessories.Name = "buttonAccessories";
			this.buttonAccessories.Click += new System.EventHandler(this.buttonAccessories_Click);
			// 
			// columnControl9
			// 
			resources.ApplyResources(this.columnControl9, "columnControl9");
			this.columnControl9.Controls.Add(this.panelVentLeft);
			this.columnControl9.Name = "columnControl9";
			// 
			// panelVentLeft
			// 
			resources.ApplyResources(this.panelVentLeft, "panelVentLeft");
			this.panelVentLeft.Controls.Add(this.roundButtonVentLeft);
			this.panelVentLeft.Controls.Add(this.labelVentLeft);
			this.panelVentLeft.Name = "panelVentLeft";
			// 
			// roundButtonVentLeft
			// 
			this.roundButtonVentLeft.BorderSize = 1;
			this.roundButtonVentLeft.BuddyButton = this.labelVentLeft;
			resources.ApplyResources(this.roundButtonVentLeft, "roundButtonVentLeft");
			this.roundButtonVentLeft.ImageSet = this.toolBarImageSet1;
			this.roundButtonVentLeft.Name = "roundButtonVentLeft";
			// 
			// labelVentLeft
			// 
			resources.ApplyResources(this.labelVentLeft, "labelVentLeft");
			this.labelVentLeft.BorderColor = System.Drawing.Color.DarkGray;
			this.labelVentLeft.BorderSize = 3;
			this.labelVentLeft.BuddyButton = this.roundButtonVentLeft;
			this.labelVentLeft.ImageAndTextPadding = new System.Drawing.Size(5, 2);
			this.labelVentLeft.Name = "labelVentLeft";
			// 
			// SelectedInstruments
			// 
			this.Controls.Add(this.captionPanelRight);
			this.Name = "SelectedInstruments";
			resources.ApplyResources(this, "$this");
			this.Resize += new System.EventHandler(this.SelectedInstruments_Resize);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelRight)).EndInit();
			this.captionPanelRight.ResumeLayout(false);
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl4.ResumeLayout(false);
			this.columnControl6.ResumeLayout(false);
			this.rowControl2.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelHiRight)).EndInit();
			this.columnControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelAccessories)).EndInit();
			this.captionPanelAccessories.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListAccessories)).EndInit();
			this.columnControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanelHiLeft)).EndInit();
			this.rowControl3.ResumeLayout(false);
			this.columnControl7.ResumeLayout(false);
			this.panelVentRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.roundButtonVentRight)).EndInit();
			this.columnControl8.ResumeLayout(false);
			this.columnControl9.ResumeLayout(false);
			this.panelVentLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.roundButtonVentLeft)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void columnControl3_Paint(object sender, PaintEventArgs e) {

		}

		private void captionPanelHiLeft_Click(object sender, EventArgs e) {

		}

		private void treeListAccessories_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) 
		{

		}

	}
}
