/*
 * Shows sound-type groups in a tree inside a caption panel and turns the focused entry into a
 * sound-scene selection. Initialize stores either an ISoundTypeTuning or an IAutomaticFineTuning
 * object, and IsSTT then decides whether the STT or the AFT property supplies the data.
 * InitSoundTypes rebuilds the tree, and each node's Tag holds its ISituationInfoGroup. Moving the
 * focus calls UpdateSoundSelection, which picks an audio sample, selects the matching scene and
 * then raises SelectedSoundTypeChanged. The caption button switches between showing all groups and
 * showing one, saves that choice, rebuilds the tree and restores the earlier selection.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.ViewInfo;
    using ZalleRo.AppFramework;
    using ZalleRo.AppFramework.BusinessTypes;
    using ZalleRo.AppPlatform.Assessment;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.HIManager;
    using ZalleRo.AppPlatform.SoundScenes;
    using ZalleRo.FittingApp;
    using ZalleRo.Resources;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class SoundTypeSelector : UserControl
    {
        private const string _cosiSoundTypeAppendText = " (iCOSI)";
        /// <summary>
        /// When true, every group from the interface is shown with expand buttons. When false, only
        /// one group is shown. Initialize reads this from GuiConfig, except in wizard mode, where
        /// the field is left as it was.
        /// </summary>
        private bool _showAllSoundGroups;
        /// <summary>
        /// Set by InitSoundTypes. In single-group display it picks the first core group. It also
        /// lets FindSoundType search below the first root node.
        /// </summary>
        private bool _smartMode;
        /// <summary>
        /// Holds an ISoundTypeTuning or an IAutomaticFineTuning, but it is only type-tested through
        /// IsSTT. The calls themselves go through the STT and AFT properties, which look up the
        /// current fitting each time.
        /// </summary>
        private object _interface;
        /// <summary>
        /// Kept so the ShowAllSoundGroups setter can rebuild with the same arguments, and so
        /// UpdateSelectedSoundSample knows whether to ask for an automatic program type.
        /// </summary>
        private ProgramTypeBaseType _programType;
        private IContainer components;
        private CaptionPanel captionPanel;
        private ZalleRo.AppPlatform.Gui.TreeList treeListSoundType;
        private TreeListColumn treeListColumn1;
        /// <summary>
        /// Backing delegates for the two events, invoked directly by the handlers below.
        /// </summary>
        private EventHandler _selectedSoundTypeChanged;
        private EventHandler _buttonChanged;

        public event EventHandler ButtonChanged
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler through the read-combine-write sequence.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._buttonChanged = (EventHandler)Delegate.Combine(this._buttonChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._buttonChanged = (EventHandler)Delegate.Remove(this._buttonChanged, value);
            }
        }

        public event EventHandler SelectedSoundTypeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._selectedSoundTypeChanged = (EventHandler)Delegate.Combine(this._selectedSoundTypeChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._selectedSoundTypeChanged = (EventHandler)Delegate.Remove(this._selectedSoundTypeChanged, value);
            }
        }

        public SoundTypeSelector()
        {
            this.InitializeComponent();
            // Lets the control accept a transparent BackColor.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Runs only for the first core group. It first makes every restored sub-group available,
        /// then, outside wizard mode, merges the first COSI session's selected sound types into
        /// that group as added items and disables sub-groups that conflict with them.
        /// </summary>
        private void AppendAdditionalSoundTypes()
        {
            ISituationInfoGroup[] soundTypeGroups = this.IsSTT ? this.STT.GetSoundTypeGroups(ProgramTypeBaseType.SiemensCore) : this.AFT.GetSituationGroups(ProgramTypeBaseType.SiemensCore);
            if ((soundTypeGroups != null) && (soundTypeGroups.Length > 0))
            {
                // Only the first group's head id is used; any other groups returned are ignored
                // here.
                string headSituationId = soundTypeGroups[0].HeadSituation.SituationId;
                ISituationInfoGroup group = null;
                if (this.IsSTT)
                {
                    group = this.STT.RestoreSoundTypeItems(headSituationId);
                }
                else
                {
                    group = this.AFT.RestoreSituationItems(headSituationId);
                }
                // Resetting every sub-group to available undoes earlier conflict marks before
                // MarkConflictingSoundTypeGroupItems recomputes them.
                if (group != null)
                {
                    foreach (ISituationInfoGroup group2 in group.SubSituationGroup)
                    {
                        group2.IsAvailable = true;
                    }
                }
                if (!CommonData.IsWizard)
                {
                    IAssessment assessment = FittingUtils.CurrentPatient.GetAssessment();
                    ISession[] sessions = assessment.COSI.GetSessions();
                    if ((sessions != null) && (sessions.Length > 0))
                    {
                        ISession session = assessment.COSI.GetSessions()[0];
                        string[] soundTypeSelections = session.GetSoundTypeSelections(true, true);
                        // With no selections, group keeps the restored value, and the marking call
                        // below receives an empty array and changes nothing.
                        if (soundTypeSelections.Length > 0)
                        {
                            if (this.IsSTT)
                            {
                                group = this.STT.AddSoundTypeGroupItems(headSituationId, soundTypeSelections, true);
                            }
                            else
                            {
                                group = this.AFT.AddSituationGroupItems(headSituationId, soundTypeSelections, true);
                            }
                        }
                        // Marking runs after the add so that the newly added items are the ones
                        // checked for conflicts.
                        this.MarkConflictingSoundTypeGroupItems(group, soundTypeSelections);
                    }
                }
            }
        }

        /// <summary>
        /// The selection is read before toggling because the setter rebuilds and clears the tree.
        /// Assigning it back refocuses the same group if it is still in the new layout, or shows a
        /// floating message if it is not.
        /// </summary>
        private void captionPanel_ButtonClick(object sender, EventArgs e)
        {
            ISituationInfoGroup selectedSoundTypeGroup = this.SelectedSoundTypeGroup;
            this.ShowAllSoundGroups = !this.ShowAllSoundGroups;
            this.SelectedSoundTypeGroup = selectedSoundTypeGroup;
            if (this._buttonChanged != null)
            {
                this._buttonChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Asks the resource provider for the picture of every listed situation except "Programs".
        /// The returned picture is not kept, so only the lookup itself has an effect.
        /// </summary>
        private void CheckPicturesConsistency(object o)
        {
            foreach (ISituationInfo info in this.IsSTT ? this.STT.SoundTypesListing : this.AFT.SituationListing)
            {
                if (info.SituationId != "Programs")
                {
                    ZalleRo.Resources.SoundTypesResourceProvider.Instance.GetPicture(info.SituationId);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the audio sample of the first situation in the first COSI session whose
        /// SoundType equals the given id and whose AudioSample is non-empty. For example, with
        /// situations {A, ""} and {A, "x"}, the id A yields "x". It returns null in wizard mode,
        /// when there are no sessions or situations, or when nothing matches, and the caller then
        /// falls back to the interface default.
        /// </summary>
        private string GetDefaultAudioSampleOverride(string selectedSoundType)
        {
            string audioSample = null;
            if ((!CommonData.IsWizard && (selectedSoundType != null)) && (selectedSoundType != null))
            {
                IAssessment assessment = FittingUtils.CurrentPatient.GetAssessment();
                ISession[] sessions = assessment.COSI.GetSessions();
                if ((sessions != null) && (sessions.Length > 0))
                {
                    ISession session = assessment.COSI.GetSessions()[0];
                    ISituation[] situations = session.GetSituations();
                    if (situations != null)
                    {
                        for (int j = 0; j < situations.Length; j++)
                        {
                            if (((situations[j].SoundType == selectedSoundType) && (situations[j].AudioSample != null)) && (situations[j].AudioSample != string.Empty))
                            {
                                audioSample = situations[j].AudioSample;
                                // The first match wins, so later situations with the same sound
                                // type are ignored.
                                break;
                            }
                        }
                    }
                }
            }
            return audioSample;
        }

        /// <summary>
        /// Throws if the node has no group in its Tag; InitGroup sets a group on every node it
        /// creates.
        /// </summary>
        private string GetSituationId(TreeListNode node)
        {
            return this.GetSituationInfoGroup(node).HeadSituation.SituationId;
        }

        private ISituationInfoGroup GetSituationInfoGroup(TreeListNode node)
        {
            // A direct cast, so a Tag of any other type throws InvalidCastException instead of
            // returning null.
            return (ISituationInfoGroup) node.Tag;
        }

        /// <summary>
        /// Matches by head situation id, first among the root nodes. In smart mode it then checks
        /// the children of the first root, and then any child whose id equals one of the group's
        /// sub-group heads. Returns null when nothing matches.
        /// </summary>
        private TreeListNode FindSoundType(ISituationInfoGroup group)
        {
            TreeListNodes nodes = this.treeListSoundType.Nodes;
            foreach (TreeListNode node in nodes)
            {
                string id = this.GetSituationId(node);
                if (id == group.HeadSituation.SituationId)
                {
                    return node;
                }
            }
            // In smart mode a single core group forms the root, so the other groups appear only as
            // its children.
            if (this._smartMode)
            {
                foreach (TreeListNode node2 in nodes.FirstNode.Nodes)
                {
                    string str2 = this.GetSituationId(node2);
                    if (group.HeadSituation.SituationId == str2)
                    {
                        return node2;
                    }
                }
                // The outer loop runs over the tree nodes, so the first node in tree order that
                // matches any sub-group is returned, not the node for the first sub-group.
                if (group.SubSituationGroup != null)
                {
                    foreach (TreeListNode node3 in nodes.FirstNode.Nodes)
                    {
                        string str3 = this.GetSituationId(node3);
                        foreach (ISituationInfoGroup group2 in group.SubSituationGroup)
                        {
                            if (str3 == group2.HeadSituation.SituationId)
                            {
                                return node3;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Designer-generated layout: the caption panel hosts a borderless, read-only tree with one
        /// hidden column, and the panel's button is wired to captionPanel_ButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SoundTypeSelector));
            this.captionPanel = new CaptionPanel();
            this.treeListSoundType = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumn1 = new TreeListColumn();
            ((ISupportInitialize)this.captionPanel).BeginInit();
            this.captionPanel.SuspendLayout();
            ((ISupportInitialize)this.treeListSoundType).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.captionPanel, "captionPanel");
            this.captionPanel.ButtonVisible = true;
            this.captionPanel.CaptionInflateSize = new Size(2, 2);
            this.captionPanel.Controls.Add(this.treeListSoundType);
            this.captionPanel.Name = "captionPanel";
            this.captionPanel.TextHeight = 20;
            this.captionPanel.ButtonClick += new EventHandler(this.captionPanel_ButtonClick);
            this.treeListSoundType.Appearance.Empty.Options.UseBackColor = true;
            this.treeListSoundType.BorderStyle = BorderStyles.NoBorder;
            this.treeListSoundType.Columns.AddRange(new TreeListColumn[] { this.treeListColumn1 });
            resources.ApplyResources(this.treeListSoundType, "treeListSoundType");
            this.treeListSoundType.HoverNode = null;
            this.treeListSoundType.IndicatorWidth = 4;
            this.treeListSoundType.Name = "treeListSoundType";
            this.treeListSoundType.OptionsBehavior.Editable = false;
            this.treeListSoundType.OptionsBehavior.ShowToolTips = false;
            this.treeListSoundType.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListSoundType.OptionsView.ShowColumns = false;
            this.treeListSoundType.OptionsView.ShowFocusedFrame = false;
            this.treeListSoundType.OptionsView.ShowHorzLines = false;
            this.treeListSoundType.OptionsView.ShowIndicator = false;
            this.treeListSoundType.OptionsView.ShowVertLines = false;
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            base.Controls.Add(this.captionPanel);
            base.Name = "SoundTypeSelector";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)this.captionPanel).EndInit();
            this.captionPanel.ResumeLayout(false);
            ((ISupportInitialize)this.treeListSoundType).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Must run before InitSoundTypes and before any member that uses IsSTT. Any other argument
        /// type throws ArgumentException and leaves _interface unchanged. It calls
        /// AppendAdditionalSoundTypes on every call.
        /// </summary>
        public void Initialize(object o)
        {
            if ((o is ISoundTypeTuning) || (o is IAutomaticFineTuning))
            {
                this._interface = o;
            }
            else
            {
                throw new ArgumentException("Argument must be ISoundTypeTuning or IAutomaticFineTuning");
            }
            if (CommonData.IsWizard)
            {
                // Wizard mode hides the toggle button, so the user cannot switch to showing all
                // groups.
                this.captionPanel.ButtonVisible = false;
            }
            else
            {
                // The defaults differ: STT starts with one group (false), AFT with all groups
                // (true).
                this._showAllSoundGroups = this.IsSTT ? GuiConfig.GetBoolValue("STT.ShowAllSoundGroups", false) : GuiConfig.GetBoolValue("AFT.ShowAllSoundGroups", true);
            }
            this.AppendAdditionalSoundTypes();
        }
        /// <summary>
        /// Clears and refills the tree in one of three ways: all groups for programType, the first
        /// core group in smart mode, or the selection-update group for programType. The focus
        /// handler is detached during the rebuild, so clearing and appending nodes do not trigger
        /// scene selection or SelectedSoundTypeChanged.
        /// </summary>
        public void InitSoundTypes(ProgramTypeBaseType programType, bool smartMode)
        {
            this._programType = programType;
            this._smartMode = smartMode;
            this.treeListSoundType.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(this.treeListSoundType_FocusedNodeChanged);
            this.treeListSoundType.TreeLineStyle = CommonData.IsWizard ? LineStyle.Solid : LineStyle.Dot;
            this.treeListSoundType.BeginUnboundLoad();
            this.treeListSoundType.ClearNodes();
            if (this._showAllSoundGroups)
            {
                // Here the given programType is used, unlike the smart-mode branch, which always
                // asks for the core type.
                ISituationInfoGroup[] groupArray = this.IsSTT ? this.STT.GetSoundTypeGroups(programType) : this.AFT.GetSituationGroups(programType);
                if ((groupArray != null) && (groupArray.Length > 0))
                {
                    for (int i = 0; i < groupArray.Length; i++)
                    {
                        this.InitGroup(groupArray[i], -1);
                    }
                }
            }
            else if (this._smartMode)
            {
                // Only the first group is shown; FindSoundType's smart-mode search depends on this
                // layout.
                ISituationInfoGroup[] groupArray2 = this.IsSTT ? this.STT.GetSoundTypeGroups(ProgramTypeBaseType.SiemensCore) : this.AFT.GetSituationGroups(ProgramTypeBaseType.SiemensCore);
                if ((groupArray2 != null) && (groupArray2.Length > 0))
                {
                    this.InitGroup(groupArray2[0], -1);
                }
            }
            else if (this.IsSTT)
            {
                this.InitGroup(this.STT.GetSoundTypeSelectionUpdate(programType), -1);
            }
            else
            {
                this.InitGroup(this.AFT.GetSituationSelectionUpdate(programType), -1);
            }
            // All-groups mode keeps expand buttons and root lines so the user can browse.
            // Single-group mode shows its one group expanded and flat.
            if (this._showAllSoundGroups)
            {
                this.treeListSoundType.OptionsView.ShowButtons = true;
                this.treeListSoundType.OptionsView.ShowRoot = true;
            }
            else
            {
                // When only one group is shown, the root node is expanded and the expand buttons
                // and root line are hidden. If InitGroup skipped an unsupported or unavailable
                // group, the tree is empty and no node is expanded.
                if (this.treeListSoundType.Nodes.Count > 0)
                {
                    this.treeListSoundType.Nodes[0].Expanded = true;
                }
                this.treeListSoundType.OptionsView.ShowButtons = false;
                this.treeListSoundType.OptionsView.ShowRoot = false;
            }
            this.treeListSoundType.EndUnboundLoad();
            // Reattached only after EndUnboundLoad, so only focus changes made afterwards reach
            // UpdateSoundSelection.
            this.treeListSoundType.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeListSoundType_FocusedNodeChanged);
            // Refreshes the button image to match the current value of _showAllSoundGroups.
            this.UpdateCaption();
        }

        /// <summary>
        /// Appends a node for the group and then, recursively, for its sub-groups. A group that is
        /// unsupported or unavailable is skipped together with its whole subtree. A parentId of -1
        /// means a root node.
        /// </summary>
        private void InitGroup(ISituationInfoGroup group, int parentId)
        {
            if (group.HeadSituation.IsSupported && group.IsAvailable)
            {
                string soundTypeString;
                // Nodes.Count counts only root nodes, so in wizard mode, where every node is a
                // root, only the very first node appended gets the "Overall" label.
                if (CommonData.IsWizard && (this.treeListSoundType.Nodes.Count == 0))
                {
                    soundTypeString = GuiStrings.GetSoundTypeString("Overall");
                }
                else
                {
                    soundTypeString = GuiStrings.GetSoundTypeString(group.HeadSituation.SituationId);
                }
                // Only child nodes get the added-item suffix; root nodes never do.
                if (parentId != -1)
                {
                    if (group.HeadSituation.IsAddedItem)
                    {
                        soundTypeString = soundTypeString + " (iCOSI)";
                    }
                    else
                    {
                        int startIndex = soundTypeString.IndexOf(" (iCOSI)");
                        if (startIndex > 0)
                        {
                            soundTypeString.Remove(startIndex, (soundTypeString.Length - startIndex) - 1);
                        }
                    }
                }
                TreeListNode node = this.treeListSoundType.AppendNode(new object[] { soundTypeString }, parentId);
                // Every node carries its group in Tag; GetSituationInfoGroup and FindSoundType
                // depend on this.
                node.Tag = group;
                if (group.SubSituationGroup != null)
                {
                    for (int i = 0; i < group.SubSituationGroup.Length; i++)
                    {
                        // In wizard mode children are appended as roots, which flattens the tree
                        // in depth-first order. For example, head H with sub-groups S1 (which has
                        // a child T) and S2 gives the root order H, S1, T, S2.
                        this.InitGroup(group.SubSituationGroup[i], CommonData.IsWizard ? -1 : node.Id);
                    }
                }
            }
        }

        /// <summary>
        /// For each added item, finds the first top-level group other than the given one whose
        /// IsRepresentativeMember accepts that item. Any sub-group of the given group with that
        /// head id is marked unavailable, so InitGroup later leaves it out. Example: group G with
        /// sub-groups A and B, and an added item represented by top-level group B, makes sub-group
        /// B unavailable.
        /// </summary>
        private void MarkConflictingSoundTypeGroupItems(ISituationInfoGroup group, string[] addedItems)
        {
            if (((group != null) && (group.SubSituationGroup != null)) && (addedItems != null))
            {
                ISituationInfoGroup[] situationGroups = this.IsSTT ? this.STT.SoundTypeGroups : this.AFT.SituationGroups;
                string securityGroupId = null;
                for (int i = 0; i < addedItems.Length; i++)
                {
                    for (int j = 0; j < situationGroups.Length; j++)
                    {
                        if (!situationGroups[j].HeadSituation.SituationId.Equals(group.HeadSituation.SituationId) && situationGroups[j].IsRepresentativeMember(addedItems[i]))
                        {
                            securityGroupId = situationGroups[j].HeadSituation.SituationId;
                            for (int k = 0; k < group.SubSituationGroup.Length; k++)
                            {
                                if (group.SubSituationGroup[k].HeadSituation.SituationId.Equals(securityGroupId))
                                {
                                    group.SubSituationGroup[k].IsAvailable = false;
                                }
                            }
                            // Stops at the first representative group for this item; later groups
                            // are not checked for the same item.
                            break;
                        }
                    }
                }
            }
        }

        private void treeListSoundType_BeforeShowToolTip(object sender, ToolTipControllerShowEventArgs e)
        {
            // The tooltip is cleared first, so a cell without usable data shows nothing rather
            // than an earlier text.
            e.ToolTip = "";
            CellInfo selectedObject = e.SelectedObject as CellInfo;
            if (selectedObject != null)
            {
                // A tooltip text is produced only when the node's Tag is also an ISituationInfo;
                // for any other Tag the tooltip stays empty.
                ISituationInfo tag = selectedObject.RowInfo.Node.Tag as ISituationInfo;
                if (tag != null)
                {
                    e.ToolTip = GuiStrings.GetSoundTypeToolTip(tag.SituationId);
                }
            }
        }

        private void treeListSoundType_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            this.UpdateSoundSelection();
        }

        private void UpdateCaption()
        {
            // The button shows a minus image while all groups are shown and a plus image while one
            // group is shown.
            this.captionPanel.ButtonImage = GuiTools.GetImage("ImagesMisc." + (this._showAllSoundGroups ? "var_minus.png" : "var_plus.png"));
        }
        /// <summary>
        /// Chooses the audio sample for the focused sound type, preferring the session override and
        /// otherwise the interface default for the core program type. If a scene with that sample
        /// name exists, it is selected under the Base/Favorite category; if there is no sample at
        /// all, a warning is shown near the mouse.
        /// </summary>
        private void UpdateSelectedSoundSample()
        {
            if (this.SelectedSoundType != null)
            {
                string selectedSoundType = this.GetDefaultAudioSampleOverride(this.SelectedSoundType.SituationId);
                if (selectedSoundType == null)
                {
                    selectedSoundType = this.IsSTT ? this.STT.GetDefaultAudioSample(this.SelectedSoundType.SituationId, ProgramTypeBaseType.SiemensCore) : this.AFT.GetDefaultAudioSample(this.SelectedSoundType.SituationId, ProgramTypeBaseType.SiemensCore);
                }
                // The local program type starts as the stored one and, only when that equals the
                // core value, is replaced by the first automatically selected program type.
                ProgramTypeBaseType siemensCore = this._programType;
                if (siemensCore == ProgramTypeBaseType.SiemensCore)
                {
                    ushort[] programTypes;
                    if (this.IsSTT)
                    {
                        this.STT.GetAutoProgramSelectionUpdate(this.SelectedSoundType.SituationId, out programTypes);
                    }
                    else
                    {
                        this.AFT.GetAutoProgramSelectionUpdate(this.SelectedSoundType.SituationId, out programTypes);
                    }
                    // An empty result keeps the stored program type.
                    if (programTypes.Length > 0)
                    {
                        siemensCore = (ProgramTypeBaseType) programTypes[0];
                    }
                }
                if (selectedSoundType != null)
                {
                    // Scene selection is skipped when no SceneManager instance exists.
                    if (SceneManager.Instance != null)
                    {
                        SceneItem item = SceneManager.Instance.AllScenes.FindScene(selectedSoundType);
                        if (item != null)
                        {
                            SceneManager.Instance.SceneSelector.SelectedCategory = new CategoryItem(MainCategory.Base, SubCategory.Favorite);
                            SceneManager.Instance.SceneSelector.SelectedSceneName = item.Name;
                        }
                    }
                }
                else
                {
                    // The message appears 15 pixels to the right of the mouse pointer, with a
                    // width of 200 and a height of 0.
                    FloatingMessage.Show("No default sound sample defined\n for SoundTypeID:" + this.SelectedSoundType.SituationId, new Rectangle(Control.MousePosition + new Size(15, 0), new Size(200, 0)), MessageBoxIcon.Exclamation, AnchorStyles.Bottom);
                }
            }
        }

        /// <summary>
        /// The tree is refreshed first, then the scene is selected, and the event is raised last so
        /// that subscribers see the new scene.
        /// </summary>
        private void UpdateSoundSelection()
        {
            this.treeListSoundType.Update();
            this.UpdateSelectedSoundSample();
            if (this._selectedSoundTypeChanged != null)
            {
                this._selectedSoundTypeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Before Initialize, _interface is null, so this returns false and the AFT branches are
        /// used.
        /// </summary>
        private bool IsSTT
        {
            get
            {
                return (this._interface is ISoundTypeTuning);
            }
        }
        /// <summary>
        /// The head situation of the selected node's group, or null when no node is selected.
        /// </summary>
        [Browsable(false)]
        public ISituationInfo SelectedSoundType
        {
            get
            {
                if (this.treeListSoundType.SelectedNode == null)
                {
                    return null;
                }
                return this.GetSituationInfoGroup(this.treeListSoundType.SelectedNode).HeadSituation;
            }
        }

        /// <summary>
        /// The getter returns the selected node's group or null. The setter ignores null and
        /// focuses the node found by FindSoundType. When no node is found, it shows a floating
        /// message and leaves the selection unchanged.
        /// </summary>
        public ISituationInfoGroup SelectedSoundTypeGroup
        {
            get
            {
                if (this.treeListSoundType.SelectedNode == null)
                {
                    return null;
                }
                return this.GetSituationInfoGroup(this.treeListSoundType.SelectedNode);
            }
            set
            {
                if (value != null)
                {
                    TreeListNode node = this.FindSoundType(value);
                    if (node != null)
                    {
                        this.treeListSoundType.FocusedNode = node;
                        // Called explicitly as well, because focusing a node that already has
                        // focus raises no FocusedNodeChanged, and the sample and event still have
                        // to be refreshed.
                        this.UpdateSoundSelection();
                    }
                    else
                    {
                        FloatingMessage.Show("No default sound type defined\n for :" + value.HeadSituation.SituationId, new Rectangle(Control.MousePosition + new Size(15, 0), new Size(200, 0)), MessageBoxIcon.Exclamation, AnchorStyles.Bottom);
                    }
                }
            }
        }

        public string CaptionText
        {
            get
            {
                return this.captionPanel.Text;
            }
            set
            {
                this.captionPanel.Text = value;
            }
        }

        /// <summary>
        /// The designer writes CaptionText only when it differs from "Select Sound Type".
        /// </summary>
        private bool ShouldSerializeCaptionText()
        {
            return this.captionPanel.Text != "Select Sound Type";
        }

        public char CaptionNumber
        {
            get
            {
                return this.captionPanel.NumberingValue;
            }
            set
            {
                this.captionPanel.NumberingValue = value;
            }
        }

        /// <summary>
        /// The number is written only when numbering is enabled, since it is not shown otherwise.
        /// </summary>
        private bool ShouldSerializeCaptionNumber()
        {
            return this.captionPanel.EnableNumbering;
        }

        public bool CaptionEnableNumbering
        {
            get
            {
                return this.captionPanel.EnableNumbering;
            }
            set
            {
                this.captionPanel.EnableNumbering = value;
            }
        }

        /// <summary>
        /// Written only when true, so the default false value is left out of designer code.
        /// </summary>
        private bool ShouldSerializeCaptionEnableNumbering()
        {
            return this.captionPanel.EnableNumbering;
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization; it is passed straight to
        /// the caption panel.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RoundEdgeStyles RoundEdges
        {
            get
            {
                return this.captionPanel.RoundEdges;
            }
            set
            {
                this.captionPanel.RoundEdges = value;
            }
        }

        /// <summary>
        /// Checks Side.Sides in order and uses the first side that has a current fitting, returning
        /// the STT interface of that fitting's base program. Returns null when no side has a
        /// fitting.
        /// </summary>
        private ISoundTypeTuning STT
        {
            get
            {
                foreach (ESide eside in Side.Sides)
                {
                    Side side = (Side) eside;
                    IFittingNode currentFitting = FittingUtils.GetCurrentFitting(side);
                    if (currentFitting != null)
                    {
                        return currentFitting.GetProgramNode(currentFitting.BaseProgramId).STTInterface;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Same lookup as STT but returns the base program's AFT interface, or null when no side
        /// has a current fitting.
        /// </summary>
        private IAutomaticFineTuning AFT
        {
            get
            {
                foreach (ESide eside in Side.Sides)
                {
                    Side side = (Side) eside;
                    IFittingNode currentFitting = FittingUtils.GetCurrentFitting(side);
                    if (currentFitting != null)
                    {
                        return currentFitting.GetProgramNode(currentFitting.BaseProgramId).AFTInterface;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Setting the same value does nothing. A new value is saved under the key chosen by IsSTT
        /// and then rebuilds the tree with the stored program type and smart mode. The rebuild
        /// clears the focus, so callers that want to keep the selection have to restore it, as
        /// captionPanel_ButtonClick does.
        /// </summary>
        [Browsable(false)]
        public bool ShowAllSoundGroups
        {
            get
            {
                return this._showAllSoundGroups;
            }
            set
            {
                if (this._showAllSoundGroups != value)
                {
                    this._showAllSoundGroups = value;
                    GuiConfig.SetValue(this.IsSTT ? "STT.ShowAllSoundGroups" : "AFT.ShowAllSoundGroups", value);
                    this.InitSoundTypes(this._programType, this._smartMode);
                }
            }
        }
    }
}
