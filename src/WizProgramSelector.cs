/*
 * A user control that lists the current patient's programs in a tree with up to two top-level
 * groups and reports which program is selected. InitPrograms rebuilds the tree from the program
 * manager: AutoPilot items go under _nodeAuto, and additional items go under _nodeManual. Each
 * child row's Tag holds its program id. The SelectedProgramID setter searches only those two
 * groups, so it works only after InitPrograms has run. Focus changes set CouplingChecked from the
 * selected node's level, which restyles the tree lines, and then raise SelectedProgramIDChanged.
 * Most other IProgramSelector members are fixed no-ops.
 */
namespace ZalleRo.FittingApp.Fentanix {
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Resources;

    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppFramework.BusinessTypes;
    
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList;

    public class WizProgramSelector: System.Windows.Forms.UserControl, IProgramSelector {
        #region Wizard specific structures / functions / variables
			
        /// <summary>
        /// Roots of the two groups, or null when a group was not created. InitPrograms rebuilds
        /// them and FindNodeByTag searches them. The AutoPilot root never gets a Tag, so it reads
        /// as program id -1.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode _nodeAuto, _nodeManual;

        /// <summary>
        /// Initi the programs.
        /// </summary>
        public void InitPrograms() {
            // Cleared before ClearNodes so that neither a parent for new rows nor the selection
            // search can reach a node from the previous build.
            _nodeAuto = _nodeManual =null;
            IProgramManagerNode programMgr = FittingUtils.CurrentPatient.ProgramManagerNode;

            // Detached during the rebuild because NotifySelectedProgramIDChanged reads
            // SelectedNode.Level without a null check, and focus may move while nodes are cleared
            // and appended.
            treeListPrograms.BeforeFocusNode -= new BeforeFocusNodeEventHandler(treeList_BeforeFocusNode);
            treeListPrograms.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(treeList_FocusedNodeChanged);
            treeListPrograms.ClearNodes();

            bool hasAutoPilot = this.hasAutoPilot();
            if (hasAutoPilot) {
                // add the AutoPilot programs at first
                addAutoProgs(programMgr);
            }  
			
            // This table is keyed by program Type. If both enabled sniffer items have the same
            // Type, the second entry replaces the first.
            Hashtable addProgs = new Hashtable(2);
            // addProgs is both the list of extra items for addAdditionalAutoProgs and, through its
            // Type keys, the set of types that addAdditionalManuelProgs leaves out.
            if (programMgr.IsSnifferEnabled(ProgramSelectorID.Sniffer1)) {
                IProgramItem addSnifferProgItem1 = programMgr.GetProgramItem(ProgramSelectorID.Sniffer1);
                addProgs.Add(addSnifferProgItem1.Type, addSnifferProgItem1);
            }
                if (programMgr.IsSnifferEnabled(ProgramSelectorID.Sniffer2)) {
                IProgramItem addSnifferProgItem2 = programMgr.GetProgramItem(ProgramSelectorID.Sniffer2);
                addProgs[addSnifferProgItem2.Type] = addSnifferProgItem2;
                }
            // addAdditionalAutoProgs parents its nodes under _nodeManual as it is at call time, else
            // under _nodeAuto. In this branch _nodeManual is still null from the reset above, so
            // they join the AutoPilot group. In the other branch it is the group just created by
            // addAdditionalManuelProgs, or null if none was created.
            if (hasAutoPilot) {
                // add AutoPilot additiional programs include Sniffers
                addAdditionalAutoProgs(programMgr, addProgs);

                // add the additional programs
                addAdditionalManuelProgs(programMgr, addProgs);
            } else {

                // add the additional programs
                addAdditionalManuelProgs(programMgr, addProgs);

                // add AutoPilot additiional programs include Sniffers
                addAdditionalAutoProgs(programMgr, addProgs);
            }
            // The rebuilt tree starts with nothing selected. The handlers are attached again only
            // afterwards, so only later user focus changes notify listeners.
            treeListPrograms.Selection.Clear();
            treeListPrograms.FocusedNodeChanged += new FocusedNodeChangedEventHandler(treeList_FocusedNodeChanged);
            treeListPrograms.BeforeFocusNode += new BeforeFocusNodeEventHandler(treeList_BeforeFocusNode);
        }

        /// <summary>
        /// The -1 parent appends the group header at root level. Every AutoPilot item from the
        /// program manager becomes a child row, and the group is expanded.
        /// </summary>
        private void addAutoProgs(IProgramManagerNode programMgr) {
            _nodeAuto = treeListPrograms.AppendNode(new object[] { GuiOption.StringAutoPilotPrograms}, -1);
            foreach (IProgramItem item in programMgr.GetAutoPilotProgramItems()) {
                InitProgram(treeListPrograms, _nodeAuto, programMgr, item);
            }
            _nodeAuto.Expanded = true;
        }

        /// <summary>
        /// Adds the enabled sniffer selectors' items, except those whose Type is Snifer. They go
        /// under the additional group if one exists when this is called, otherwise under the
        /// AutoPilot group.
        /// </summary>
        private void addAdditionalAutoProgs(IProgramManagerNode programMgr, Hashtable addAutoPrograms) {
            if (addAutoPrograms.Count > 0) {
                foreach (IProgramItem item in addAutoPrograms.Values) {
                    if (item.Type != ProgramTypeBaseType.Snifer) {
                        InitProgram(treeListPrograms, _nodeManual ?? _nodeAuto, programMgr, item);
                    }
                }
            }
        }
		
        /// <summary>
        /// Creates the additional group lazily on the first qualifying item, so no empty header
        /// appears. An item qualifies only if its Type is not a key of addAutoPrograms and is not
        /// Snifer.
        /// </summary>
        private void addAdditionalManuelProgs(IProgramManagerNode programMgr, Hashtable addAutoPrograms) {
            IProgramItem[] addPrograms = programMgr.GetAdditionalProgramItems();         
            if (addPrograms.Length > 0) {
                bool additionalProgsAdded = false;
                foreach (IProgramItem item in addPrograms) {
                    if (!addAutoPrograms.Contains(item.Type) && item.Type != ProgramTypeBaseType.Snifer) {
                        if (!additionalProgsAdded) {
                            // Without AutoPilot items this group is the only list, so it is
                            // labelled as all programs.
                            string strResID = !hasAutoPilot() ? "ProgramType.AllPrograms" : "ProgramSelector.AdditionalPrograms";
                            _nodeManual = treeListPrograms.AppendNode(new object[] { GuiStrings.GetString(strResID) }, -1);
                            additionalProgsAdded = true;
                        }
                        InitProgram(treeListPrograms, _nodeManual, programMgr, item);
                    }
                }
                if (additionalProgsAdded) {
                    // The header itself carries the base program id. Selecting it reports the base
                    // program, and FindNodeByTag can match it while CouplingChecked is true.
                    _nodeManual.Tag = FittingUtils.CurrentFitting.BaseProgramId;
                    _nodeManual.Expanded = true;
                }
            }
        }
		

        #endregion
        /// <summary>
        /// Raised when you select another program in the treeView
        /// </summary>
        public event EventHandler SelectedProgramIDChanged;
        /// <summary>
        /// Raised when the check value changes (means can't select a manual program)
        /// </summary>
        public event EventHandler CouplingChanged;
        /// <summary>
        /// Raised when the edit/view button is clicked (has to be present)
        /// </summary>
        public event EventHandler ButtonChanged;

        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnProgramType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnRemote;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSniffer;
        private ZalleRo.AppPlatform.Gui.ImageSet imageSet;
        private ZalleRo.AppPlatform.Gui.ImageSet imageSetWide;
        private System.Windows.Forms.ImageList stateImageList;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Creates a new ProgramSelector
        /// </summary>
        public WizProgramSelector() {
            // The tree's font-style handler is attached once here, not in InitPrograms, so it
            // stays attached across rebuilds.
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            treeListPrograms.GetCustomCellFontStyle += new GetCustomCellFontStyleHandler(treeList_GetCustomCellFontStyle);
        }


        private System.Windows.Forms.ToolTip toolTipControl;
        private ZalleRo.AppPlatform.Gui.TreeList treeListPrograms;

		

        #region Public

        /// <summary>
        /// Starts coupled. UpdateTreeLineStyle is not called until the value changes, so the
        /// designer's Percent50 lines stay until then.
        /// </summary>
        private bool _couplingChecked = true;
        /// <summary>
        /// Inits the "show all programs" checkbox (no function in this class)
        /// </summary>
        /// <param name="key"/>
        /// <param name="defaultValue"/>
        public void InitShowAllPrograms(string key, bool defaultValue) {
            // only for legacy classic problemsolver needed
        }

        /// <summary>
        /// Sets / gets the status of the checkbox "Show all progams" (no function in this class)
        /// </summary>
        /// <value></value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowAllPrograms {
            get {
                return true;
            }

            set {
                // only for legacy classic problemsolver needed
            }
        }

        /// <summary>
        /// Sets / gets the Check Value of the coupling checkbox
        /// </summary>
        /// <value></value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CouplingChecked {
            get {
                return _couplingChecked;
            }

            set {
                // Equal values are ignored, so repeated sets neither restyle the tree nor raise
                // CouplingChanged.
                if (_couplingChecked != value) {
                    _couplingChecked = value;
                    UpdateTreeLineStyle();
                    if (CouplingChanged != null) {
                        CouplingChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        
        /// <summary>
        /// Shows/hides the check-box for coupled programs
        /// </summary>
        /// <value></value>
        [DefaultValue(true)]
        public bool ShowCoupling { get { return false; } set { } }

        /// <summary>
        /// Shows/hides the "edit" button (no function in this class)
        /// </summary>
        /// <value></value>
        [DefaultValue(false), Category("Appearance")]
        public bool ShowVariantButton { get { return false; } set { } }
        
        /// <summary>
        /// Enables/Disables the smart mode.
        /// </summary>
        /// <value></value>
        [DefaultValue(false), Category("Behavior")]
        public bool SmartModeEnabled { get { return false; } set { } }

        /// <summary>
        /// Sets / gets the smart mode black box check-button status 
        /// </summary>
        /// <value></value>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Behavior"), DefaultValue(false)]
        public bool SmartMode { get { return false; } set { } }
        /// <summary>
        /// Like the members above, these ignore writes and always read false.
        /// </summary>
        public bool KeepCouplingSettings { get { return false; } set { } }
        public bool AutoPilotProgramsCoupled { get { return false; } set { } }

        /// <summary>
        /// Queries the current patient's program manager on every call rather than caching the
        /// answer. Returns true when there is at least one AutoPilot item.
        /// </summary>
        private bool hasAutoPilot() {
            if (FittingUtils.CurrentPatient.ProgramManagerNode.GetAutoPilotProgramItems().Length == 0) {
                // no autopilot progs
                return false;
            }
            return true;
        }


        #endregion

        #region Private

        /// <summary>
        /// Builds a three-cell row: display name, a selector cell for the Remote column and a
        /// selector cell for the Sniffer column. A single Sniffer1 id whose sniffer is enabled goes
        /// to the Sniffer cell, while a single Audiometry id goes to the Remote cell. With two ids,
        /// the first always fills Remote, and the second fills Sniffer only if IsSnifferEnabled
        /// accepts it. Any other count leaves both cells empty.
        /// </summary>
        private void InitProgram(DevExpress.XtraTreeList.TreeList treeList, TreeListNode parentNode, IProgramManagerNode programMgr, IProgramItem item) {
            ProgramSelectorID[] selIDs = programMgr.GetProgramSelectorIDs(item.ProgramId);
            object[] selectors = new object[] {null, null};
            if (selIDs.Length == 1) {
                if ((selIDs[0] == ProgramSelectorID.Sniffer2 || selIDs[0] == ProgramSelectorID.Sniffer1)
                    && programMgr.IsSnifferEnabled(selIDs[0])) {
                    selectors[1] = GetSelectorObject(selIDs[0]);
                } else {
                    selectors[0] = GetSelectorObject(selIDs[0]);
                }
            } else if (selIDs.Length == 2) {
                selectors[0] = GetSelectorObject(selIDs[0]);
                if (programMgr.IsSnifferEnabled(selIDs[1])) {
                    selectors[1] = GetSelectorObject(selIDs[1]);
                }
            }
            
            TreeListNode node = treeList.AppendNode(new object[] { GuiStrings.GetString(item), selectors[0], selectors[1]}, parentNode);
            node.Tag = item.ProgramId;
        }

        /// <summary>
        /// The indexes follow the image order loaded in InitializeComponent: imageSet has five
        /// 16x16 images and imageSetWide has two 20x16. Any other id is shown as its enum name
        /// text.
        /// </summary>
        private object GetSelectorObject(ProgramSelectorID id) {
            switch (id) {
                case ProgramSelectorID.Sniffer2:
                    return imageSet.Images[0];
                case ProgramSelectorID.Sniffer1:
                    return imageSet.Images[1];
                case ProgramSelectorID.Audiometry:
                    return imageSet.Images[2];
                case ProgramSelectorID.Maximum:
                    return imageSet.Images[3];
                case ProgramSelectorID.Minimum:
                    return imageSet.Images[4];
                case ProgramSelectorID.Autopilot:
                    return imageSetWide.Images[0];
                case ProgramSelectorID.AnalogMode:
                    return imageSetWide.Images[1];
            }
            return id.ToString();
        }

        /// <summary>
        /// Checks the group node and its direct children only, not deeper levels. The group itself
        /// matches only while CouplingChecked is true. Returns null for a null group or no match.
        /// </summary>
        private TreeListNode FindNodeByTag(TreeListNode nodeLevel_0, int tagVal) {
            if (nodeLevel_0 != null) {
                if (GetProgramID(nodeLevel_0) == tagVal && CouplingChecked) {
                    return nodeLevel_0;
                }
                foreach (TreeListNode node in nodeLevel_0.Nodes) {
                    if (GetProgramID(node) == tagVal) {
                        return node;
                    }
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// Gets/sets selected node by its programId
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedProgramID {
            get {
                object id = null;
                // Returns -1 when nothing is selected or the selected node has no Tag, such as the
                // AutoPilot header. Otherwise it unboxes the Tag as UInt16.
                if (treeListPrograms.SelectedNode != null) {
                    id = treeListPrograms.SelectedNode.Tag;
                }
                if (id == null) {
                    return -1;
                }
                return (UInt16)id;
            }

            set {
                // The AutoPilot group is searched first, so an id present in both groups selects
                // the AutoPilot row. For example, with CouplingChecked true and value equal to the
                // base program id, the additional header matches before its children. If nothing
                // matches, SelectedNode becomes null.
                treeListPrograms.Selection.Clear();
                TreeListNode node = FindNodeByTag(_nodeAuto, value);
                if (node == null) {
                    node = FindNodeByTag(_nodeManual, value);
                }
                treeListPrograms.SelectedNode = node;
                UpdateTreeLineStyle();
            }
        }

        /// <summary>
        /// set the Program directly
        /// </summary>
		/// <param name="id"></param>
        /// <param name="coupled"></param>
        public void SetAutoSelectProgramID(int id, bool coupled) {// only for legacy classic problemsolver needed.
        }


        /// <summary>
        /// Compares against the base program id of the current fitting.
        /// </summary>
        private bool IsBaseProgram(int id) {
            return id == FittingUtils.CurrentFitting.BaseProgramId;
        }

        /// <summary>
        /// -1 cannot collide with a real id, since an unboxed UInt16 lies in 0..65535.
        /// </summary>
        private int GetProgramID(TreeListNode node) {
            if (node == null || node.Tag == null) {
                return -1;
            }

            return (UInt16)node.Tag;
        }

        /// <summary>
        /// Coupled shows no tree lines, uncoupled shows 50% lines.
        /// </summary>
        private void UpdateTreeLineStyle() {
            treeListPrograms.TreeLineStyle = CouplingChecked ? LineStyle.None : LineStyle.Percent50;
        }

        private void NotifySelectedProgramIDChanged() {
            // Selecting a top-level header counts as coupled and a child row as uncoupled. Because
            // of this order, CouplingChanged can fire before SelectedProgramIDChanged. Update
            // repaints at once so the new line style shows. SelectedNode must not be null here.
            CouplingChecked = treeListPrograms.SelectedNode.Level == 0;
            treeListPrograms.Update();
            if (SelectedProgramIDChanged != null) {
                SelectedProgramIDChanged(this, EventArgs.Empty);
            }
        }

        #region Events

        private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {
            NotifySelectedProgramIDChanged();
        }

        private void treeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e) {
            // Focus is allowed only for nodes whose Level is zero or more.
            e.CanFocus = e.Node.Level >= 0;
        }

        /// <summary>
        /// Prefixes the key so it resolves within the ProgramSelector tooltip section.
        /// </summary>
        private string GetString(string resource) {
            return GuiStrings.GetString("ProgramSelector.ToolTip." + resource);
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                // The container owns imageSet, imageSetWide, stateImageList and toolTipControl,
                // since InitializeComponent creates them with it.
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Layout from InitializeComponent: captionPanel holds tableControl1. Its first row has
        /// columnControl1, which holds the tree. Its second row is 24 pixels high, with
        /// columnControl2 holding no controls.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;

        private void treeList_GetCustomCellFontStyle(object sender, GetCustomCellFontStyleEventArgs e) {
            // Level-0 rows, the group headers, are underlined so they stand apart from the program
            // rows.
            if (e.Node.Level == 0) {
                e.FontStyle |= FontStyle.Underline;
            }
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WizProgramSelector));
            this.treeListPrograms = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumnProgramType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnRemote = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnSniffer = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.captionPanel = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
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
            this.rowControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeListPrograms
            // 
            this.treeListPrograms.AccessibleDescription = resources.GetString("treeListPrograms.AccessibleDescription");
            this.treeListPrograms.AccessibleName = resources.GetString("treeListPrograms.AccessibleName");
            this.treeListPrograms.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeListPrograms.Anchor")));
            this.treeListPrograms.Appearance.Empty.Options.UseBackColor = true;
            this.treeListPrograms.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeListPrograms.BackgroundImage")));
            this.treeListPrograms.BestFitVisibleOnly = ((bool)(resources.GetObject("treeListPrograms.BestFitVisibleOnly")));
            this.treeListPrograms.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeListPrograms.ColumnPanelRowHeight = ((int)(resources.GetObject("treeListPrograms.ColumnPanelRowHeight")));
            this.treeListPrograms.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
																										this.treeListColumnProgramType,
																										this.treeListColumnRemote,
																										this.treeListColumnSniffer});
            this.treeListPrograms.CustomizationRowCount = ((int)(resources.GetObject("treeListPrograms.CustomizationRowCount")));
            this.treeListPrograms.DataMember = resources.GetString("treeListPrograms.DataMember");
            this.treeListPrograms.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeListPrograms.Dock")));
            this.treeListPrograms.DragExpandDelay = ((int)(resources.GetObject("treeListPrograms.DragExpandDelay")));
            this.treeListPrograms.Enabled = ((bool)(resources.GetObject("treeListPrograms.Enabled")));
            this.treeListPrograms.Font = ((System.Drawing.Font)(resources.GetObject("treeListPrograms.Font")));
            this.treeListPrograms.HorzScrollVisibility = ((DevExpress.XtraTreeList.ScrollVisibility)(resources.GetObject("treeListPrograms.HorzScrollVisibility")));
            this.treeListPrograms.HoverNode = null;
            this.treeListPrograms.ImageIndexFieldName = resources.GetString("treeListPrograms.ImageIndexFieldName");
            this.treeListPrograms.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeListPrograms.ImeMode")));
            this.treeListPrograms.IndicatorWidth = 4;
            this.treeListPrograms.KeyFieldName = resources.GetString("treeListPrograms.KeyFieldName");
            this.treeListPrograms.Location = ((System.Drawing.Point)(resources.GetObject("treeListPrograms.Location")));
            this.treeListPrograms.Name = "treeListPrograms";
            this.treeListPrograms.OptionsBehavior.Editable = false;
            this.treeListPrograms.OptionsBehavior.ShowToolTips = false;
            this.treeListPrograms.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListPrograms.OptionsView.ShowButtons = false;
            this.treeListPrograms.OptionsView.ShowColumns = false;
            this.treeListPrograms.OptionsView.ShowFocusedFrame = false;
            this.treeListPrograms.OptionsView.ShowHorzLines = false;
            this.treeListPrograms.OptionsView.ShowIndicator = false;
            this.treeListPrograms.OptionsView.ShowRoot = false;
            this.treeListPrograms.OptionsView.ShowVertLines = false;
            this.treeListPrograms.ParentFieldName = resources.GetString("treeListPrograms.ParentFieldName");
            this.treeListPrograms.PreviewFieldName = resources.GetString("treeListPrograms.PreviewFieldName");
            this.treeListPrograms.PreviewLineCount = ((int)(resources.GetObject("treeListPrograms.PreviewLineCount")));
            this.treeListPrograms.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeListPrograms.RightToLeft")));
            this.treeListPrograms.RootValue = resources.GetObject("treeListPrograms.RootValue");
            this.treeListPrograms.RowHeight = ((int)(resources.GetObject("treeListPrograms.RowHeight")));
            this.treeListPrograms.ShowButtonMode = ((DevExpress.XtraTreeList.ShowButtonModeEnum)(resources.GetObject("treeListPrograms.ShowButtonMode")));
            this.treeListPrograms.Size = ((System.Drawing.Size)(resources.GetObject("treeListPrograms.Size")));
            this.treeListPrograms.TabIndex = ((int)(resources.GetObject("treeListPrograms.TabIndex")));
            this.toolTipControl.SetToolTip(this.treeListPrograms, resources.GetString("treeListPrograms.ToolTip"));
            this.treeListPrograms.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            this.treeListPrograms.VertScrollVisibility = ((DevExpress.XtraTreeList.ScrollVisibility)(resources.GetObject("treeListPrograms.VertScrollVisibility")));
            this.treeListPrograms.Visible = ((bool)(resources.GetObject("treeListPrograms.Visible")));
            // 
            // treeListColumnProgramType
            // 
            this.treeListColumnProgramType.AllNodesSummary = ((bool)(resources.GetObject("treeListColumnProgramType.AllNodesSummary")));
            this.treeListColumnProgramType.Caption = resources.GetString("treeListColumnProgramType.Caption");
            this.treeListColumnProgramType.FieldName = "ProgramType";
            this.treeListColumnProgramType.Fixed = ((DevExpress.XtraTreeList.Columns.FixedStyle)(resources.GetObject("treeListColumnProgramType.Fixed")));
            this.treeListColumnProgramType.ImageAlignment = ((System.Drawing.StringAlignment)(resources.GetObject("treeListColumnProgramType.ImageAlignment")));
            this.treeListColumnProgramType.ImageIndex = ((int)(resources.GetObject("treeListColumnProgramType.ImageIndex")));
            this.treeListColumnProgramType.MinWidth = ((int)(resources.GetObject("treeListColumnProgramType.MinWidth")));
            this.treeListColumnProgramType.Name = "treeListColumnProgramType";
            this.treeListColumnProgramType.RowFooterSummary = ((DevExpress.XtraTreeList.SummaryItemType)(resources.GetObject("treeListColumnProgramType.RowFooterSummary")));
            this.treeListColumnProgramType.RowFooterSummaryStrFormat = resources.GetString("treeListColumnProgramType.RowFooterSummaryStrFormat");
            this.treeListColumnProgramType.SortOrder = ((System.Windows.Forms.SortOrder)(resources.GetObject("treeListColumnProgramType.SortOrder")));
            this.treeListColumnProgramType.SummaryFooter = ((DevExpress.XtraTreeList.SummaryItemType)(resources.GetObject("treeListColumnProgramType.SummaryFooter")));
            this.treeListColumnProgramType.SummaryFooterStrFormat = resources.GetString("treeListColumnProgramType.SummaryFooterStrFormat");
            this.treeListColumnProgramType.VisibleIndex = ((int)(resources.GetObject("treeListColumnProgramType.VisibleIndex")));
            this.treeListColumnProgramType.Width = ((int)(resources.GetObject("treeListColumnProgramType.Width")));
            // 
            // treeListColumnRemote
            // 
            this.treeListColumnRemote.AllNodesSummary = ((bool)(resources.GetObject("treeListColumnRemote.AllNodesSummary")));
            this.treeListColumnRemote.Caption = resources.GetString("treeListColumnRemote.Caption");
            this.treeListColumnRemote.FieldName = "Remote";
            this.treeListColumnRemote.Fixed = ((DevExpress.XtraTreeList.Columns.FixedStyle)(resources.GetObject("treeListColumnRemote.Fixed")));
            this.treeListColumnRemote.ImageAlignment = ((System.Drawing.StringAlignment)(resources.GetObject("treeListColumnRemote.ImageAlignment")));
            this.treeListColumnRemote.ImageIndex = ((int)(resources.GetObject("treeListColumnRemote.ImageIndex")));
            this.treeListColumnRemote.MinWidth = ((int)(resources.GetObject("treeListColumnRemote.MinWidth")));
            this.treeListColumnRemote.Name = "treeListColumnRemote";
            this.treeListColumnRemote.RowFooterSummary = ((DevExpress.XtraTreeList.SummaryItemType)(resources.GetObject("treeListColumnRemote.RowFooterSummary")));
            this.treeListColumnRemote.RowFooterSummaryStrFormat = resources.GetString("treeListColumnRemote.RowFooterSummaryStrFormat");
            this.treeListColumnRemote.SortOrder = ((System.Windows.Forms.SortOrder)(resources.GetObject("treeListColumnRemote.SortOrder")));
            this.treeListColumnRemote.SummaryFooter = ((DevExpress.XtraTreeList.SummaryItemType)(resources.GetObject("treeListColumnRemote.SummaryFooter")));
            this.treeListColumnRemote.SummaryFooterStrFormat = resources.GetString("treeListColumnRemote.SummaryFooterStrFormat");
            this.treeListColumnRemote.VisibleIndex = ((int)(resources.GetObject("treeListColumnRemote.VisibleIndex")));
            this.treeListColumnRemote.Width = ((int)(resources.GetObject("treeListColumnRemote.Width")));
            // 
            // treeListColumnSniffer
            // 
            this.treeListColumnSniffer.AllNodesSummary = ((bool)(resources.GetObject("treeListColumnSniffer.AllNodesSummary")));
            this.treeListColumnSniffer.Caption = resources.GetString("treeListColumnSniffer.Caption");
            this.treeListColumnSniffer.FieldName = "Sniffer";
            this.treeListColumnSniffer.Fixed = ((DevExpress.XtraTreeList.Columns.FixedStyle)(resources.GetObject("treeListColumnSniffer.Fixed")));
            this.treeListColumnSniffer.ImageAlignment = ((System.Drawing.StringAlignment)(resources.GetObject("treeListColumnSniffer.ImageAlignment")));
            this.treeListColumnSniffer.ImageIndex = ((int)(resources.GetObject("treeListColumnSniffer.ImageIndex")));
            this.treeListColumnSniffer.MinWidth = ((int)(resources.GetObject("treeListColumnSniffer.MinWidth")));
            this.treeListColumnSniffer.Name = "treeListColumnSniffer";
            this.treeListColumnSniffer.RowFooterSummary = ((DevExpress.XtraTreeList.SummaryItemType)(resources.GetObject("treeListColumnSniffer.RowFooterSummary")));
            this.treeListColumnSniffer.RowFooterSummaryStrFormat = resources.GetString("treeListColumnSniffer.RowFooterSummaryStrFormat");
            this.treeListColumnSniffer.SortOrder = ((System.Windows.Forms.SortOrder)(resources.GetObject("treeListColumnSniffer.SortOrder")));
            this.treeListColumnSniffer.SummaryFooter = ((DevExpress.XtraTreeList.SummaryItemType)(resources.GetObject("treeListColumnSniffer.SummaryFooter")));
            this.treeListColumnSniffer.SummaryFooterStrFormat = resources.GetString("treeListColumnSniffer.SummaryFooterStrFormat");
            this.treeListColumnSniffer.VisibleIndex = ((int)(resources.GetObject("treeListColumnSniffer.VisibleIndex")));
            this.treeListColumnSniffer.Width = ((int)(resources.GetObject("treeListColumnSniffer.Width")));
            // 
            // captionPanel
            // 
            this.captionPanel.AccessibleDescription = resources.GetString("captionPanel.AccessibleDescription");
            this.captionPanel.AccessibleName = resources.GetString("captionPanel.AccessibleName");
            this.captionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("captionPanel.Anchor")));
            this.captionPanel.AutoScroll = ((bool)(resources.GetObject("captionPanel.AutoScroll")));
            this.captionPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("captionPanel.AutoScrollMargin")));
            this.captionPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("captionPanel.AutoScrollMinSize")));
            this.captionPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("captionPanel.BackgroundImage")));
            this.captionPanel.ButtonImage = ((System.Drawing.Image)(resources.GetObject("captionPanel.ButtonImage")));
            this.captionPanel.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanel.Controls.Add(this.tableControl1);
            this.captionPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("captionPanel.Dock")));
            this.captionPanel.DockPadding.Bottom = 4;
            this.captionPanel.DockPadding.Left = 4;
            this.captionPanel.DockPadding.Right = 4;
            this.captionPanel.DockPadding.Top = 34;
            this.captionPanel.Enabled = ((bool)(resources.GetObject("captionPanel.Enabled")));
            this.captionPanel.EnableNumbering = true;
            this.captionPanel.Font = ((System.Drawing.Font)(resources.GetObject("captionPanel.Font")));
            this.captionPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("captionPanel.ImeMode")));
            this.captionPanel.Location = ((System.Drawing.Point)(resources.GetObject("captionPanel.Location")));
            this.captionPanel.Name = "captionPanel";
            this.captionPanel.NumberingValue = ((char)(resources.GetObject("captionPanel.NumberingValue")));
            this.captionPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("captionPanel.RightToLeft")));
            this.captionPanel.Size = ((System.Drawing.Size)(resources.GetObject("captionPanel.Size")));
            this.captionPanel.TabIndex = ((int)(resources.GetObject("captionPanel.TabIndex")));
            this.captionPanel.Text = resources.GetString("captionPanel.Text");
            this.captionPanel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("captionPanel.TextAlign")));
            this.captionPanel.TextHeight = 20;
            this.toolTipControl.SetToolTip(this.captionPanel, resources.GetString("captionPanel.ToolTip"));
            this.captionPanel.Visible = ((bool)(resources.GetObject("captionPanel.Visible")));
            // 
            // tableControl1
            // 
            this.tableControl1.AccessibleDescription = resources.GetString("tableControl1.AccessibleDescription");
            this.tableControl1.AccessibleName = resources.GetString("tableControl1.AccessibleName");
            this.tableControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tableControl1.Anchor")));
            this.tableControl1.AutoScroll = ((bool)(resources.GetObject("tableControl1.AutoScroll")));
            this.tableControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tableControl1.AutoScrollMargin")));
            this.tableControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tableControl1.AutoScrollMinSize")));
            this.tableControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableControl1.BackgroundImage")));
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Controls.Add(this.rowControl2);
            this.tableControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tableControl1.Dock")));
            this.tableControl1.Enabled = ((bool)(resources.GetObject("tableControl1.Enabled")));
            this.tableControl1.Font = ((System.Drawing.Font)(resources.GetObject("tableControl1.Font")));
            this.tableControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tableControl1.ImeMode")));
            this.tableControl1.Location = ((System.Drawing.Point)(resources.GetObject("tableControl1.Location")));
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tableControl1.RightToLeft")));
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Rows.Add(this.rowControl2);
            this.tableControl1.Size = ((System.Drawing.Size)(resources.GetObject("tableControl1.Size")));
            this.tableControl1.TabIndex = ((int)(resources.GetObject("tableControl1.TabIndex")));
            this.tableControl1.Text = resources.GetString("tableControl1.Text");
            this.toolTipControl.SetToolTip(this.tableControl1, resources.GetString("tableControl1.ToolTip"));
            this.tableControl1.Visible = ((bool)(resources.GetObject("tableControl1.Visible")));
            // 
            // rowControl1
            // 
            this.rowControl1.AccessibleDescription = resources.GetString("rowControl1.AccessibleDescription");
            this.rowControl1.AccessibleName = resources.GetString("rowControl1.AccessibleName");
            this.rowControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowControl1.Anchor")));
            this.rowControl1.AutoScroll = ((bool)(resources.GetObject("rowControl1.AutoScroll")));
            this.rowControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rowControl1.AutoScrollMargin")));
            this.rowControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rowControl1.AutoScrollMinSize")));
            this.rowControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowControl1.BackgroundImage")));
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl1.Dock")));
            this.rowControl1.Enabled = ((bool)(resources.GetObject("rowControl1.Enabled")));
            this.rowControl1.Font = ((System.Drawing.Font)(resources.GetObject("rowControl1.Font")));
            this.rowControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowControl1.ImeMode")));
            this.rowControl1.Location = ((System.Drawing.Point)(resources.GetObject("rowControl1.Location")));
            this.rowControl1.Name = "rowControl1";
            this.rowControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowControl1.RightToLeft")));
            this.rowControl1.Size = ((System.Drawing.Size)(resources.GetObject("rowControl1.Size")));
            this.rowControl1.TabIndex = ((int)(resources.GetObject("rowControl1.TabIndex")));
            this.rowControl1.Text = resources.GetString("rowControl1.Text");
            this.toolTipControl.SetToolTip(this.rowControl1, resources.GetString("rowControl1.ToolTip"));
            this.rowControl1.Visible = ((bool)(resources.GetObject("rowControl1.Visible")));
            // 
            // columnControl1
            // 
            this.columnControl1.AccessibleDescription = resources.GetString("columnControl1.AccessibleDescription");
            this.columnControl1.AccessibleName = resources.GetString("columnControl1.AccessibleName");
            this.columnControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl1.Anchor")));
            this.columnControl1.AutoScroll = ((bool)(resources.GetObject("columnControl1.AutoScroll")));
            this.columnControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMargin")));
            this.columnControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl1.AutoScrollMinSize")));
            this.columnControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl1.BackgroundImage")));
            this.columnControl1.Controls.Add(this.treeListPrograms);
            this.columnControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl1.Dock")));
            this.columnControl1.Enabled = ((bool)(resources.GetObject("columnControl1.Enabled")));
            this.columnControl1.Font = ((System.Drawing.Font)(resources.GetObject("columnControl1.Font")));
            this.columnControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl1.ImeMode")));
            this.columnControl1.Location = ((System.Drawing.Point)(resources.GetObject("columnControl1.Location")));
            this.columnControl1.Name = "columnControl1";
            this.columnControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl1.RightToLeft")));
            this.columnControl1.Size = ((System.Drawing.Size)(resources.GetObject("columnControl1.Size")));
            this.columnControl1.TabIndex = ((int)(resources.GetObject("columnControl1.TabIndex")));
            this.columnControl1.Text = resources.GetString("columnControl1.Text");
            this.toolTipControl.SetToolTip(this.columnControl1, resources.GetString("columnControl1.ToolTip"));
            this.columnControl1.Visible = ((bool)(resources.GetObject("columnControl1.Visible")));
            // 
            // rowControl2
            // 
            this.rowControl2.AccessibleDescription = resources.GetString("rowControl2.AccessibleDescription");
            this.rowControl2.AccessibleName = resources.GetString("rowControl2.AccessibleName");
            this.rowControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rowControl2.Anchor")));
            this.rowControl2.AutoScroll = ((bool)(resources.GetObject("rowControl2.AutoScroll")));
            this.rowControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("rowControl2.AutoScrollMargin")));
            this.rowControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("rowControl2.AutoScrollMinSize")));
            this.rowControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rowControl2.BackgroundImage")));
            this.rowControl2.Columns.Add(this.columnControl2);
            this.rowControl2.Controls.Add(this.columnControl2);
            this.rowControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rowControl2.Dock")));
            this.rowControl2.Enabled = ((bool)(resources.GetObject("rowControl2.Enabled")));
            this.rowControl2.Font = ((System.Drawing.Font)(resources.GetObject("rowControl2.Font")));
            this.rowControl2.HeightPixel = 24;
            this.rowControl2.HeightTypeInt = 2;
            this.rowControl2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rowControl2.ImeMode")));
            this.rowControl2.Location = ((System.Drawing.Point)(resources.GetObject("rowControl2.Location")));
            this.rowControl2.Name = "rowControl2";
            this.rowControl2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rowControl2.RightToLeft")));
            this.rowControl2.Size = ((System.Drawing.Size)(resources.GetObject("rowControl2.Size")));
            this.rowControl2.TabIndex = ((int)(resources.GetObject("rowControl2.TabIndex")));
            this.rowControl2.Text = resources.GetString("rowControl2.Text");
            this.toolTipControl.SetToolTip(this.rowControl2, resources.GetString("rowControl2.ToolTip"));
            this.rowControl2.Visible = ((bool)(resources.GetObject("rowControl2.Visible")));
            // 
            // columnControl2
            // 
            this.columnControl2.AccessibleDescription = resources.GetString("columnControl2.AccessibleDescription");
            this.columnControl2.AccessibleName = resources.GetString("columnControl2.AccessibleName");
            this.columnControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("columnControl2.Anchor")));
            this.columnControl2.AutoScroll = ((bool)(resources.GetObject("columnControl2.AutoScroll")));
            this.columnControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("columnControl2.AutoScrollMargin")));
            this.columnControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("columnControl2.AutoScrollMinSize")));
            this.columnControl2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("columnControl2.BackgroundImage")));
            this.columnControl2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("columnControl2.Dock")));
            this.columnControl2.DockPadding.Left = 8;
            this.columnControl2.Enabled = ((bool)(resources.GetObject("columnControl2.Enabled")));
            this.columnControl2.Font = ((System.Drawing.Font)(resources.GetObject("columnControl2.Font")));
            this.columnControl2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("columnControl2.ImeMode")));
            this.columnControl2.Location = ((System.Drawing.Point)(resources.GetObject("columnControl2.Location")));
            this.columnControl2.Name = "columnControl2";
            this.columnControl2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("columnControl2.RightToLeft")));
            this.columnControl2.Size = ((System.Drawing.Size)(resources.GetObject("columnControl2.Size")));
            this.columnControl2.TabIndex = ((int)(resources.GetObject("columnControl2.TabIndex")));
            this.columnControl2.Text = resources.GetString("columnControl2.Text");
            this.toolTipControl.SetToolTip(this.columnControl2, resources.GetString("columnControl2.ToolTip"));
            this.columnControl2.Visible = ((bool)(resources.GetObject("columnControl2.Visible")));
            // 
            // imageSet
            // 
            this.imageSet.Images.AddRange(new System.Drawing.Image[] {
																		 ((System.Drawing.Image)(resources.GetObject("imageSet.Images"))),
																		 ((System.Drawing.Image)(resources.GetObject("imageSet.Images1"))),
																		 ((System.Drawing.Image)(resources.GetObject("imageSet.Images2"))),
																		 ((System.Drawing.Image)(resources.GetObject("imageSet.Images3"))),
																		 ((System.Drawing.Image)(resources.GetObject("imageSet.Images4")))});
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
            this.stateImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("stateImageList.ImageSize")));
            this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("stateImageList.ImageStream")));
            this.stateImageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // WizProgramSelector
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.captionPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WizProgramSelector";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.toolTipControl.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.treeListPrograms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanel)).EndInit();
            this.captionPanel.ResumeLayout(false);
            this.tableControl1.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
