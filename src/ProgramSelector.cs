/*
 * Shows the current patient's programs as a tree of level-0 group headers (auto pilot, additional
 * and manual programs) with program rows beneath, and lets the user pick one program and toggle
 * program coupling. InitPrograms rebuilds the tree from the patient's program manager node and
 * stores each program ID in its node Tag; SelectedProgramID reads and writes the selection through
 * those tags. A focus change raises SelectedProgramIDChanged after the coupling state has been
 * brought in line. Coupling is not held here: CouplingChecked reads and writes a flag on the
 * current patient, and most setters then call UpdateCoupling and UpdateTreeLineStyle to refresh
 * the check box, chain pictures and tree lines. The header fields that lookups search are filled
 * only by InitPrograms, so it must run before a selection is set.
 */
namespace ZalleRo.FittingApp.Fentanix
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Columns;
	using DevExpress.XtraTreeList.Nodes;
	using ZalleRo.AppFramework.CustomResources;
	using ZalleRo.AppPlatform.Gui;
	using ZalleRo.AppPlatform.Facade;
	using ZalleRo.AppFramework;
	using ZalleRo.AppFramework.BusinessTypes;
	using PictureBox = System.Windows.Forms.PictureBox;

	/// <summary>
	/// Program selectors.
	/// </summary>
	public class ProgramSelector : System.Windows.Forms.UserControl, IProgramSelector
	{
		/// <summary>
		/// Tag given to the auto pilot header node when smart mode is enabled, so selecting this ID
		/// selects the header itself rather than a single program row.
		/// </summary>
		public const ushort AutoPilotProgramID = 64;
		private CaptionPanel captionPanel;
		private TreeListColumn treeListColumnProgramType;
		private TreeListColumn treeListColumnRemote;
		private TreeListColumn treeListColumnSniffer;
		private ImageSet imageSet;
		private ImageSet imageSetWide;
		private ImageList stateImageList;
		private System.Windows.Forms.ToolTip toolTipControl;
		private ZalleRo.AppPlatform.Gui.TreeList treeListPrograms;
		internal ZalleRo.AppPlatform.Gui.CheckBox checkBoxCoupling;
		private System.Drawing.Point loc = System.Drawing.Point.Empty;

		private TableControl tableControl1;
		private RowControl rowControl1;
		private RowControl rowControl2;
		private ColumnControl columnControl1;
		private ColumnControl columnControl2;
		private PictureBox pictureChain;
		private PictureBox pictureChainAutoPilot;
		/// <summary>
		///     Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		///  Occurs when selected program is changed.
		/// </summary>
		public event System.EventHandler SelectedProgramIDChanged;

		/// <summary>
		/// Occurs when coupling is changed.
		/// </summary>
		public event System.EventHandler CouplingChanged;

		/// <summary>
		/// Occurs when button is changed.
		/// </summary>
		public event System.EventHandler ButtonChanged;
		/// <summary>
		/// While false, the SelectedProgramID getter returns the base program ID without reading
		/// the tree, and SetAutoSelectProgramID ignores calls; the coupling check box clears it
		/// from mouse down to mouse up.
		/// </summary>
		private bool _setAutoSelectProgramIDEnabled = true;
		/// <summary>
		/// Whether the auto pilot group shows its programs; while false the auto header cannot be
		/// expanded, and a selection inside that group lands on the header.
		/// </summary>
		private bool _showAllPrograms = true;
		/// <summary>
		/// Configuration key under which ShowAllPrograms is saved; while empty the value is not
		/// written.
		/// </summary>
		private string _showAllProgramsKey = "";
		private bool _showCoupling = true;
		private bool _showCouplingCheckbox = true;
		private bool _showRoot = true;
		private bool _showVariantButton = false;
		private bool _smartModeEnabled = false;
		private bool _autoPilotProgramsCoupled = false;
		private bool _canFocus = true;
		/// <summary>
		/// Group header nodes; InitPrograms resets them to null, and each stays null when its group
		/// gets no programs.
		/// </summary>
		private TreeListNode _nodeAuto;
		private TreeListNode _nodeAddAuto;
		private TreeListNode _nodeManual;        
		/// <summary>
		/// Program ID whose row gets the auto-select state image in smart mode; -1 means no row is
		/// marked.
		/// </summary>
		private int _autoSelectProgramID = -1;
		/// <summary>
		/// While set, a selection change keeps coupling as long as the base program stays selected;
		/// selecting any other program clears both this flag and coupling.
		/// </summary>
		private bool _keepCouplingSettings;
		/// <summary>
		/// Set when all programs are shown and the auto pilot ID is selected; SmartMode counts that
		/// case as smart mode.
		/// </summary>
		private bool _manualSelectedAuto;

		/// <summary>
		/// Creates a new instance of <see cref="ProgramSelector"/>.
		/// </summary>
		public ProgramSelector()
		{
			InitializeComponent();
			using (Graphics graphics = this.CreateGraphics())
			{
				// Above 96 DPI both chain pictures move up 3 and left 2 pixels.
				if(graphics.DpiX > 96)
				{
					this.pictureChain.Top -= 3;
					this.pictureChain.Left -= 2;
					this.pictureChainAutoPilot.Top -= 3;
					this.pictureChainAutoPilot.Left -= 2;
				}
			}
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			// These handlers stay attached for the control's lifetime, unlike the focus and expand
			// handlers that InitPrograms detaches and reattaches.
			this.treeListPrograms.GetCustomCellFontStyle += new GetCustomCellFontStyleHandler(treeList_GetCustomCellFontStyle);
			this.treeListPrograms.MouseMove += new MouseEventHandler(treeListAuto_MouseMove);
			this.treeListPrograms.StateImageList = stateImageList;
			this.treeListPrograms.GetStateImage += new GetStateImageEventHandler(treeListAuto_GetStateImage);
			this.treeListPrograms.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(treeListPrograms_CustomDrawNodeCell);
		}

																				
	/// <summary>
	/// Appends the auto pilot header and one row per auto pilot program. The header only gets a tag
	/// in smart mode, so otherwise GetProgramID returns -1 for it and it cannot be matched by ID.
	/// </summary>
	private void addAutoProgs(IProgramManagerNode programMgr)
		{
			this._nodeAuto = this.treeListPrograms.AppendNode(new object[]{GuiOption.StringAutoPilotPrograms}, -1);
			foreach (IProgramItem item in programMgr.GetAutoPilotProgramItems())
			{
				this.InitProgram(this.treeListPrograms, this._nodeAuto, programMgr, item);
			}
			this._nodeAuto.Expanded = this._showAllPrograms;
			if (this.SmartModeEnabled)
			{
				this._nodeAuto.Tag = AutoPilotProgramID;
			}
		}

		/// <summary>
		/// Builds the second group from the collected sniffer and remote items, skipping type 0.
		/// The header is only created on the first item kept, so an empty table leaves _nodeAddAuto
		/// null. Its caption depends on whether auto pilot programs exist.
		/// </summary>
		private void AddAdditionalAutoProg(IProgramManagerNode programMgr, Hashtable addAutoPrograms)
		{
			if (addAutoPrograms.Count > 0)
			{                                            
				bool flag = false;
				foreach (IProgramItem item in addAutoPrograms.Values)
				{
					if ((ushort)item.Type != 0)
					{
						if (!flag)
						{
							string resource = hasAutoPilot() ? "ProgramSelector.AddAutoPrograms" : "ProgramSelector.AdditionalPrograms";
							this._nodeAddAuto = this.treeListPrograms.AppendNode(new object[]{GuiStrings.GetString(resource)}, -1);
							flag = true;
						}
						this.InitProgram(this.treeListPrograms, this._nodeAddAuto, programMgr, item);
					}
				}
				if (flag)
				{
					this._nodeAddAuto.Expanded = true;
				}
			}
		}

		/// <summary>
		/// Lists the program manager's additional items, leaving out type 0 and any type already
		/// placed in the other group, so a type is not listed in both. The header is created
		/// lazily, as in AddAdditionalAutoProg.
		/// </summary>
		private void AddAdditionalManualProg(IProgramManagerNode programMgr, Hashtable addAutoPrograms)
		{
			IProgramItem[] programItems = programMgr.GetAdditionalProgramItems();
			if (programItems.Length > 0)
			{
				bool flag = false;
				foreach (IProgramItem item in programItems)
				{
					if (!addAutoPrograms.Contains(item.Type) && (ushort)item.Type != 0)
					{
						if (!flag)
						{
							string resource = hasAutoPilot() ? "ProgramSelector.AdditionalPrograms" : "Text.ManualPrograms";
							this._nodeManual = this.treeListPrograms.AppendNode(new object[]{GuiStrings.GetString(resource)}, -1);
							flag = true;
						}
						this.InitProgram(this.treeListPrograms, this._nodeManual, programMgr, item);
					}
				}
				if (flag)
				{
					this._nodeManual.Expanded = true;
				}
			}
		}

		/// <summary>
		/// Queries the patient's program manager on every call rather than caching, so the answer
		/// follows the current patient.
		/// </summary>
		private bool hasAutoPilot()
		{
			if(FittingUtils.CurrentPatient.ProgramManagerNode.GetAutoPilotProgramItems().Length > 0)
				return true;
			return false;
		}

		/// <summary>
		/// Compares the selected ID with each auto pilot item; nothing selected gives -1 and
		/// matches no item here.
		/// </summary>
		internal bool IsAutoPilotProgramSelected()
		{
			bool result = false;
			IProgramItem[] autoPilots = FittingUtils.CurrentPatient.ProgramManagerNode.GetAutoPilotProgramItems();
			foreach (IProgramItem item in autoPilots)
			{
				if (item.ProgramId == SelectedProgramID)
				{
					result = true;
					break;
				}
			}
			return result;
		}


		/// <summary>
		/// Fills the Remote column (index 1) and the Sniffer column (index 2). A single selector ID
		/// goes to the Sniffer column only if it is an enabled sniffer program 1 or 2, and
		/// otherwise to Remote. With two IDs, the first goes to Remote and the second to Sniffer if
		/// enabled. Any other count leaves both columns empty.
		/// </summary>
		private void InitProgram(DevExpress.XtraTreeList.TreeList treeList, TreeListNode parentNode, IProgramManagerNode programMgr, IProgramItem item)
		{ 
			ProgramSelectorID[] sids = programMgr.GetProgramSelectorIDs(item.ProgramId);
			object[] selectorObjects = new object[2];
			if (sids.Length == 1)
			{
				if ((sids[0] == ProgramSelectorID.SnifferProgram1 || sids[0] == ProgramSelectorID.SnifferProgram2) && programMgr.IsSnifferEnabled(sids[0]))
				{
					selectorObjects[1] = GetSelectorObject(sids[0]);
				}
				else
				{
					selectorObjects[0] = GetSelectorObject(sids[0]);
				}
			}
			else if (sids.Length == 2)
			{
				selectorObjects[0] = GetSelectorObject(sids[0]);
				if (programMgr.IsSnifferEnabled(sids[1]))
				{
					selectorObjects[1] = GetSelectorObject(sids[1]);
				}
			}
			TreeListNode node = treeList.AppendNode(new object[]{GuiStrings.GetString(item), selectorObjects[0], selectorObjects[1]}, parentNode);
			// The program ID in Tag is what FindNodeByTag, the tooltip and SelectedProgramID read
			// back.
			node.Tag = item.ProgramId;
		}

		private object GetSelectorObject(ProgramSelectorID id)
		{
			switch (id)
			{
				case ProgramSelectorID.SnifferProgram2:
					return imageSet.Images[0];
				case ProgramSelectorID.SnifferProgram1:
					return imageSet.Images[1];
				case ProgramSelectorID.Remote1:
					return imageSet.Images[2];
				case ProgramSelectorID.Remote2:
					return imageSet.Images[3];
				case ProgramSelectorID.Remote3:
					return imageSet.Images[4];
				case ProgramSelectorID.Remote4:
					// Remote4 and Remote5 use the 16-pixel set for core fittings, otherwise the
					// wider 20-pixel set.
					return IsCoreFitting() ? imageSet.Images[5] : imageSetWide.Images[1];
				case ProgramSelectorID.Remote5:
					return IsCoreFitting() ? imageSet.Images[6] : imageSetWide.Images[0];
				// These selectors show no icon; any ID not listed falls through to its enum name
				// as text.
				case ProgramSelectorID.Sniffer:
					return null;
				case ProgramSelectorID.StandardProgram:
					return null;
				case ProgramSelectorID.Hearcarrier:
					return null;                    
			}
			return id.ToString();
		}

		/// <summary>
		/// Checks each side that has current selection info and stops at the first product whose
		/// feature keys include "CoreSystem"; sides without info are skipped.
		/// </summary>
		private bool IsCoreFitting()
		{
			bool result = false;
			foreach (ESide s in Side.Sides)
			{
				Side side = (Side)s;
				IHiSelectionInfo hisi = FittingUtils.GetCurrentHiSelectionInfo(side);
                if (hisi != null) 
				{                    
                    string productID = hisi.ProductID;                    
                    string[] productFeatures = FittingUtils.FacadeRoot.GetSelectionNode().GetHIInfoToolTip().GetFeatureKeys(productID);
					result = Array.IndexOf(productFeatures, "CoreSystem") >= 0; 
					if (result)
						break;
				}
			}
			return result;
		}

		/// <summary>
		/// Looks at the header itself only when smart mode is enabled, then at its direct children
		/// only; a null header returns null.
		/// </summary>
		private TreeListNode FindNodeByTag(TreeListNode nodeLevel_0, int tagVal)
		{
			if (nodeLevel_0 != null)
			{
				if (SmartModeEnabled && GetProgramID(nodeLevel_0) == tagVal)
				{
					return nodeLevel_0;
				}
				foreach (TreeListNode node in nodeLevel_0.Nodes)
				{
					if (GetProgramID(node) == tagVal)
					{
						return node;
					}
				}
			}
			return null;
		}

		private bool IsBaseProgram(int id)
		{
			return id == FittingUtils.CurrentFitting.BaseProgramId;
		}

		private int GetProgramID(TreeListNode node)
		{
			if ((node == null) || (node.Tag == null))
			{
				return -1;
			}
			// Tags are read as unsigned 16-bit, so a tag outside 0 to 65535 throws an
			// OverflowException.
			return Convert.ToUInt16(node.Tag);
		}

		/// <summary>
		/// Coupling is settled before the event so listeners see the final state. Example: with
		/// KeepCouplingSettings set and the base program selected, moving to another program clears
		/// the flag and coupling; without the flag, coupling is checked exactly when the base
		/// program is selected.
		/// </summary>
		private void NotifySelectedProgramIDChanged()
		{
			if (this._keepCouplingSettings)
			{
				if (!IsBaseProgram(SelectedProgramID))
				{
					this._keepCouplingSettings = false;
					CouplingChecked = false;
				}
			}
			else
			{
				CouplingChecked = IsBaseProgram(SelectedProgramID);
			}
			this.treeListPrograms.Update();
			// The literal 64 is the same value as AutoPilotProgramID.
			this._manualSelectedAuto = this._showAllPrograms && SelectedProgramID == 64;
			if (SelectedProgramIDChanged != null)
			{
				SelectedProgramIDChanged(this, System.EventArgs.Empty);
			}
		}

		private void UpdateTreeLineStyle()
		{
			this.treeListPrograms.OptionsView.AutoWidth = true;
			// Root lines appear only when there are two or more groups and both ShowCoupling and
			// ShowRoot are set.
			bool isChainLinkVisible = this.treeListPrograms.Nodes.Count > 1 && ShowCoupling && ShowRoot;
			this.treeListPrograms.OptionsView.ShowRoot = isChainLinkVisible;
			// Tree lines are hidden when coupled, or when a single group exists and auto pilot
			// programs are coupled.
			this.treeListPrograms.TreeLineStyle = (ShowRoot && (CouplingChecked || (this.treeListPrograms.Nodes.Count == 1 && _autoPilotProgramsCoupled)))  ? LineStyle.None : LineStyle.Percent50;
		}

		private void UpdateCoupling()
		{
			if (_showCoupling)
			{
				// In smart mode the box is shown but cannot be changed; it is visible only when
				// more than one node is visible.
				checkBoxCoupling.Enabled = !SmartMode;
				checkBoxCoupling.Visible = this.treeListPrograms.VisibleNodesCount > 1 && this.ShowCouplingCheckbox;
			}
			else
			{
				// Unchecks only the box, not the patient's coupling flag.
				this.checkBoxCoupling.Checked = false;
				this.checkBoxCoupling.Visible = false;
			}
			UpdatePictureChain();
		}

		private void UpdatePictureChain()
		{
			if (this.treeListPrograms.VisibleNodesCount > 1)
			{
				// The main chain appears for full coupling with roots shown, for auto pilot
				// coupling with roots hidden, or for auto pilot coupling in a single-group tree;
				// the count test keeps the last case apart from pictureChainAutoPilot.
				pictureChain.Visible = _showCoupling 
					&& ((ShowRoot && CouplingChecked) 
					|| (_autoPilotProgramsCoupled && IsAutoPilotProgramSelected() && !ShowRoot) 
					|| (treeListPrograms.Nodes.Count == 1 && _autoPilotProgramsCoupled && IsAutoPilotProgramSelected() && !CouplingChecked && ShowRoot));
				pictureChainAutoPilot.Visible = treeListPrograms.Nodes.Count > 1 && _autoPilotProgramsCoupled 
					&& IsAutoPilotProgramSelected() && !CouplingChecked 
					&& ShowRoot;

			} 
			else
			{
				pictureChain.Visible = false;
				pictureChainAutoPilot.Visible = false;
			}
			// Repaints the tree because CustomDrawNodeCell draws connector lines based on which
			// chain picture is visible.
			this.treeListPrograms.Refresh();
		}

		private void UpdateLayout()
		{
			if (_showVariantButton)
			{
				// Moves the panel content below the caption button when that button is shown.
				this.captionPanel.DockPadding.Top = this.captionPanel.ButtonRectangle.Bottom;
			}
		}

		private void UpdateCaption()
		{
			this.captionPanel.ButtonImage = GuiTools.GetImage("ImagesMisc." + (_showAllPrograms ? "var_minus.png" : "var_plus.png"));
		}

		/// <summary>
		/// Returns the auto pilot header if auto pilot programs exist, otherwise the manual header;
		/// either may be null when its group is empty.
		/// </summary>
		private TreeListNode GetCouplingBaseNode()
		{
			IProgramManagerNode programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
			TreeListNode couplingBaseNode = null; 
			if (hasAutoPilot())
			{
				couplingBaseNode = this._nodeAuto;
			}
			else
			{
				couplingBaseNode = this._nodeManual;
			}
			return couplingBaseNode;
		}

		private string GetString(string resource)
		{
			return GuiStrings.GetString("ProgramSelector.ToolTip." + resource);
		}

		private int GetAutoSelectImageIndex(GetStateImageEventArgs e)
		{
			// Only in smart mode with a marked ID does the matching row get state image 4; every
			// other case returns -1 for no image.
			if (!SmartMode || _autoSelectProgramID == -1)
			{
				return -1;
			}
			if (_autoSelectProgramID == GetProgramID(e.Node))
			{
				return 4;
			}
			return -1;
		}

		private void checkBoxCoupling_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Turns off tree-based selection reading for the press, so SelectedProgramID returns
			// the base program until mouse up.
			_setAutoSelectProgramIDEnabled = false;
			CouplingChecked = !CouplingChecked;
			if (CouplingChecked)
			{
				// When coupling is switched on, selects the base program if the base group is
				// expanded, otherwise the auto pilot header ID.
				int id = GetCouplingBaseNode().Expanded ? FittingUtils.CurrentFitting.BaseProgramId : AutoPilotProgramID;
				SelectedProgramID = id;
			}
		}

		private void checkBoxCoupling_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Sets the box back to the patient's coupling flag after the press.
			checkBoxCoupling.Checked = CouplingChecked;	
			if (!GetCouplingBaseNode().Expanded)
			{
				// With the base group collapsed the box stays disabled after the click.
				checkBoxCoupling.Enabled = false;
			}
			_setAutoSelectProgramIDEnabled = true;
		}

		private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			NotifySelectedProgramIDChanged();
		}

		private void treeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
		{
			// A cleared _canFocus refuses one focus attempt and then resets itself.
			if (!_canFocus)
			{
				e.CanFocus = false;
				_canFocus = true;
			}
			else if (SmartModeEnabled && e.Node == this._nodeAuto)
			{
				e.CanFocus = true;
			}
			else
			{
				// Group headers (level 0) cannot be focused, except the auto pilot header when
				// smart mode is enabled.
				e.CanFocus = e.Node.Level > 0;
			}
		}

		private void treeList_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
		{
			// Groups can never be collapsed by the user.
			e.CanCollapse = false;
		}

		private void treeList_BeforeExpand(object sender, BeforeExpandEventArgs e)
		{
			// The auto pilot header can only expand while all programs are shown.
			if (this._nodeAuto == e.Node && !_showAllPrograms)
			{
				e.CanExpand = false;
			}
		}

		private void treeListAuto_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.ToolTip toolTip = this.toolTipControl;
			string data = "";
			// The tooltip text depends on the cell under the pointer: a remote icon, a sniffer
			// icon, a program name with a tag, or the auto pilot header in smart mode; anywhere
			// else it is empty.
			TreeListHitInfo hitInfo = this.treeListPrograms.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
			if (hitInfo.Node != null)
			{
				if (hitInfo.Column == treeListColumnRemote && hitInfo.Node.GetValue(treeListColumnRemote) != null)
				{
					data = GetString("ProgramSelectedManually");
				}
				else if (hitInfo.Column == treeListColumnSniffer && hitInfo.Node.GetValue(treeListColumnSniffer) != null)
				{
					data = GetString("EasyProgram");
				}
				else if (hitInfo.Column == treeListColumnProgramType && hitInfo.Node.GetValue(treeListColumnProgramType) != null && hitInfo.Node.Tag != null)
				{
					IProgramNode node = FittingUtils.CurrentFitting.GetProgramNode(Convert.ToUInt16(hitInfo.Node.Tag));
					if (node != null)
					{
						data = GuiStrings.GetProgramItemString(node.ProgramItem, DictionaryOwner.Client);
					}
				}
				else if (this.SmartModeEnabled && hitInfo.Node == this._nodeAuto)
				{
					data = SmartMode ? GetString("AutoProgramSelectionEnabled") : GetString("ClickToEnableAutoProgramSelection");
				}
			}
			// The tooltip is only reset when its text changes.
			if (toolTip.GetToolTip(this.treeListPrograms) != data)
			{
				toolTip.SetToolTip(this.treeListPrograms, data);
			}
		}

		private void checkBoxCoupling_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.ToolTip toolTip1 = this.toolTipControl;
			string data = "";
			// In smart mode the text states the coupling state; otherwise it names the action a
			// click would take.
			if (SmartMode)
			{
				data = GetString(CouplingChecked ? "ProgramsCoupled" : "ProgramsDeCoupled");
			}
			else
			{
				data = GetString(CouplingChecked ? "ClickToDeCouple" : "ClickToCouple");
			}
			if (toolTip1.GetToolTip(this.checkBoxCoupling) != data)
			{
				toolTip1.SetToolTip(this.checkBoxCoupling, data);
			}
		}

		private void treeList_GetCustomCellFontStyle(object sender, GetCustomCellFontStyleEventArgs e)
		{
			// Group headers are drawn underlined.
			if (e.Node.Level == 0)
			{
				e.FontStyle |= FontStyle.Underline;
			}
		}

		private void treeListAuto_GetStateImage(object sender, GetStateImageEventArgs e)
		{
			int index = -1;
			// State images only appear on program rows, and only while all programs are shown.
			if (e.Node.Level > 0 && this._showAllPrograms)
			{
				index = this.GetAutoSelectImageIndex(e);
			}
			e.NodeImageIndex = index;
		}

		private void captionPanel_ButtonClick(object sender, System.EventArgs e)
		{
			// The setter rebuilds the tree before ButtonChanged is raised.
			ShowAllPrograms = !ShowAllPrograms;
			if (ButtonChanged != null)
			{
				ButtonChanged(this, System.EventArgs.Empty);
			}
		}

		private void ProgramSelector_Resize(object sender, System.EventArgs e)
		{
			UpdateLayout();
		}

		private void treeListPrograms_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			PictureBox chain = null;
			if (this.ShowRoot)
				chain = pictureChainAutoPilot;
			else
				chain = pictureChain;
			// Draws connectors only for rows under the auto pilot header while auto pilot programs
			// are coupled and the relevant chain picture is visible.
			if (this._autoPilotProgramsCoupled && e.Node.Level > 0 && chain.Visible && e.Node.ParentNode == this._nodeAuto)
			{
				// Example: a cell at Y 40 with height 20 gets a vertical line from 40 to 60, or 40
				// to 50 for the last row, plus a 10-pixel stub at Y 50 from the chain's centre.
				int y = e.Bounds.Location.Y + e.Bounds.Height;
				if (e.Node == this._nodeAuto.LastNode)
				{
					y = e.Bounds.Location.Y + e.Bounds.Height / 2;
				}
				Pen pen = new Pen(Color.Black, 1);
				try
				{
					int x = chain.Left + chain.Width / 2;
					e.Graphics.DrawLine(pen, x, e.Bounds.Location.Y, x, y);
					int z = e.Bounds.Location.Y + e.Bounds.Height / 2;
					e.Graphics.DrawLine(pen, x, z, x + 10, z);
				}
				finally
				{
					((System.IDisposable)(pen)).Dispose();
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		///     Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramSelector));
			this.treeListPrograms = new ZalleRo.AppPlatform.Gui.TreeList();
			this.treeListColumnProgramType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnRemote = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListColumnSniffer = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
			this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
			this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.pictureChainAutoPilot = new System.Windows.Forms.PictureBox();
			this.pictureChain = new System.Windows.Forms.PictureBox();
			this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
			this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
			this.checkBoxCoupling = new ZalleRo.AppPlatform.Gui.CheckBox();
			this.imageSet = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
			this.imageSetWide = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
			this.stateImageList = new System.Windows.Forms.ImageList(this.components);
			this.toolTipControl = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.treeListPrograms)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel)).BeginInit();
			this.captionPanel.SuspendLayout();
			this.tableControl1.SuspendLayout();
			this.rowControl1.SuspendLayout();
			this.columnControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureChainAutoPilot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureChain)).BeginInit();
			this.rowControl2.SuspendLayout();
			this.columnControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeListPrograms
			// 
			this.treeListPrograms.Appearance.Empty.Options.UseBackColor = true;
			this.treeListPrograms.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.treeListPrograms.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
				this.treeListColumnProgramType,
				this.treeListColumnRemote,
				this.treeListColumnSniffer});
			resources.ApplyResources(this.treeListPrograms, "treeListPrograms");
			this.treeListPrograms.HoverNode = null;
			this.treeListPrograms.IndicatorWidth = 4;
			this.treeListPrograms.Name = "treeListPrograms";
			this.treeListPrograms.OptionsBehavior.Editable = false;
			this.treeListPrograms.OptionsBehavior.ShowToolTips = false;
			this.treeListPrograms.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListPrograms.OptionsView.ShowButtons = false;
			this.treeListPrograms.OptionsView.ShowColumns = false;
			this.treeListPrograms.OptionsView.ShowFocusedFrame = false;
			this.treeListPrograms.OptionsView.ShowHorzLines = false;
			this.treeListPrograms.OptionsView.ShowIndicator = false;
			this.treeListPrograms.OptionsView.ShowVertLines = false;
			// 
			// treeListColumnProgramType
			// 
			resources.ApplyResources(this.treeListColumnProgramType, "treeListColumnProgramType");
			this.treeListColumnProgramType.FieldName = "ProgramType";
			this.treeListColumnProgramType.Name = "treeListColumnProgramType";
			// 
			// treeListColumnRemote
			// 
			resources.ApplyResources(this.treeListColumnRemote, "treeListColumnRemote");
			this.treeListColumnRemote.FieldName = "Remote";
			this.treeListColumnRemote.Name = "treeListColumnRemote";
			// 
			// treeListColumnSniffer
			// 
			resources.ApplyResources(this.treeListColumnSniffer, "treeListColumnSniffer");
			this.treeListColumnSniffer.FieldName = "Sniffer";
			this.treeListColumnSniffer.Name = "treeListColumnSniffer";
			// 
			// captionPanel
			// 
			this.captionPanel.ButtonImage = null;
			this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel.Controls.Add(this.tableControl1);
			resources.ApplyResources(this.captionPanel, "captionPanel");
			this.captionPanel.EnableNumbering = true;
			this.captionPanel.Name = "captionPanel";
			this.captionPanel.TextHeight = 20;
			this.captionPanel.ButtonClick += new System.EventHandler(this.captionPanel_ButtonClick);
			// 
			// tableControl1
			// 
			this.tableControl1.Controls.Add(this.rowControl1);
			this.tableControl1.Controls.Add(this.rowControl2);
			resources.ApplyResources(this.tableControl1, "tableControl1");
			this.tableControl1.Name = "tableControl1";
			this.tableControl1.Rows.Add(this.rowControl1);
			this.tableControl1.Rows.Add(this.rowControl2);
			// 
			// rowControl1
			// 
			resources.ApplyResources(this.rowControl1, "rowControl1");
			this.rowControl1.Columns.Add(this.columnControl1);
			this.rowControl1.Controls.Add(this.columnControl1);
			this.rowControl1.Name = "rowControl1";
			// 
			// columnControl1
			// 
			this.columnControl1.Controls.Add(this.pictureChainAutoPilot);
			this.columnControl1.Controls.Add(this.pictureChain);
			this.columnControl1.Controls.Add(this.treeListPrograms);
			resources.ApplyResources(this.columnControl1, "columnControl1");
			this.columnControl1.Name = "columnControl1";
			// 
			// pictureChainAutoPilot
			// 
			resources.ApplyResources(this.pictureChainAutoPilot, "pictureChainAutoPilot");
			this.pictureChainAutoPilot.Name = "pictureChainAutoPilot";
			this.pictureChainAutoPilot.TabStop = false;
			// 
			// pictureChain
			// 
			resources.ApplyResources(this.pictureChain, "pictureChain");
			this.pictureChain.Name = "pictureChain";
			this.pictureChain.TabStop = false;
			// 
			// rowControl2
			// 
			resources.ApplyResources(this.rowControl2, "rowControl2");
			this.rowControl2.Columns.Add(this.columnControl2);
			this.rowControl2.Controls.Add(this.columnControl2);
			this.rowControl2.HeightPixel = 24;
			this.rowControl2.HeightTypeInt = 2;
			this.rowControl2.Name = "rowControl2";
			// 
			// columnControl2
			// 
			resources.ApplyResources(this.columnControl2, "columnControl2");
			this.columnControl2.Controls.Add(this.checkBoxCoupling);
			this.columnControl2.Name = "columnControl2";
			// 
			// checkBoxCoupling
			// 
			resources.ApplyResources(this.checkBoxCoupling, "checkBoxCoupling");
			this.checkBoxCoupling.Name = "checkBoxCoupling";
			this.checkBoxCoupling.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkBoxCoupling_MouseDown);
			this.checkBoxCoupling.MouseMove += new System.Windows.Forms.MouseEventHandler(this.checkBoxCoupling_MouseMove);
			this.checkBoxCoupling.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBoxCoupling_MouseUp);
			// 
			// imageSet
			// 
			this.imageSet.Images.AddRange(new System.Drawing.Image[] {
				((System.Drawing.Image)(resources.GetObject("imageSet.Images"))),
				((System.Drawing.Image)(resources.GetObject("imageSet.Images1"))),
				((System.Drawing.Image)(resources.GetObject("imageSet.Images2"))),
				((System.Drawing.Image)(resources.GetObject("imageSet.Images3"))),
				((System.Drawing.Image)(resources.GetObject("imageSet.Images4"))),
				((System.Drawing.Image)(resources.GetObject("imageSet.Images5"))),
				((System.Drawing.Image)(resources.GetObject("imageSet.Images6")))});
			this.imageSet.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// imageSetWide
			// 
			this.imageSetWide.Images.AddRange(new System.Drawing.Image[] {
				((System.Drawing.Image)(resources.GetObject("imageSetWide.Images"))),
				((System.Drawing.Image)(resources.GetObject("imageSetWide.Images1")))});
			this.imageSetWide.ImageSize = new System.Drawing.Size(20, 16);
			// 
			// stateImageList
			// 
			this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImageList.ImageStream")));
			this.stateImageList.TransparentColor = System.Drawing.Color.Magenta;
			this.stateImageList.Images.SetKeyName(0, "");
			this.stateImageList.Images.SetKeyName(1, "");
			this.stateImageList.Images.SetKeyName(2, "");
			this.stateImageList.Images.SetKeyName(3, "");
			this.stateImageList.Images.SetKeyName(4, "");
			this.stateImageList.Images.SetKeyName(5, "");
			// 
			// ProgramSelector
			// 
			this.Controls.Add(this.captionPanel);
			this.Name = "ProgramSelector";
			resources.ApplyResources(this, "$this");
			this.Resize += new System.EventHandler(this.ProgramSelector_Resize);
			((System.ComponentModel.ISupportInitialize)(this.treeListPrograms)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
			this.captionPanel.ResumeLayout(false);
			this.tableControl1.ResumeLayout(false);
			this.rowControl1.ResumeLayout(false);
			this.columnControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureChainAutoPilot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureChain)).EndInit();
			this.rowControl2.ResumeLayout(false);
			this.columnControl2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Inherited.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(System.EventArgs e)
		{
			// Reading Handle creates the window handle if needed, so BeginInvoke can post the base
			// resize; Resize handlers such as UpdateLayout then run after the current message.
			IntPtr ptr = this.Handle;
			this.BeginInvoke(new OnResizeDelegate(args => base.OnResize(args)), new object[]{e});
		}

		private delegate void OnResizeDelegate(System.EventArgs e);

		/// <summary>
		/// Initializes program selectors with programs.
		/// </summary>
		public void InitPrograms()
		{
			// The old headers are dropped first so nothing can find nodes that ClearNodes is about
			// to remove.
			this._nodeAddAuto = null;
			this._nodeManual  = null;
			this._nodeAuto    = null;
			IProgramManagerNode programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;
			// Focus and expand handlers are detached during the rebuild so clearing and appending
			// nodes raise no selection notifications; they are reattached at the end.
			this.treeListPrograms.BeforeExpand -= new BeforeExpandEventHandler(this.treeList_BeforeExpand);
			this.treeListPrograms.BeforeCollapse -= new BeforeCollapseEventHandler(this.treeList_BeforeCollapse);
			this.treeListPrograms.BeforeFocusNode -= new BeforeFocusNodeEventHandler(this.treeList_BeforeFocusNode);
			this.treeListPrograms.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
			this.treeListPrograms.ClearNodes();
			if(hasAutoPilot())
				addAutoProgs(programMgr);
			// Keyed by program type. Hashtable.Add throws on a repeated key, which the ContainsKey
			// test guards against for the standard program only.
			Hashtable addAutoPrograms = new Hashtable(2);
			//sniffer programs
			IProgramItem progSniffer;
			if (programMgr.IsSnifferEnabled(ProgramSelectorID.SnifferProgram1))
			{
				progSniffer = programMgr.GetProgramItem(ProgramSelectorID.SnifferProgram1);
				addAutoPrograms.Add(progSniffer.Type, progSniffer);
			}
			IProgramItem progSniffer2;
			if (programMgr.IsSnifferEnabled(ProgramSelectorID.SnifferProgram2))
			{
				progSniffer2 = programMgr.GetProgramItem(ProgramSelectorID.SnifferProgram2);
				addAutoPrograms.Add(progSniffer2.Type, progSniffer2);
			}
			//Remote Control
			RemoteControlType remoteType = programMgr.GetRemoteControls();
			bool remoteSnifferAllowed = ((remoteType & RemoteControlType.RemoteControl) == RemoteControlType.RemoteControl);
			bool remoteHearcarrierAllowed = ((remoteType & RemoteControlType.RemoteControlHearCarrierControl) == RemoteControlType.RemoteControlHearCarrierControl);
			// The general sniffer entry needs either remote control flag; the standard program
			// below needs the plain remote control flag.
			if (remoteSnifferAllowed || remoteHearcarrierAllowed)
			{
				if (programMgr.IsSnifferEnabled(ProgramSelectorID.Sniffer))
				{
					IProgramItem progSniffer3;
					progSniffer3 = programMgr.GetProgramItem(ProgramSelectorID.Sniffer);
					addAutoPrograms.Add(progSniffer3.Type, progSniffer3);
				}
			}
			//Standard Hearing Aid Program
			if (remoteSnifferAllowed)
			{
				if (programMgr.IsSnifferEnabled(ProgramSelectorID.StandardProgram))
				{
					IProgramItem progStandard = programMgr.GetProgramItem(ProgramSelectorID.StandardProgram);
					if (!addAutoPrograms.ContainsKey(progStandard.Type))
					{
						addAutoPrograms.Add(progStandard.Type, progStandard);
					}
				}
			}
			// Group order depends on auto pilot: with it, the additional auto group comes before
			// the manual group; without it, manual comes first. The captions in both builders
			// switch to match.
			if (hasAutoPilot())
			{
				AddAdditionalAutoProg(programMgr, addAutoPrograms);
				AddAdditionalManualProg(programMgr, addAutoPrograms);
			}
			else
			{
				AddAdditionalManualProg(programMgr, addAutoPrograms);
				AddAdditionalAutoProg(programMgr, addAutoPrograms);				
			}
				
			this.treeListPrograms.Selection.Clear();
			// Shows the box purely from ShowCouplingCheckbox here; UpdateCoupling then narrows it
			// by node count.
			this.checkBoxCoupling.Visible = ShowCouplingCheckbox;
			checkBoxCoupling.Checked = CouplingChecked;
			this.treeListPrograms.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
			this.treeListPrograms.BeforeFocusNode += new BeforeFocusNodeEventHandler(this.treeList_BeforeFocusNode);
			this.treeListPrograms.BeforeCollapse += new BeforeCollapseEventHandler(this.treeList_BeforeCollapse);
			this.treeListPrograms.BeforeExpand += new BeforeExpandEventHandler(this.treeList_BeforeExpand);
			UpdateCaption();
			UpdateCoupling();
			UpdateTreeLineStyle();
		}

		/// <summary>
		/// Initializes show all programs.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="defaultValue">The default value.</param>
		public void InitShowAllPrograms(string key, bool defaultValue)
		{
			// Only reads the saved value; the tree is not rebuilt until InitPrograms runs.
			_showAllProgramsKey = key;
			_showAllPrograms = GuiConfig.GetBoolValue(key, defaultValue);
		}

		/// <summary>
		/// Gets/sets whether automatic programs are shown.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowAllPrograms
		{
			get
			{
				return _showAllPrograms;
			}
			set
			{
				if (_showAllPrograms != value)
				{
					_showAllPrograms = value;
					if (_showAllProgramsKey != "")
					{
						GuiConfig.SetValue(_showAllProgramsKey, value);
					}
					// SmartMode is captured before InitPrograms because the rebuild clears the
					// selection it depends on.
					bool smartMode = SmartMode;
					InitPrograms();
					if (smartMode)
					{
						SelectedProgramID = AutoPilotProgramID;
					}
					else if (this._showAllPrograms)
					{
						SelectedProgramID = FittingTools.SelectedProgramID;
					}
					else
					{
						// With programs hidden and the current program in the auto pilot group,
						// the setter selects the header and the notification is raised explicitly;
						// otherwise the program is selected directly.
						TreeListNode node = FindNodeByTag(this._nodeAuto, FittingTools.SelectedProgramID);
						if (node != null)
						{
							SelectedProgramID = AutoPilotProgramID;
							NotifySelectedProgramIDChanged();
						}
						else
						{
							SelectedProgramID = FittingTools.SelectedProgramID;
						}
					}
					UpdateCoupling();
					UpdateTreeLineStyle();
				}
			}
		}

		/// <summary>
		/// Gets/sets whether coupling is checked.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CouplingChecked
		{
			get
			{
				// The value lives on the current patient, so it follows the patient rather than
				// this control.
				return FittingUtils.CurrentPatient.FineTuningProgramCouplingChecked;
			}
			set
			{
				if (FittingUtils.CurrentPatient.FineTuningProgramCouplingChecked != value)
				{
					this.checkBoxCoupling.Checked = value;
					// Toggling is the same as assigning value here, since the two differed.
					FittingUtils.CurrentPatient.FineTuningProgramCouplingChecked = !FittingUtils.CurrentPatient.FineTuningProgramCouplingChecked;
					if (CouplingChanged != null)
					{
						CouplingChanged(this, System.EventArgs.Empty);
					}
				}
				// The UI is refreshed even when the value did not change.
				UpdateCoupling();
				UpdateTreeLineStyle();
			}
		}

		/// <summary>
		/// Indicates whether coupling related user interface is visible.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowCoupling
		{
			get
			{
				return this._showCoupling;
			}
			set
			{
				if (_showCoupling != value)
				{
					_showCoupling = value;
					UpdateCoupling();
					UpdateTreeLineStyle();
				}
			}
		}

		/// <summary>
		/// Indicates whether coupling related user interface is visible.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowRoot
		{
			get
			{
				return this._showRoot;
			}
			set
			{
				if (_showRoot != value)
				{
					_showRoot = value;
					UpdateCoupling();
					UpdateTreeLineStyle();
				}
			}
		}

		/// <summary>
		/// Indicates whether coupling selector is visible.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowCouplingCheckbox
		{
			get
			{
				return this._showCouplingCheckbox;
			}
			set
			{
				if (_showCouplingCheckbox != value)
				{
					_showCouplingCheckbox = value;
					// Sets visibility directly, without UpdateCoupling's node-count check.
					checkBoxCoupling.Visible = value;
				}
			}
		}

		/// <summary>
		/// Indicates whether coupling for unilateral auto pilot program is active.
		/// </summary>
		[DefaultValue(false),Browsable(false)]
		public bool AutoPilotProgramsCoupled
		{
			get
			{
				return this._autoPilotProgramsCoupled;
			}
			set
			{
				if (_autoPilotProgramsCoupled != value)
				{
					_autoPilotProgramsCoupled = value;
					UpdateCoupling();
					UpdateTreeLineStyle();
				}
			}
		}

		/// <summary>
		/// Gets/sets whether variant button is displayed.
		/// </summary>
		[Category("Appearance"), DefaultValue(false)]
		public bool ShowVariantButton
		{
			get
			{
				return this._showVariantButton;
			}
			set
			{
				if (_showVariantButton != value)
				{
					_showVariantButton = value;
					this.captionPanel.ButtonVisible = value;
					// Layout and caption are only refreshed when the button is turned on.
					if (value)
					{
						UpdateLayout();
						UpdateCaption();
					}
				}
			}
		}
		

		/// <summary>
		/// Gets/sets whether smart program selection is enabled.
		/// </summary>
		[Category("Behavior"), DefaultValue(false)]
		public bool SmartModeEnabled
		{

			get
			{
				return _smartModeEnabled;
			}
			set
			{
				// Does not rebuild the tree; the header's tag and focus rule follow on the next
				// InitPrograms.
				_smartModeEnabled = value;
			}
		}

		/// <summary>
		/// Gets/sets whether smart program selection is active.
		/// </summary>
		[Category("Behavior"), DefaultValue(false), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SmartMode
		{
			get
			{
				// Example: enabled, header selected (64) and programs hidden gives true; with all
				// programs shown it is true only if 64 was selected while they were shown.
				bool smartMode = SmartModeEnabled && SelectedProgramID == AutoPilotProgramID && 
					(!_showAllPrograms || _manualSelectedAuto);
				return smartMode;
			}
			set
			{
				// The assigned value is ignored; any assignment selects the auto pilot ID.
				if (!SmartModeEnabled)
				{
					throw new System.ArgumentException("Smart program selection not enabled.");
				}
				this.SelectedProgramID = AutoPilotProgramID;
			}
		}

		/// <summary>
		/// Gets/sets the program ID of the selected program.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedProgramID
		{
			get
			{
				if(this._setAutoSelectProgramIDEnabled)
				{
					object tag = null;
					if(this.treeListPrograms.SelectedNode != null)
						tag = this.treeListPrograms.SelectedNode.Tag;
					if (tag == null)
					{
						// No selection or an untagged node, such as a header outside smart mode,
						// gives -1.
						return -1;
					}
					return Convert.ToUInt16(tag);
				}
				return FittingUtils.CurrentFitting.BaseProgramId;
			}
			set
			{
				this.treeListPrograms.Selection.Clear();
				// Groups are searched in order auto, additional auto, manual, and the first match
				// wins; with no match the selection becomes null.
				TreeListNode node = FindNodeByTag(this._nodeAuto, value);
				if (node == null)
				{                    
					node = FindNodeByTag(this._nodeAddAuto, value);
					if (node == null)
					{
						node = FindNodeByTag(this._nodeManual, value);
					}
					this.treeListPrograms.SelectedNode = node;
				}
				else if(_showAllPrograms)
				{
					this.treeListPrograms.SelectedNode = node;
				}
				else
				{
					// A program inside the hidden auto pilot group is shown as a selected header
					// instead.
					this.treeListPrograms.SelectedNode = this._nodeAuto;
				}
			}
		}


		/// <summary>
		/// Get/sets whether the the coupling settings should be canceled when the selected program is changed.
		/// </summary>
		public bool KeepCouplingSettings
		{
			get
			{
				return this._keepCouplingSettings;
			}
			set
			{
				this._keepCouplingSettings = value;
			}
		}

		/// <summary>
		/// Sets the program ID for auto select.
		/// </summary>
		/// <param name="id">The program ID.</param>
		/// <param name="coupled">The program coupling.</param>
		public void SetAutoSelectProgramID(int id, bool coupled)
		{
			// Acts only when the ID or coupling differs and no coupling-box press is in progress;
			// Invalidate redraws the state image.
			if (id != this._autoSelectProgramID || coupled != CouplingChecked)
			{
				if (this._setAutoSelectProgramIDEnabled)
				{
					this._autoSelectProgramID = id;
					CouplingChecked = coupled;
					treeListPrograms.Invalidate();
				}
			}
		}
	}
}
