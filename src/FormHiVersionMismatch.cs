/*
 * Shows, side by side, the left and right feature conflicts carried by a
 * HiVersionConflictException and writes the user's choice back into that exception. The
 * constructor marks the exception cancelled at once. Only the Continue handler clears that flag,
 * and the upgrade handler records which side needs an upgrade. InitTreeLists fills one tree list
 * per side, attaching a ConflictDetail to each node whose localized info text exists. Clicking a
 * node toggles that detail, and the preview-text event then shows or hides it under the node.
 * OnLoad keeps the form hidden while FitForm equalizes the first-column widths and widens the form
 * to match.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

using TreeList = ZalleRo.AppPlatform.Gui.TreeList;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Button = ZalleRo.AppPlatform.Gui.Button;

namespace ZalleRo.FittingApp.Fentanix {
	/// <summary>
	/// Reacts on hearing instrument version mismatch, solving conflicts for the given devices.
	/// </summary>
    public class FormHiVersionMismatch : FormDialogBase {
        /// <summary>
        /// Padding added to each list's growth in FitForm before the delta is doubled for the two
        /// lists.
        /// </summary>
        private const int _deltaWidth = 8;
		/// <summary>
		/// Passed to AppendNode so nodes are added at the top level; GetConflictDetail also uses it
		/// as the lowest level it ignores.
		/// </summary>
		private const int _rootNodeLevel = -1;
		#region Definitions
        /// <summary>
        /// Per-node payload kept in TreeListNode.Tag: the localized info text and whether it is
        /// currently shown as the node's preview line.
        /// </summary>
        public class ConflictDetail {
            private bool _visible;
            private string _info = "";
            public ConflictDetail(string info, bool visible) {
                this._info = info;
                this._visible = visible;
            }
            public string Info {
                get { return _info; }
            }
            public bool Visible {
                get { return _visible; }
                set { _visible = value; }
            }
        }
		#endregion
		#region Fields
        private System.ComponentModel.IContainer components;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeList treeListRight;
        private TreeList treeListLeft;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private Label labelRight;
        private Label labelLeft;
        private TableControl tableControl1;
        private RowControl rowControl1;
        private RowControl rowControl2;
        private ColumnControl columnControl1;
        private ColumnControl columnControl2;
        private ColumnControl columnControl3;
        private ColumnControl columnControl4;
        private ColumnControl columnControl5;
        private ColumnControl columnControl6;
        private Label labelMessage;
        private ImageList stateImageList;
        private Label labelUpgrade;
        private Button buttonHiUpgrade;
        private Button buttonContinue;
        private Button buttonCancel;
        private TreeList[] _treeLists;
        private Label[] _labels;
        private HiVersionConflictException _conflictException;
		#endregion

		#region Constructors
        public FormHiVersionMismatch(HiVersionConflictException e)
            : this(e, true, true, true, "HiVersionConflict.FeatureNotSupported") {
        }
        public FormHiVersionMismatch(HiVersionConflictException e, bool enableOKButton) 
            : this(e, enableOKButton, true, true, "HiVersionConflict.FeatureNotSupported") {
        }
        public FormHiVersionMismatch(HiVersionConflictException e, bool enableOKButton, bool enableHiUpgradeButton) 
            : this(e, enableOKButton, enableHiUpgradeButton, true, "HiVersionConflict.FeatureNotSupported") {
        }
		public FormHiVersionMismatch(HiVersionConflictException e, bool enableOKButton, bool enableHiUpgradeButton, bool enableCancelButton)
			: this(e, enableOKButton, enableHiUpgradeButton, enableCancelButton, "HiVersionConflict.FeatureNotSupported") {
		}
        /// <summary>
        /// The key is a GuiStrings resource key for the top message; the shorter overloads pass a
        /// fixed key and default the flags to true.
        /// </summary>
        public FormHiVersionMismatch(HiVersionConflictException e, bool enableOKButton, bool enableHiUpgradeButton, string msgReyKey)
            : this(e, enableOKButton, enableHiUpgradeButton, true, msgReyKey) {
        }
        public FormHiVersionMismatch(HiVersionConflictException e, bool enableOKButton, bool enableHiUpgradeButton, 
                                     bool enableCancelButton, string msgReyKey) {
            InitializeComponent();

            _conflictException = e;

			// Load State Images
			// The first image is the info image
			stateImageList.Images.Add(Images.GetImage(16, Images.Names.TaskStateHasInfoSmall));
			// Order matters only for index 0, which InitTreeLists reads as the info marker; the
			// other images are loaded but not read in this class.
			stateImageList.Images.Add(Images.GetImage(16, Images.Names.TaskStateWarningSmall));
			stateImageList.Images.Add(Images.GetImage(16, Images.Names.TaskStateErrorSmall));
			stateImageList.Images.Add(Images.GetImage(16, Images.Names.DatalogStateRej));
			stateImageList.Images.Add(Images.GetImage(16, Images.Names.TaskStateUnknownSmall));


			labelMessage.Text = GuiStrings.GetString(msgReyKey);
			buttonCancel.Enabled = enableCancelButton;
            // Any conflict of Error severity or above for Side.Both disables Continue, whatever
            // enableOKButton says.
            buttonContinue.Enabled = enableOKButton && (!_conflictException.HasConflictsOfAtLeast((Side)Side.Both, HiVersionConflictSeverity.Error));
            buttonHiUpgrade.Enabled = enableHiUpgradeButton;
            
            // Cancelled is the default outcome, so closing by Cancel, by the upgrade button or by
            // the window frame all leave it true; only buttonOK_Click resets it.
            e.IsCancelled = true;

			InitTreeLists();
		}

		#endregion

		#region TreeLists
		private void InitTreeLists() {
			// Both arrays are indexed by (int)side, so their order must match the integer values
			// of the sides.
			_treeLists = new TreeList[2] { treeListLeft, treeListRight };
			_labels = new Label[2] { labelLeft, labelRight };

			foreach (ESide eSide in Side.Sides) {
				Side side = (Side)eSide;

				// Hook-Up TreeList Events
				_treeLists[(int)side].NodeCellStyle += new GetCustomNodeCellStyleEventHandler(treeList_GetCustomNodeCellStyle);
				_treeLists[(int)side].Click += new EventHandler(treeList_Click);
				_treeLists[(int)side].DoubleClick += new EventHandler(treeList_Click);
				_treeLists[(int)side].GetPreviewText += new GetPreviewTextEventHandler(treeList_GetPreviewText);
				
                TreeList list = _treeLists[(int)side];
                list.ClearNodes();
                // A side gets real nodes only if the patient has a current fitting there and that
                // side has conflicts of at least Conflict severity; otherwise it is grayed out
                // with a single placeholder node.
                if (FittingUtils.CurrentPatient.GetCurrentFitting(side) != null &&
                    _conflictException.HasConflictsOfAtLeast(side, HiVersionConflictSeverity.Conflict)) {
                    _labels[(int)side].ForeColor = (side == Side.Left) ? Color.Blue : Color.Red;

                    // Features with an empty name are skipped, so this branch can end with no
                    // nodes at all.
                    foreach (HiVersionConflict feature in _conflictException.GetConflicts(side).GetConflictsOfAtLeast(HiVersionConflictSeverity.Conflict).Conflicts) {
                        if (!string.IsNullOrEmpty(feature.Name)) {
                            string conflictName = GetFeatureValueName(feature);
                            object img = null;
                            string conflictInfo = null;

                            // The info image is shown only when localized info text exists, and
                            // the node's Tag is set under the same condition.
                            if (GetConflictInfo(conflictName, out conflictInfo)) {
                                img = stateImageList.Images[0];
                            }
                            // The first cell holds the localized feature name, and the second
                            // holds the info image, or null when no info text exists.
                            TreeListNode node = list.AppendNode(new object[]
                                                                { GuiStrings.GetString(conflictName), img},
                                                                _rootNodeLevel, _rootNodeLevel, _rootNodeLevel, 3);

                            if (img != null) {
                                // Feature Info available
                                node.Tag = new ConflictDetail(conflictInfo, false);
                            }
                        }
                    }

					list.Selection.Clear();
					list.ExpandAll();
					list.TreeLineStyle = LineStyle.Percent50;
				}
				else {
					_labels[(int)side].ForeColor = Color.DarkGray;
					_treeLists[(int)side].Enabled = false;
					_treeLists[(int)side].HeaderForeColor = Color.DarkGray;
					// This placeholder keeps the disabled list from being empty.
					list.AppendNode(new object[]{GuiStrings.GetString("Msg.NotRequested")}, _rootNodeLevel, _rootNodeLevel, _rootNodeLevel, _rootNodeLevel);
				}
			}
		}

        
        /// <summary>
        /// A lookup counts as found only when the text GuiStrings returns differs from the key
        /// itself. For feature X with the upgrade button disabled, the code tries
        /// "X.ConflictInfo.NoUpgrade" first and then falls back to "X.ConflictInfo". With the
        /// button enabled, only the second key is tried.
        /// </summary>
        private bool GetConflictInfo(string featureName, out string conflictInfo)
        {
            bool gotConflictInfo = false;
            conflictInfo = "";

            if (buttonHiUpgrade.Enabled == false)
            {
                conflictInfo = GuiStrings.GetString(featureName + ".ConflictInfo.NoUpgrade");

                if (conflictInfo != featureName + ".ConflictInfo.NoUpgrade")
                {
                    gotConflictInfo = true;
                }
            }

            if (gotConflictInfo == false)
            {
                conflictInfo = GuiStrings.GetString(featureName + ".ConflictInfo");

                if (conflictInfo != featureName + ".ConflictInfo")
                {
                    gotConflictInfo = true;
                }
            }

            return gotConflictInfo;
        }

        /// <summary>
        /// For feature "F" whose source value prints as "2", the code uses "F.2" if that key has a
        /// localized string, and plain "F" otherwise.
        /// </summary>
        string GetFeatureValueName(HiVersionConflict feature) {
            string value = GetConflictValue(feature);
            
            if (value != string.Empty)
            {
                string name = feature.Name + "." + value; 

                return (GuiStrings.GetString(name) != name) ? name : feature.Name;
            }
            else
            {
                return feature.Name;
            }
        }

        /// <summary>
        /// Returns an empty string when the conflict carries no source parameter, which makes
        /// GetFeatureValueName fall back to the bare name.
        /// </summary>
        string GetConflictValue(HiVersionConflict feature) {
            if (feature.SourceParam != null) {
                return feature.SourceParam.ValueObject.ToString();
            }
            else {
                return string.Empty;
            }
        }

		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e);

			// The upgrade hint label is only meaningful while the upgrade button can be pressed.
			labelUpgrade.Visible = buttonHiUpgrade.Enabled;
		}
		
		protected override void OnLoad(EventArgs e) {
			// avoid showing scrollbars then resizing each treelist
			this.Visible = false;

			base.OnLoad(e);

			FitForm();

			// With the upgrade label unused, the table moves up and grows into the space the label
			// would take.
			if (!buttonHiUpgrade.Enabled) {
				// Features are conflicting however hi has a newer firmware version. 
				// User will not see the Hi Upgrade button which means he can not 
				// solve this conflict. Therefore we need to show the full list. This
				// is notified by moving the list upwards and resizing it
				this.tableControl1.Top -= this.labelUpgrade.Height;
				this.tableControl1.Height += this.labelUpgrade.Height;
			}

			this.Visible = true;
		}

		/// <summary>
		/// firstColumnMax records the widest first column before BestFit, and width records the
		/// widest one after it. Both lists then get that width. For example, 100 before and 140
		/// after gives delta (140 - 100 + 8) * 2 = 96, added to the form's minimum width.
		/// </summary>
		void FitForm() {
			// make both structures have the same width
			int width = - 1;
            int firstColumnMax = -1;
			// The width before the reset is kept as an upper bound, so fitting can shrink the form
			// but never make it wider than it was.
			int maxWidth = Width;
			Size = MinimumSize;

			foreach (ESide eSide in Side.Sides) {
				Side side = (Side)eSide;
                // Lists without nodes are left out of both maxima.
                if (_treeLists[(int)side].Nodes.Count > 0) {
                    if (_treeLists[(int)side].Columns[0].Width > firstColumnMax)
                    {
                        firstColumnMax = _treeLists[(int)side].Columns[0].Width;
                    }
                    
                    _treeLists[(int)side].Columns[0].BestFit();
 
                    if (_treeLists[(int)side].Columns[0].Width > width)
                    {
                        width = _treeLists[(int)side].Columns[0].Width;
                    }
                 }
			}

			foreach (ESide eSide in Side.Sides) {
				Side side = (Side)eSide;

				_treeLists[(int)side].Columns[0].Width = width;
			}

			// adjust this Width depending on the biggest treeList
            int delta = (width - firstColumnMax + _deltaWidth) * 2;
            Width += delta;

			if (Width > maxWidth) {
				Width = maxWidth;
			}

			// Centers the form after the resize, because the width changed.
			CenterToParent();
		}
		#region Events

        /// <summary>
        /// Returns null for a null node, for a node at or below the root level, or for a node
        /// without a Tag; only nodes with info text carry a Tag.
        /// </summary>
        ConflictDetail GetConflictDetail(TreeListNode node) {
            if (node != null && node.Level > _rootNodeLevel &&
                node.Tag != null) {
                return (ConflictDetail)node.Tag;
            }
            else {
                return null;
            }
        }

        void treeList_GetCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e) {
            // Level-0 nodes get a bold style on a light gray background in an enabled list, and
            // gray text on white in a disabled one, which is how the placeholder node looks.
            if (e.Node.Level == 0) {
                TreeList list = sender as TreeList;
                if (list.Enabled) {
                    e.Appearance.BackColor = Color.LightGray;
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.Options.UseBackColor = true;
                    e.Appearance.Options.UseFont = true;
                }
                else {
                    e.Appearance.BackColor = Color.White;
                    e.Appearance.ForeColor = Color.DarkGray;
                    e.Appearance.Options.UseBackColor = true;
                    e.Appearance.Options.UseForeColor = true;
                }
            }
        }

        /// <summary>
        /// Preview text is set only while the node's detail is visible; otherwise the list's
        /// default preview is left as is.
        /// </summary>
        void treeList_GetPreviewText(object sender, GetPreviewTextEventArgs e) {
            ConflictDetail conflictDetail = GetConflictDetail(e.Node);
            if (conflictDetail != null && conflictDetail.Visible) {
                e.PreviewText = conflictDetail.Info;
            }
        }

        /// <summary>
        /// Nodes without a detail are not toggled, but the list still refreshes so the preview
        /// lines are recomputed.
        /// </summary>
        void UpdateConflicDetail(TreeList treeList, TreeListNode node) {
            ConflictDetail conflictDetail = GetConflictDetail(node);
            if (conflictDetail != null) {
                conflictDetail.Visible = !conflictDetail.Visible;
            }
            treeList.Refresh();
        }

        /// <summary>
        /// This handler is hooked to both Click and DoubleClick, and it acts on the focused node,
        /// not on the cell under the mouse.
        /// </summary>
        void treeList_Click(object sender, EventArgs e) {
            TreeList treeList = sender as TreeList;
            UpdateConflicDetail(treeList, treeList.FocusedNode);
        }

		private void buttonOK_Click(object sender, EventArgs e) {
			_conflictException.IsCancelled = false;
		}

		/// <summary>
		/// When neither side has a SideUpgradeRequired conflict, SideHiUpgradeRequired is left
		/// unchanged. IsCancelled stays true in every case, because the button's DialogResult is
		/// Cancel.
		/// </summary>
		private void buttonHiUpgrade_Click(object sender, EventArgs e) {
			// we do not overtake cancelled value
			if (_conflictException.HasConflictsOfAtLeast(Side.Left, HiVersionConflictSeverity.SideUpgradeRequired) &&
				_conflictException.HasConflictsOfAtLeast(Side.Right, HiVersionConflictSeverity.SideUpgradeRequired)) {
                    _conflictException.SideHiUpgradeRequired = Side.Both;
			}
			else if (_conflictException.HasConflictsOfAtLeast(Side.Left, HiVersionConflictSeverity.SideUpgradeRequired)) {
                _conflictException.SideHiUpgradeRequired = Side.Left;
            }
            else if (_conflictException.HasConflictsOfAtLeast(Side.Right, HiVersionConflictSeverity.SideUpgradeRequired)) {
                _conflictException.SideHiUpgradeRequired = Side.Right;
            }
		}
		#endregion
		#endregion

		/// <summary>
		/// Disposes the designer container, which owns stateImageList, before the base form is
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


        #region Windows Form Designer generated code
        /// <summary>
        /// Both tree lists share stateImageList and have ShowPreview on, which is what lets the
        /// ConflictDetail text appear under nodes. Continue returns OK and runs buttonOK_Click,
        /// while Cancel and the upgrade button both return Cancel.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new
                System.ComponentModel.ComponentResourceManager(typeof(FormHiVersionMismatch));
            this.labelMessage = new ZalleRo.AppPlatform.Gui.Label();
            this.treeListRight = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.stateImageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonContinue = new ZalleRo.AppPlatform.Gui.Button();
            this.treeListLeft = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelRight = new ZalleRo.AppPlatform.Gui.Label();
            this.labelLeft = new ZalleRo.AppPlatform.Gui.Label();
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl1 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl5 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl6 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl4 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.labelUpgrade = new ZalleRo.AppPlatform.Gui.Label();
            this.buttonHiUpgrade = new ZalleRo.AppPlatform.Gui.Button();
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLeft)).BeginInit();
            this.tableControl1.SuspendLayout();
            this.rowControl1.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.columnControl2.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl3.SuspendLayout();
            this.columnControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonContinue);
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonHiUpgrade);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonHiUpgrade, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonContinue, 0);
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelMessage.Name = "labelMessage";
            // 
            // treeListRight
            // 
            this.treeListRight.Appearance.Empty.Options.UseBackColor = true;
            this.treeListRight.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            resources.ApplyResources(this.treeListRight, "treeListRight");
            this.treeListRight.HoverNode = null;
            this.treeListRight.IndicatorWidth = 4;
            this.treeListRight.Name = "treeListRight";
            this.treeListRight.OptionsBehavior.Editable = false;
            this.treeListRight.OptionsBehavior.ShowToolTips = false;
            this.treeListRight.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListRight.OptionsView.AutoCalcPreviewLineCount = true;
            this.treeListRight.OptionsView.ShowFocusedFrame = false;
            this.treeListRight.OptionsView.ShowHorzLines = false;
            this.treeListRight.OptionsView.ShowPreview = true;
            this.treeListRight.OptionsView.ShowRoot = false;
            this.treeListRight.OptionsView.ShowVertLines = false;
            this.treeListRight.StateImageList = this.stateImageList;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "treeListColumn2";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // stateImageList
            // 
            this.stateImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.stateImageList, "stateImageList");
            this.stateImageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // buttonContinue
            // 
            resources.ApplyResources(this.buttonContinue, "buttonContinue");
            this.buttonContinue.BorderSize = 3;
            this.buttonContinue.BuddyButton = null;
            this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonContinue.Name = "buttonContinue";
            this.buttonContinue.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // treeListLeft
            // 
            this.treeListLeft.Appearance.Empty.Options.UseBackColor = true;
            this.treeListLeft.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn3,
            this.treeListColumn4});
            resources.ApplyResources(this.treeListLeft, "treeListLeft");
            this.treeListLeft.HoverNode = null;
            this.treeListLeft.IndicatorWidth = 4;
            this.treeListLeft.Name = "treeListLeft";
            this.treeListLeft.OptionsBehavior.Editable = false;
            this.treeListLeft.OptionsBehavior.ShowToolTips = false;
            this.treeListLeft.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListLeft.OptionsView.AutoCalcPreviewLineCount = true;
            this.treeListLeft.OptionsView.ShowFocusedFrame = false;
            this.treeListLeft.OptionsView.ShowHorzLines = false;
            this.treeListLeft.OptionsView.ShowPreview = true;
            this.treeListLeft.OptionsView.ShowRoot = false;
            this.treeListLeft.OptionsView.ShowVertLines = false;
            this.treeListLeft.StateImageList = this.stateImageList;
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "treeListColumn1";
            this.treeListColumn3.Name = "treeListColumn3";
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "treeListColumn2";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // labelRight
            // 
            resources.ApplyResources(this.labelRight, "labelRight");
            this.labelRight.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelRight.ForeColor = System.Drawing.Color.Red;
            this.labelRight.Name = "labelRight";
            // 
            // labelLeft
            // 
            resources.ApplyResources(this.labelLeft, "labelLeft");
            this.labelLeft.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelLeft.ForeColor = System.Drawing.Color.Blue;
            this.labelLeft.Name = "labelLeft";
            // 
            // tableControl1
            // 
            resources.ApplyResources(this.tableControl1, "tableControl1");
            this.tableControl1.Controls.Add(this.rowControl1);
            this.tableControl1.Controls.Add(this.rowControl2);
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowControl1);
            this.tableControl1.Rows.Add(this.rowControl2);
            // 
            // rowControl1
            // 
            resources.ApplyResources(this.rowControl1, "rowControl1");
            this.rowControl1.Columns.Add(this.columnControl1);
            this.rowControl1.Columns.Add(this.columnControl5);
            this.rowControl1.Columns.Add(this.columnControl2);
            this.rowControl1.Controls.Add(this.columnControl1);
            this.rowControl1.Controls.Add(this.columnControl5);
            this.rowControl1.Controls.Add(this.columnControl2);
            this.rowControl1.HeightPixel = 35;
            this.rowControl1.HeightTypeInt = 2;
            this.rowControl1.Name = "rowControl1";
            // 
            // columnControl1
            // 
            resources.ApplyResources(this.columnControl1, "columnControl1");
            this.columnControl1.Controls.Add(this.labelRight);
            this.columnControl1.Name = "columnControl1";
            // 
            // columnControl5
            // 
            resources.ApplyResources(this.columnControl5, "columnControl5");
            this.columnControl5.Name = "columnControl5";
            this.columnControl5.WidthPixel = 10;
            this.columnControl5.WidthTypInt = 2;
            // 
            // columnControl2
            // 
            resources.ApplyResources(this.columnControl2, "columnControl2");
            this.columnControl2.Controls.Add(this.labelLeft);
            this.columnControl2.Name = "columnControl2";
            // 
            // rowControl2
            // 
            resources.ApplyResources(this.rowControl2, "rowControl2");
            this.rowControl2.Columns.Add(this.columnControl3);
            this.rowControl2.Columns.Add(this.columnControl6);
            this.rowControl2.Columns.Add(this.columnControl4);
            this.rowControl2.Controls.Add(this.columnControl3);
            this.rowControl2.Controls.Add(this.columnControl6);
            this.rowControl2.Controls.Add(this.columnControl4);
            this.rowControl2.Name = "rowControl2";
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.treeListRight);
            this.columnControl3.Name = "columnControl3";
            // 
            // columnControl6
            // 
            resources.ApplyResources(this.columnControl6, "columnControl6");
            this.columnControl6.Name = "columnControl6";
            this.columnControl6.WidthPixel = 10;
            this.columnControl6.WidthTypInt = 2;
            // 
            // columnControl4
            // 
            resources.ApplyResources(this.columnControl4, "columnControl4");
            this.columnControl4.Controls.Add(this.treeListLeft);
            this.columnControl4.Name = "columnControl4";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.BuddyButton = null;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // labelUpgrade
            // 
            resources.ApplyResources(this.labelUpgrade, "labelUpgrade");
            this.labelUpgrade.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelUpgrade.Name = "labelUpgrade";
            // 
            // buttonHiUpgrade
            // 
            resources.ApplyResources(this.buttonHiUpgrade, "buttonHiUpgrade");
            this.buttonHiUpgrade.BorderSize = 3;
            this.buttonHiUpgrade.BuddyButton = null;
            this.buttonHiUpgrade.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonHiUpgrade.Name = "buttonHiUpgrade";
            this.buttonHiUpgrade.Click += new System.EventHandler(this.buttonHiUpgrade_Click);
            // 
            // FormHiVersionMismatch
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableControl1);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelUpgrade);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FormHiVersionMismatch";
            this.Controls.SetChildIndex(this.labelUpgrade, 0);
            this.Controls.SetChildIndex(this.labelMessage, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.Controls.SetChildIndex(this.tableControl1, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListLeft)).EndInit();
            this.tableControl1.ResumeLayout(false);
            this.rowControl1.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.columnControl2.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            this.columnControl4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
