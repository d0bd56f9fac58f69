/*
 * Runs a dialog for editing per-entry text overrides (a header, a description and, for customer
 * entries, a program picture) kept in an ICustomResources store for one DictionaryOwner. The tree
 * on the left groups entries under "Programs" and "Miscellaneous" parent nodes, and each child
 * node's Tag holds a ResourceInfo snapshot of default and customized values. Selecting a child
 * fills the edit panel. Leaving a node, switching language, or OK first writes the panel back to
 * the store through CommitChangesCurrentResource, and then the Tag is rebuilt. OK persists the
 * store with CommitChanges and Cancel calls ReLoad. Handlers are detached while controls are
 * refilled, so that programmatic changes neither commit edits nor re-run selection logic.
 */
namespace ZalleRo.FittingApp.Fentanix {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.FittingApp.Fentanix;
    using ZalleRo.FittingApp.Fentanix.Reporting;
    using ZalleRo.AppFramework.CustomResources;
    using ZalleRo.AppFramework.BusinessTypes;
    using ZalleRo.FittingApp;
    using ZalleRo.AppFramework.Utils;
    using ZalleRo.AppPlatform.Reporting;
    using ZalleRo.AppPlatform.IAcP.Features;

    /// <summary>
    /// Startup order matters: the constructor records the owner and mode, OnLoad calls Initialize,
    /// and the first CurrentCultureInfo assignment in InitLanguage builds the tree and the edit
    /// panel.
    /// </summary>
    public class FormResourceCustomization : FormDialogBase {

        /// <summary>
        /// Headers are truncated to this length in GetResourceInfo, and the header text box uses it
        /// as its MaxLength, so stored defaults and typed text share one bound.
        /// </summary>
        private const int _maxHeaderLength = 50;
        /// <summary>
        /// The same bound for descriptions; for example, a 300-character default description is cut
        /// to its first 250 characters.
        /// </summary>
        private const int _maxDescriptionLength = 250;

        /// <summary>
        /// Cached store for the current culture; null means the next CustomizedResources access
        /// fetches it again, which the culture setter forces after a language switch.
        /// </summary>
        private ICustomResources _customizedResources;
        private iPfgReporting _iPfgReporting;
        private System.Globalization.CultureInfo _currentCultureInfo;
        /// <summary>
        /// Node whose ResourceInfo is being edited. It is always a second-level node, because
        /// BeforeFocusNode and the FocusedNodeChanged handler keep first-level nodes out.
        /// </summary>
        private TreeListNode _selectedNode;
        /// <summary>
        /// When true, the tree lists only filter keys that have a program item, so the
        /// Miscellaneous group is never created.
        /// </summary>
        private bool _showProgramsOnly;
        /// <summary>
        /// Points at comboBoxLanguageCustomer or comboBoxLanguageFitter depending on the owner;
        /// Initialize sets it before anything else reads it.
        /// </summary>
        private ZalleRo.AppPlatform.Gui.ComboBox _comboBoxLanguage;
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Label labelLanguage;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxLanguageCustomer;
        private ZalleRo.AppPlatform.Gui.Button buttonCancel;
        private ZalleRo.AppPlatform.Gui.Button buttonOK;
        private ZalleRo.AppPlatform.Gui.TextBox textBoxCustomizedHeader;
        private ZalleRo.AppPlatform.Gui.Button buttonResetToDefault;
        private System.Windows.Forms.ImageList imageListProgramPictures;
        private ZalleRo.AppPlatform.Gui.Label labelName;
        private ZalleRo.AppPlatform.Gui.Label labelProgramPicture;
        private ZalleRo.AppPlatform.Gui.TextBox textBoxCustomizedDescription;
        private ZalleRo.AppPlatform.Gui.Label labelInstruction;
        private ZalleRo.AppPlatform.Gui.TreeList treeListDefaultHeader;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSelectText;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnModified;
        private ZalleRo.AppPlatform.Gui.ImageComboBox imageComboBox;
        private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelModify;
        private ZalleRo.AppPlatform.Gui.Label labelCustomizeTextFor;
        private ZalleRo.AppPlatform.Gui.TableControl tableControl1;
        private ZalleRo.AppPlatform.Gui.RowControl rowControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl1;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl2;
        private ZalleRo.AppPlatform.Gui.ColumnControl columnControl3;
        private ZalleRo.AppPlatform.Gui.Panel panelCustomizeText;
        private ZalleRo.AppPlatform.Gui.Panel panelCustomerName;
        private ZalleRo.AppPlatform.Gui.Panel panelLanguage;
        private ZalleRo.AppPlatform.Gui.ComboBox comboBoxLanguageFitter;
        private ZalleRo.AppPlatform.Gui.Label label1;
        private ZalleRo.AppPlatform.Gui.Panel panelMain;
        private ZalleRo.AppPlatform.Gui.DropDownContainer dropDownContainer1;
        private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControl;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxSeparationLine;
        private ZalleRo.AppPlatform.Gui.ImageSet imageSetProgramSelector;
        private DictionaryOwner _customizedDictionaryOwner = DictionaryOwner.Fitter;
        /// <summary>
        /// Used both as the Tag that identifies a first-level node and as the suffix of its
        /// GuiStrings caption key, for example "Text.Miscellaneous".
        /// </summary>
        private string _miscellaneousNode = "Miscellaneous";
        private string _programNode = "Programs";
        /// <summary>
        /// Consumed once: UpdateDefaultResources resets it to Undefined after using it, so later
        /// rebuilds after a language change keep the user's selection instead.
        /// </summary>
        private ProgramSelectorID _initialSelectedProgramSelector = ProgramSelectorID.Undefined;

        /// <summary>
        /// Wires the dialog mode but loads no data; loading waits for OnLoad. Hot-track selection
        /// is turned off so that hovering over the picture drop-down does not fire
        /// imageListBoxControl_SelectedIndexChanged and close it.
        /// </summary>
        public FormResourceCustomization(DictionaryOwner customizedDictionaryOwner, ProgramSelectorID initialSelectedProgramSelector, bool showProgramsOnly) {
            InitializeComponent();
            _customizedDictionaryOwner = customizedDictionaryOwner;
            _initialSelectedProgramSelector = initialSelectedProgramSelector;
            _showProgramsOnly = showProgramsOnly;
            this.textBoxCustomizedHeader.MaxLength = _maxHeaderLength;
            this.textBoxCustomizedDescription.MaxLength = _maxDescriptionLength;
            this.imageListBoxControl.SetSelectedIndexOnHotTrack = false;
        }

        /// <summary>
        /// Chooses the language combo first, because InitLanguage binds and reads _comboBoxLanguage
        /// and would fail if it were unset.
        /// </summary>
        private void Initialize() {
            if (_customizedDictionaryOwner == DictionaryOwner.Customer) {
                _comboBoxLanguage = comboBoxLanguageCustomer;
            } else {
                _comboBoxLanguage = comboBoxLanguageFitter;
            }
            this.InitLanguage();
            this.LayoutControls();
        }

        /// <summary>
        /// Customer mode appends the patient's quoted first and last name to the caption label
        /// (giving text such as `... "First Last"`), hides the fitter language row, fills with the
        /// table and shrinks the form by that row's height. Fitter mode instead hides the
        /// customer-name panel and shrinks by its height.
        /// </summary>
        private void LayoutControls() {
            if (_customizedDictionaryOwner == DictionaryOwner.Customer) {
                IPersonalData personalData = FittingUtils.CurrentPatient.GetPersonalData();
                this.labelCustomizeTextFor.Text += string.Format(" \"{0} {1}\"", personalData.FirstName, personalData.LastName);
                this.panelLanguage.Visible = false;
                this.tableControl1.Dock = DockStyle.Fill;
                this.captionPanelModify.Text = GuiStrings.GetString("Text.CustomizeText");
                this.Text = GuiStrings.GetString("Text.CustomizeProgramNames");
                this.treeListColumnSelectText.Caption = GuiStrings.GetString("Text.SelectTextToCustomize");
                this.treeListColumnModified.Caption = GuiStrings.GetString("Text.Customized");
                this.buttonResetToDefault.Text = GuiStrings.GetString("Text.ResetCustomization");
                this.Height -= this.panelLanguage.Height;
            } else {
                this.panelCustomerName.Visible = false;
                this.panelCustomizeText.Dock = DockStyle.Fill;
                this.Height -= this.panelCustomerName.Height;
            }
        }

        /// <summary>
        /// Builds the language list from all known languages. The entries are ordered by display
        /// name, since SortedList keys are sorted. The selection is preset to the configured UI
        /// language, or to index 0 if no entry's culture name matches it.
        /// </summary>
        private void InitLanguage() {
            if (_customizedDictionaryOwner == DictionaryOwner.Customer) {
                this.labelLanguage.Hide();
                _comboBoxLanguage.Hide();
            }
            // Detached while DataSource and SelectedIndex are set, so binding does not trigger a
            // culture switch. The explicit CurrentCultureInfo assignment at the end does the first
            // load instead.
            _comboBoxLanguage.SelectedIndexChanged -= new EventHandler(comboBoxLanguage_SelectedIndexChanged);
            // The settings lookup is given { "en" } as its fallback value.
            string currentUILanguage = ZalleRo.AppFramework.ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.ChinookLanguage, new string[] { "en" });
            ArrayList allLanguages = new ArrayList(Languages.Instance.AllChinookLanguages.Keys);
            ArrayList data = new ArrayList(allLanguages.Count);
            SortedList displayLanguages = Languages.Instance.GetDisplayLanguages((string[])allLanguages.ToArray(typeof(string)));
            int currentIndex = 0;
            foreach (string displayName in displayLanguages.Keys) {
                System.Globalization.CultureInfo cougarCultureInfo = displayLanguages[displayName] as System.Globalization.CultureInfo;
                data.Add(new ListEntry(displayName, cougarCultureInfo));
                if (cougarCultureInfo.Name == currentUILanguage) {
                    currentIndex = data.Count - 1;
                }
            }
            this._comboBoxLanguage.DataSource = data;
            this._comboBoxLanguage.DisplayMember = "Key";
            this._comboBoxLanguage.ValueMember = "Value";
            this._comboBoxLanguage.SelectedIndex = currentIndex;
            this._comboBoxLanguage.EndUpdate();
            this._comboBoxLanguage.SelectedIndexChanged += new EventHandler(comboBoxLanguage_SelectedIndexChanged);
            // Starting from a null culture, this assignment always passes the setter's inequality
            // test, so it builds the tree and the panel for the first time.
            this.CurrentCultureInfo = new System.Globalization.CultureInfo(currentUILanguage);
        }

        /// <summary>
        /// The setter's order is essential. Pending edits are committed to the old store under the
        /// old culture before the culture changes. The store cache is then dropped so that
        /// CustomizedResources refetches for the new culture, and the tree and the panel are
        /// rebuilt last.
        /// </summary>
        private System.Globalization.CultureInfo CurrentCultureInfo {
            get {
                return _currentCultureInfo;
            }
            set {
                // CultureInfo does not overload !=, so this compares references: any different
                // instance runs the commit and reload, even for the same culture name.
                if (_currentCultureInfo != value) {
                    CommitChangesCurrentResource();
                    _currentCultureInfo = value;
                    this.iPfgReporting.CultureInfo = _currentCultureInfo;
                    _customizedResources = null;
                    UpdateDefaultResources();
                    UpdateCustomizedResources();
                }
            }
        }

        /// <summary>
        /// Lazily asks the reporting object for the customisable entries of this dialog's owner;
        /// the cached result lives until the culture setter clears it.
        /// </summary>
        private ICustomResources CustomizedResources {
            get {
                if (_customizedResources == null) {
                    _customizedResources = iPfgReporting.GetCustomisableParagraphs(_customizedDictionaryOwner);
                }
                return _customizedResources;
            }
        }

        /// <summary>
        /// Created on first use; the culture setter pushes each new culture into it before the
        /// store is refetched.
        /// </summary>
        private iPfgReporting iPfgReporting {
            get {
                if (_iPfgReporting == null) {
                    _iPfgReporting = new iPfgReporting();
                }
                return _iPfgReporting;
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from the store's filter keys. The four tree handlers are
        /// detached first, so that clearing nodes and setting the selection do not commit stale
        /// panel text or re-enter selection.
        /// </summary>
        private void UpdateDefaultResources() {
            ICustomResources cr = this.CustomizedResources;
            List<string> keys = new List<string>();
            treeListDefaultHeader.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(treeListDefaultHeader_FocusedNodeChanged);
            treeListDefaultHeader.GetCustomCellFontStyle -= new GetCustomCellFontStyleHandler(treeListDefaultHeader_GetCustomCellFontStyle);
            treeListDefaultHeader.BeforeFocusNode -= new BeforeFocusNodeEventHandler(treeListDefaultHeader_BeforeFocusNode);
            treeListDefaultHeader.CustomDrawNodeCell -= new CustomDrawNodeCellEventHandler(treeListDefaultHeader_CustomDrawNodeCell);
            treeListDefaultHeader.ClearNodes();
            TreeListNode initialSelectedNode = null;
            // A key is skipped if an earlier entry already claimed it as its header, description
            // or picture key. This is why all three derived keys are added to the list below.
            foreach (KeyValuePair<string, IProgramItem> filterKey in cr.GetFilterKeys()) {
                if (keys.Contains(filterKey.Key)) {
                    continue;
                }
                if (_showProgramsOnly  &&  filterKey.Value == null) {
                    continue;
                }
                string descriptionKey = iPfgReportBuilderBase.GetDescriptionKey(filterKey.Key);
                string pictureKey = iPfgReportBuilderBase.GetPictureKey(filterKey.Key);

                keys.Add(filterKey.Key);
                keys.Add(descriptionKey);
                keys.Add(pictureKey);
                ResourceInfo rsrcInfo = GetResourceInfo(filterKey.Key, filterKey.Value);
                TreeListNode firstNode = null;
                int imageIdx = -1;
                if (rsrcInfo.ProgramItem != null) {
                    firstNode = GetFirstLevelNode(_programNode);
                    imageIdx = GetProgramSelectorImageIdx(rsrcInfo.ProgramItem.ProgramSelector);
                } else {
                    firstNode = GetFirstLevelNode(_miscellaneousNode);
                }
                // Column 0 shows the display header when one exists, otherwise the default header;
                // column 1 (the change marker) starts empty. The last argument is the state image
                // index, which CustomDrawNodeCell paints. Unknown selectors get -1 and show no
                // icon.
                TreeListNode treeListNode = treeListDefaultHeader.AppendNode(
                    new object[] { (rsrcInfo.DefaultHeaderDisplay == null ? rsrcInfo.DefaultHeader : rsrcInfo.DefaultHeaderDisplay), null },
                    firstNode.Id, -1, -1, imageIdx);
                treeListNode.Tag = rsrcInfo;
                if ( (_initialSelectedProgramSelector != ProgramSelectorID.Undefined)  &&  (rsrcInfo.ProgramItem != null)  &&  (_initialSelectedProgramSelector == rsrcInfo.ProgramItem.ProgramSelector) ) {
                    initialSelectedNode = treeListNode;
                    _initialSelectedProgramSelector = ProgramSelectorID.Undefined;
                }
            }
            treeListDefaultHeader.ExpandAll();
            // The tree has been cleared, so the old node object is looked up again by Id among the
            // new nodes. An initial program selector, if it matched an entry, takes priority.
            if (initialSelectedNode == null) {
                if (this.SelectedNode != null) {
                    this.SelectedNode = this.GetNode(this.SelectedNode.Id);
                }
            } else {
                this.SelectedNode = initialSelectedNode;
            }
            // Falls back to the first child of the first group. This expects the tree to hold at
            // least one entry at this point.
            if (this.SelectedNode == null) {
                this.SelectedNode = treeListDefaultHeader.Nodes.FirstNode.FirstNode;
            }

            treeListDefaultHeader.FocusedNodeChanged += new FocusedNodeChangedEventHandler(treeListDefaultHeader_FocusedNodeChanged);
            treeListDefaultHeader.GetCustomCellFontStyle += new GetCustomCellFontStyleHandler(treeListDefaultHeader_GetCustomCellFontStyle);
            treeListDefaultHeader.BeforeFocusNode += new BeforeFocusNodeEventHandler(treeListDefaultHeader_BeforeFocusNode);
            treeListDefaultHeader.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(treeListDefaultHeader_CustomDrawNodeCell);
            // Refreshes the change markers for every entry; the SelectedNode assignment above only
            // marks the focused one.
            UpdatedTreeListPicture();
        }

        /// <summary>
        /// Returns the existing top-level group whose Tag equals nodeName, or creates it with a
        /// localized caption. Groups therefore appear in the order their first entry is met.
        /// </summary>
        private TreeListNode GetFirstLevelNode(string nodeName) {
            foreach (TreeListNode node in treeListDefaultHeader.Nodes) {
                if (node.Level == 0  &&  node.Tag.ToString() == nodeName) {
                    return node;
                }
            }
            string text = GuiStrings.GetString("Text." + nodeName);
            TreeListNode newNode = treeListDefaultHeader.AppendNode(new object[] { text, null }, -1);
            newNode.Tag = nodeName;
            return newNode;
        }

        /// <summary>
        /// Searches only the two levels this tree uses: the groups, then their direct children. It
        /// returns null if the Id is gone.
        /// </summary>
        private TreeListNode GetNode(int nodeId) {
            foreach (TreeListNode node in treeListDefaultHeader.Nodes) {
                if (node.Id == nodeId) {
                    return node;
                }
            }
            for (int i = 0; i < treeListDefaultHeader.Nodes.Count; i++) {
                foreach (TreeListNode secondLevelNode in treeListDefaultHeader.Nodes[i].Nodes) {
                    if (secondLevelNode.Id == nodeId) {
                        return secondLevelNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Marker image placed in column 1 of any entry whose customized values differ from its
        /// defaults.
        /// </summary>
        private Image ImageResourceChanged {
            get {
                return Images.GetImage(16, Images.Names.ErrorSign16);
            }
        }

        /// <summary>
        /// Loads the current ResourceInfo into the edit panel with its handlers detached, so
        /// filling the boxes is not seen as a user edit. The picture chooser is shown only for
        /// Customer. It is enabled only for program items of type ProgramType, and the picture list
        /// is filled only in that case.
        /// </summary>
        private void UpdateCustomizedResources() {
            this.textBoxCustomizedHeader.TextChanged -= new EventHandler(textBoxCustomizedHeader_TextChanged);
            this.textBoxCustomizedDescription.TextChanged -= new EventHandler(textBoxCustomizedDescription_TextChanged);
            this.imageComboBox.SelectedValueChanged -= new EventHandler(imageComboBox_SelectedValueChanged);
            this.imageListBoxControl.SelectedIndexChanged -= new EventHandler(imageListBoxControl_SelectedIndexChanged);
            ResourceInfo rsrcInfo = this.CurrentResourceInfo;
            textBoxCustomizedHeader.Text = rsrcInfo.CustomizedHeader;
            textBoxCustomizedDescription.Text = rsrcInfo.CustomizedDescription;
            imageComboBox.Visible = (_customizedDictionaryOwner == DictionaryOwner.Customer);
            imageComboBox.Enabled = (_customizedDictionaryOwner == DictionaryOwner.Customer)  &&  (rsrcInfo.ProgramItem != null)  &&  (rsrcInfo.ProgramItem.Type == ProgramTypeBaseType.ProgramType);
            this.labelProgramPicture.Visible = (_customizedDictionaryOwner == DictionaryOwner.Customer);
            imageListBoxControl.Items.Clear();
            imageComboBox.Items.Clear();
            imageListProgramPictures.Images.Clear();
            ProgramPictureId pictureId = default(ProgramPictureId);
            if (imageComboBox.Enabled) {
                IResourceProviderNode resourceProviderNode = CommonData.FacadeRoot.GetResourceProviderNode();
                ProgramPictureId[] programPictureIds = resourceProviderNode.GetProgramPictureIdRange(rsrcInfo.ProgramItem, true);
                this.imageListBoxControl.ImageList = this.imageListProgramPictures;
                // Index i ties three lists together: the image in imageListProgramPictures, the
                // combo item's image index, and the list-box item. The combo item's Tag keeps the
                // picture id for commit and comparison.
                for (int i = 0; i < programPictureIds.Length; i++) {
                    this.imageListProgramPictures.Images.Add(resourceProviderNode.GetProgramPicture(programPictureIds[i], true, this.CurrentCultureInfo, out pictureId));
                    ImageComboBoxItem item = new ImageComboBoxItem("", i);
                    item.Tag = programPictureIds[i];
                    this.imageComboBox.Items.Add(item);
                    this.imageListBoxControl.Items.Add(null, i);
                }
                this.imageComboBox.ImageList = this.imageListProgramPictures;
                // Selects the picture whose id string equals the customized picture id. The
                // drop-down list mirrors that index, which is -1 when nothing matched.
                foreach (ImageComboBoxItem item in this.imageComboBox.Items) {
                    if (item.Tag.ToString() == rsrcInfo.CustomizedPictureId) {
                        this.imageComboBox.SelectedItem = item;
                        break;
                    }
                }
                this.imageListBoxControl.SelectedIndex = this.imageComboBox.SelectedIndex;
            }
            // Runs while the handlers are still detached, so the reset button and the marker
            // reflect the freshly loaded values.
            UpdateResetButton();
            this.textBoxCustomizedHeader.TextChanged += new EventHandler(textBoxCustomizedHeader_TextChanged);
            this.textBoxCustomizedDescription.TextChanged += new EventHandler(textBoxCustomizedDescription_TextChanged);
            this.imageComboBox.SelectedValueChanged += new EventHandler(imageComboBox_SelectedValueChanged);
            this.imageListBoxControl.SelectedIndexChanged += new EventHandler(imageListBoxControl_SelectedIndexChanged);
        }

        /// <summary>
        /// The cast is valid because only second-level nodes, whose Tag is a ResourceInfo, can
        /// become SelectedNode. Group Tags are strings.
        /// </summary>
        private ResourceInfo CurrentResourceInfo {
            get {
                if ( (this.SelectedNode != null)) {
                    return (ResourceInfo)this.SelectedNode.Tag;
                }
                return null;
            }
        }

        /// <summary>
        /// Builds a snapshot of default and customized values for one header key. Customer mode
        /// takes defaults from the Default-owner set, using a lookup key derived from the program
        /// item, and reads overrides in the invariant culture. Fitter mode takes defaults from this
        /// store in the current culture. Empty overrides then fall back to the defaults.
        /// </summary>
        private ResourceInfo GetResourceInfo(string headerKey, IProgramItem programItem) {
            ICustomResources cr = this.CustomizedResources;
            string currentDefaultHeader, currentDefaultDescription, currentDefaultPictureId;
            string customizedHeader, customizedDescription, customizedPictureKey, currentDefaultHeaderDisplay;
            string descriptionKey = iPfgReportBuilderBase.GetDescriptionKey(headerKey);
            string pictureKey = iPfgReportBuilderBase.GetPictureKey(headerKey);

            if (_customizedDictionaryOwner == DictionaryOwner.Customer) {
                ICustomResources fitterCustomResources = iPfgReporting.GetCustomisableParagraphs(DictionaryOwner.Default);
                string currentUiLanguage = Languages.Instance.CurrentUILanguage.Name;
                string langKey = headerKey;
                string langKeyDescription = descriptionKey;
                string langKeyPictureId = pictureKey;
                // For program items the default lookup uses a key computed from the item itself,
                // and the description and picture keys are derived from that key, not from
                // headerKey.
                if (programItem != null) {
                    langKey = GuiStrings.GetProgramItemKey(programItem, true, false);
                    langKeyDescription = iPfgReportBuilderBase.GetDescriptionKey(langKey);
                    langKeyPictureId = iPfgReportBuilderBase.GetPictureKey(langKey);
                }

                currentDefaultHeader = fitterCustomResources.GetString(langKey, null, DictionaryOwner.Fitter, this.CurrentCultureInfo);
                currentDefaultHeaderDisplay = fitterCustomResources.GetStringExplicit(langKey, DictionaryOwner.Default, this.CurrentCultureInfo);
                currentDefaultDescription = fitterCustomResources.GetString(langKeyDescription, null, DictionaryOwner.Fitter, this.CurrentCultureInfo);
                currentDefaultPictureId = fitterCustomResources.GetStringExplicit(langKeyPictureId, DictionaryOwner.Fitter, this.CurrentCultureInfo);

                // For qualifying program items on ITCT-or-higher, the variation is appended to the
                // display name only; for example, "Music" with variation "B" becomes "Music B".
                if ((programItem != null) && GuiOption.IsGreaterOrEqualThan(FamilyInfo.ITCT)   &&
                    programItem.Type == ProgramTypeBaseType.ProgramType                        &&
                    programItem.BaseType != ProgramTypeBaseType.NotDefined                     &&
                    programItem.ProgramSelector != ProgramSelectorID.Undefined) {
                    currentDefaultHeaderDisplay = string.Format("{0} {1}", currentDefaultHeaderDisplay, programItem.Variation);
                }

                // No stored default picture id, so the program item supplies one through the ref
                // parameter.
                if (currentDefaultPictureId == null && programItem != null) {
                    GuiImages.GetProgramItemPicture((IProgramItem)programItem, DictionaryOwner.Fitter, ref currentDefaultPictureId);
                }

                customizedHeader = cr.GetStringExplicit(headerKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                customizedDescription = cr.GetStringExplicit(descriptionKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                customizedPictureKey = cr.GetStringExplicit(pictureKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
            } else {
                // In fitter mode the display header and the default header come from the same
                // lookup, so both hold the same value.
                currentDefaultHeaderDisplay = cr.GetString(headerKey, null, DictionaryOwner.Default, this.CurrentCultureInfo);
                currentDefaultHeader = cr.GetString(headerKey, null, DictionaryOwner.Default, this.CurrentCultureInfo);
                currentDefaultDescription = cr.GetStringExplicit(descriptionKey, DictionaryOwner.Default, this.CurrentCultureInfo);
                currentDefaultPictureId = cr.GetStringExplicit(pictureKey, DictionaryOwner.Default, this.CurrentCultureInfo);

                if (currentDefaultPictureId == null && programItem != null) {
                    GuiImages.GetProgramItemPicture((IProgramItem)programItem, DictionaryOwner.Manufacturer, ref currentDefaultPictureId);
                }

                customizedHeader = cr.GetStringExplicit(headerKey, _customizedDictionaryOwner, this.CurrentCultureInfo);
                customizedDescription = cr.GetStringExplicit(descriptionKey, _customizedDictionaryOwner, this.CurrentCultureInfo);
                customizedPictureKey = cr.GetStringExplicit(pictureKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
            }

            // An empty override falls back to the default header. For qualifying program items
            // that default first gets the variation appended, and the appended form is also what
            // DefaultHeader keeps below.
            if (string.IsNullOrEmpty(customizedHeader)) {
                if ((programItem != null) && GuiOption.IsGreaterOrEqualThan(FamilyInfo.ITCT)   &&
                    programItem.Type == ProgramTypeBaseType.ProgramType                        &&
                    programItem.BaseType != ProgramTypeBaseType.NotDefined                     &&
                    programItem.ProgramSelector != ProgramSelectorID.Undefined) {
                    currentDefaultHeader = string.Format("{0} {1}", currentDefaultHeader, programItem.Variation);
                }
                customizedHeader = currentDefaultHeader;
            }
            if (string.IsNullOrEmpty(customizedDescription)) {
                customizedDescription = currentDefaultDescription;
            }
            if (string.IsNullOrEmpty(customizedPictureKey)) {
                customizedPictureKey = currentDefaultPictureId;
            }
            customizedDescription = iPfgReportBuilderBase.ReplaceCrNl(customizedDescription);
            currentDefaultDescription = iPfgReportBuilderBase.ReplaceCrNl(currentDefaultDescription);

            // Every text value is truncated to the text-box limits, so a reloaded snapshot
            // compares directly with what the boxes can show.
            return new ResourceInfo(headerKey, descriptionKey, pictureKey,
                LimitTextLength(currentDefaultHeader, _maxHeaderLength),
                LimitTextLength(currentDefaultDescription, _maxDescriptionLength),
                currentDefaultPictureId,
                LimitTextLength(customizedHeader, _maxHeaderLength), LimitTextLength(customizedDescription, _maxDescriptionLength), customizedPictureKey, programItem, LimitTextLength(currentDefaultHeaderDisplay, _maxHeaderLength));
        }

        /// <summary>
        /// Null passes through unchanged; for example, a 60-character header with maxLength 50
        /// returns its first 50 characters.
        /// </summary>
        private string LimitTextLength(string text, int maxLength) {
            if (text != null && text.Length > maxLength) {
                return text.Substring(0, maxLength);
            }
            return text;
        }

        /// <summary>
        /// Assigning the node also moves the tree's selection and reloads the edit panel. Callers
        /// that must not trigger FocusedNodeChanged detach it first, as UpdateDefaultResources
        /// does.
        /// </summary>
        private TreeListNode SelectedNode {
            get {
                return _selectedNode;
            }
            set {
                _selectedNode = value;
                this.treeListDefaultHeader.SelectedNode = _selectedNode;
                UpdateCustomizedResources();
            }
        }

        /// <summary>
        /// Customer overrides are read and written under the invariant culture, so they do not
        /// change with the selected language. Every other owner uses the current culture.
        /// </summary>
        private System.Globalization.CultureInfo CultureInfoFor(DictionaryOwner owner) {
            if (owner == DictionaryOwner.Customer) {
                return System.Globalization.CultureInfo.InvariantCulture;
            }
            return this.CurrentCultureInfo;
        }

        /// <summary>
        /// Writes the panel back for the current node, but only if its header key is a filter key.
        /// If any field differs from its default, or a manufacturer header exists in fitter mode,
        /// all fields are written. Otherwise all three overrides are removed. The node's Tag is
        /// then rebuilt from the store.
        /// </summary>
        private void CommitChangesCurrentResource() {
            if (CurrentResourceInfo != null) {
                ICustomResources cr = this.CustomizedResources;
                ResourceInfo rsrcInfo = this.CurrentResourceInfo;
                if (cr.IsInFilterKeys(rsrcInfo.HeaderKey)) {
                    bool isChange = false;
                    ImageComboBoxItem imageComboBoxItem = imageComboBox.SelectedItem as ImageComboBoxItem;
                    // The checks are chained with else-if, so the first difference decides. For
                    // example, an empty header box with an edited description counts as a change,
                    // and the empty header stored below then falls back to the default when
                    // reloaded.
                    if ( !string.IsNullOrEmpty(textBoxCustomizedHeader.Text) &&  rsrcInfo.DefaultHeader != textBoxCustomizedHeader.Text) {
                        isChange = true;
                    } else if ( !string.IsNullOrEmpty(textBoxCustomizedDescription.Text) && rsrcInfo.DefaultDescription != textBoxCustomizedDescription.Text) {
                        isChange = true;
                    } else if ((imageComboBoxItem != null) && imageComboBox.Enabled && rsrcInfo.DefaultPictureId != imageComboBoxItem.Tag.ToString()) {
                        isChange = true;
                    }
                    
                    if (isChange || HasFitterDefault) {
                        cr.SetResource(rsrcInfo.HeaderKey, textBoxCustomizedHeader.Text, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                        cr.SetResource(rsrcInfo.DescriptionKey, textBoxCustomizedDescription.Text, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                        if (imageComboBoxItem != null) {
                            cr.SetResource(rsrcInfo.PictureKey, imageComboBoxItem.Tag.ToString(), _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                        }
                        // Rebuilding the Tag keeps GetHasResourceChanged and the tree markers in
                        // step with what the store now holds.
                        this.SelectedNode.Tag = GetResourceInfo(rsrcInfo.HeaderKey, rsrcInfo.ProgramItem);
                    } else {
                        cr.RemoveResource(rsrcInfo.HeaderKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                        cr.RemoveResource(rsrcInfo.DescriptionKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                        cr.RemoveResource(rsrcInfo.PictureKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                        this.SelectedNode.Tag = GetResourceInfo(rsrcInfo.HeaderKey, rsrcInfo.ProgramItem);
                    }
                }
            }
        }

        /// <summary>
        /// True only in fitter mode, and only when a Manufacturer-owned header exists for the
        /// current key. It requires a current node, because it reads CurrentResourceInfo.HeaderKey
        /// without a null check.
        /// </summary>
        private bool HasFitterDefault {
            get {
                return (_customizedDictionaryOwner == DictionaryOwner.Fitter) && (!String.IsNullOrEmpty(this.CustomizedResources.GetStringExplicit(CurrentResourceInfo.HeaderKey, DictionaryOwner.Manufacturer, this.CultureInfoFor(_customizedDictionaryOwner))));
            }
        }

        /// <summary>
        /// Reset writes the default header as a fitter entry when a manufacturer header exists;
        /// otherwise it removes the header override. Description and picture overrides are always
        /// removed. The Tag and the panel are then reloaded.
        /// </summary>
        private void SetCurrentResourceToDefault() {
            ICustomResources cr = this.CustomizedResources;
            if (cr.IsInFilterKeys(CurrentResourceInfo.HeaderKey)) {
                if (HasFitterDefault) {
                    cr.SetResource(CurrentResourceInfo.HeaderKey, CurrentResourceInfo.DefaultHeader, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                } else {
                    cr.RemoveResource(CurrentResourceInfo.HeaderKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                }
                
                cr.RemoveResource(CurrentResourceInfo.DescriptionKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                cr.RemoveResource(CurrentResourceInfo.PictureKey, _customizedDictionaryOwner, this.CultureInfoFor(_customizedDictionaryOwner));
                this.SelectedNode.Tag = GetResourceInfo(CurrentResourceInfo.HeaderKey, CurrentResourceInfo.ProgramItem);
                UpdateCustomizedResources();
            }
        }

        /// <summary>
        /// Enables reset only while the panel differs from the defaults, and mirrors the same flag
        /// onto the focused node's marker.
        /// </summary>
        private void UpdateResetButton() {
            this.buttonResetToDefault.Enabled = this.HasCurrentResourceChanged;
            UpdatedTreeListPictureCurrentNode(this.buttonResetToDefault.Enabled);
        }

        /// <summary>
        /// Column 1 of the focused node receives the marker image or null. A focused node is
        /// expected to exist.
        /// </summary>
        private void UpdatedTreeListPictureCurrentNode(bool hasChanged) {
            TreeListNode currentNode = this.treeListDefaultHeader.FocusedNode;
            object image = null;
            if (hasChanged) {
                image = ImageResourceChanged;
            }
            currentNode.SetValue(1, image);
        }

        /// <summary>
        /// Recomputes every entry's marker from its stored snapshot rather than from the text
        /// boxes. Tree.Nodes holds root nodes, so the level test always passes.
        /// </summary>
        private void UpdatedTreeListPicture() {
            for (int i = 0; i < treeListDefaultHeader.Nodes.Count; i++) {
                if (treeListDefaultHeader.Nodes[i].Level == 0) {
                    for (int j = 0; j < treeListDefaultHeader.Nodes[i].Nodes.Count; j++) {
                        TreeListNode secondLevelNode = treeListDefaultHeader.Nodes[i].Nodes[j];
                        ResourceInfo resourceInfo = (ResourceInfo)secondLevelNode.Tag;
                        object image = null;
                        if (GetHasResourceChanged(resourceInfo)) {
                            image = ImageResourceChanged;
                        }
                        secondLevelNode.SetValue(1, image);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the live panel with the defaults. A null default header or description is never
        /// treated as changed. The picture counts only when one is selected and the chooser is
        /// enabled. For example, default "Speech" against typed "Speech " returns true.
        /// </summary>
        private bool HasCurrentResourceChanged {
            get {
                ResourceInfo rsrcInfo = this.CurrentResourceInfo;
                if ( (rsrcInfo.DefaultHeader != null)  &&  (textBoxCustomizedHeader.Text != rsrcInfo.DefaultHeader) ) {
                    return true;
                }
                if ( (rsrcInfo.DefaultDescription != null)  &&  (textBoxCustomizedDescription.Text != rsrcInfo.DefaultDescription) ) {
                    return true;
                }
                ImageComboBoxItem imageComboBoxItem = imageComboBox.SelectedItem as ImageComboBoxItem;
                
                if ( (imageComboBoxItem != null)  &&  imageComboBox.Enabled  &&  (rsrcInfo.DefaultPictureId != imageComboBoxItem.Tag.ToString()) ) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Compares stored strings with ordinal equality, so two nulls are equal while null and ""
        /// are not.
        /// </summary>
        private bool GetHasResourceChanged(ResourceInfo resourceInfo) {
            if (resourceInfo.DefaultHeader != resourceInfo.CustomizedHeader) {
                return true;
            }
            if (resourceInfo.DefaultDescription != resourceInfo.CustomizedDescription) {
                return true;
            }
            if (resourceInfo.DefaultPictureId != resourceInfo.CustomizedPictureId) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a program selector to a position in the ten-image imageSetProgramSelector. The
        /// power programs use positions 4 and 5 on ITCT-or-higher, and 6 and 7 otherwise. Other
        /// selectors return -1, meaning no icon.
        /// </summary>
        private int GetProgramSelectorImageIdx(ProgramSelectorID id) {
            switch (id) {
                case ProgramSelectorID.Program1:
                    return 0;
                case ProgramSelectorID.Program2:
                    return 1;
                case ProgramSelectorID.Program3:
                    return 2;
                case ProgramSelectorID.Program4:
                    return 3;
                case ProgramSelectorID.PowerProgram1:
                    if (GuiOption.IsGreaterOrEqualThan(FamilyInfo.ITCT)) {
                        return 4;
                    }
                    return 6;
                case ProgramSelectorID.PowerProgram2:
                    if (GuiOption.IsGreaterOrEqualThan(FamilyInfo.ITCT)) {
                        return 5;
                    }
                    return 7;
                case ProgramSelectorID.NoiseManager:
                    return 8;
                case ProgramSelectorID.DirectionalSound:
                    return 9;
            }
            return -1;
        }

        /// <summary>
        /// Top-level group rows are drawn bold and underlined.
        /// </summary>
        private void treeListDefaultHeader_GetCustomCellFontStyle(object sender, GetCustomCellFontStyleEventArgs e) {
            if (e.Node.Level == 0) {
                e.FontStyle |= FontStyle.Underline;
                e.FontStyle |= FontStyle.Bold;
            }
        }

        /// <summary>
        /// Paints the child node's state image at the row's left edge (x 0), in its native size, at
        /// the row's top.
        /// </summary>
        private void treeListDefaultHeader_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
            if (e.Node.StateImageIndex > -1 && e.Node.Level > 0) {
                Image stateImage = this.imageSetProgramSelector.Images[e.Node.StateImageIndex];
                Rectangle stateImageRect = new Rectangle(0, e.Bounds.Y, stateImage.Width, stateImage.Height);
                e.Graphics.DrawImage(stateImage, stateImageRect);
            }
        }

        /// <summary>
        /// Refusing focus on groups keeps SelectedNode on entries whose Tag is a ResourceInfo.
        /// </summary>
        private void treeListDefaultHeader_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e) {
            e.CanFocus = e.Node.Level > 0;
        }

        private void imageComboBox_SelectedValueChanged(object sender, EventArgs e) {
            UpdateResetButton();
        }

        private void textBoxCustomizedHeader_TextChanged(object sender, EventArgs e) {
            UpdateResetButton();
        }

        private void textBoxCustomizedDescription_TextChanged(object sender, EventArgs e) {
            UpdateResetButton();
        }

        /// <summary>
        /// Commits before switching, while SelectedNode and the text boxes still belong to the node
        /// being left. Reversing the order would write the old text onto the new entry.
        /// </summary>
        private void treeListDefaultHeader_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {
            CommitChangesCurrentResource();
            if ( (treeListDefaultHeader.SelectedNode != null)  &&  (treeListDefaultHeader.SelectedNode.Level > 0) ) {
                this.SelectedNode = treeListDefaultHeader.SelectedNode;
            }
        }

        /// <summary>
        /// A selection that is not a CultureInfo becomes null, which also differs by reference and
        /// triggers a reload.
        /// </summary>
        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e) {
            this.CurrentCultureInfo = this._comboBoxLanguage.SelectedValue as System.Globalization.CultureInfo;
        }

        private void buttonResetToDefault_Click(object sender, EventArgs e) {
            SetCurrentResourceToDefault();
        }

        /// <summary>
        /// Reloading the store discards every change committed to it since the dialog opened; the
        /// designer sets the Cancel dialog result.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            this.CustomizedResources.ReLoad();
        }

        /// <summary>
        /// The open panel is committed first, because it is written to the store only when the user
        /// leaves a node.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            CommitChangesCurrentResource();
            this.CustomizedResources.CommitChanges();
        }

        /// <summary>
        /// Mirrors the chosen picture into the combo, whose SelectedValueChanged handler refreshes
        /// the reset button, and then closes the drop-down.
        /// </summary>
        private void imageListBoxControl_SelectedIndexChanged(object sender, EventArgs e) {
            this.imageComboBox.SelectedIndex = this.imageListBoxControl.SelectedIndex;
            this.dropDownContainer1.Close();
        }

        /// <summary>
        /// The form is hidden during Initialize, so the resizing and the tree build are not shown
        /// step by step. Any exception is turned into a localized message box.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            try {
                base.OnLoad(e);
                this.Visible = false;
                this.Initialize();
                this.Visible = true;
            } catch (Exception ex) {
                MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the entry tree sits in the left table column, a 20-pixel gap
        /// column follows, and a 350-pixel column holds the caption panel with the customer-name
        /// and edit panels. The fitter language row sits above the table, and the dialog buttons
        /// carry the OK and Cancel results.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResourceCustomization));
            this.labelLanguage = new ZalleRo.AppPlatform.Gui.Label();
            this.comboBoxLanguageCustomer = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonOK = new ZalleRo.AppPlatform.Gui.Button();
            this.textBoxCustomizedHeader = new ZalleRo.AppPlatform.Gui.TextBox();
            this.buttonResetToDefault = new ZalleRo.AppPlatform.Gui.Button();
            this.treeListDefaultHeader = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumnSelectText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnModified = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageComboBox = new ZalleRo.AppPlatform.Gui.ImageComboBox();
            this.dropDownContainer1 = new ZalleRo.AppPlatform.Gui.DropDownContainer();
            this.imageListBoxControl = new DevExpress.XtraEditors.ImageListBoxControl();
            this.textBoxCustomizedDescription = new ZalleRo.AppPlatform.Gui.TextBox();
            this.labelProgramPicture = new ZalleRo.AppPlatform.Gui.Label();
            this.labelInstruction = new ZalleRo.AppPlatform.Gui.Label();
            this.labelName = new ZalleRo.AppPlatform.Gui.Label();
            this.imageListProgramPictures = new System.Windows.Forms.ImageList(this.components);
            this.captionPanelModify = new ZalleRo.AppPlatform.Gui.CaptionPanel();
            this.panelCustomerName = new ZalleRo.AppPlatform.Gui.Panel();
            this.groupBoxSeparationLine = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.labelCustomizeTextFor = new ZalleRo.AppPlatform.Gui.Label();
            this.panelCustomizeText = new ZalleRo.AppPlatform.Gui.Panel();
            this.tableControl1 = new ZalleRo.AppPlatform.Gui.TableControl();
            this.rowControl2 = new ZalleRo.AppPlatform.Gui.RowControl();
            this.columnControl1 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl2 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.columnControl3 = new ZalleRo.AppPlatform.Gui.ColumnControl();
            this.panelLanguage = new ZalleRo.AppPlatform.Gui.Panel();
            this.comboBoxLanguageFitter = new ZalleRo.AppPlatform.Gui.ComboBox();
            this.label1 = new ZalleRo.AppPlatform.Gui.Label();
            this.panelMain = new ZalleRo.AppPlatform.Gui.Panel();
            this.imageSetProgramSelector = new ZalleRo.AppPlatform.Gui.ImageSet(this.components);
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguageCustomer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListDefaultHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBox)).BeginInit();
            this.dropDownContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelModify)).BeginInit();
            this.captionPanelModify.SuspendLayout();
            this.panelCustomerName.SuspendLayout();
            this.panelCustomizeText.SuspendLayout();
            this.tableControl1.SuspendLayout();
            this.rowControl2.SuspendLayout();
            this.columnControl1.SuspendLayout();
            this.columnControl3.SuspendLayout();
            this.panelLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguageFitter)).BeginInit();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonCancel);
            this.panelDialogButtons.Controls.Add(this.buttonOK);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonOK, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
            // 
            // labelLanguage
            // 
            resources.ApplyResources(this.labelLanguage, "labelLanguage");
            this.labelLanguage.Name = "labelLanguage";
            // 
            // comboBoxLanguageCustomer
            // 
            resources.ApplyResources(this.comboBoxLanguageCustomer, "comboBoxLanguageCustomer");
            this.comboBoxLanguageCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguageCustomer.Name = "comboBoxLanguageCustomer";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Border3DColor = System.Drawing.Color.White;
            this.buttonCancel.BorderSize = 3;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Border3DColor = System.Drawing.Color.White;
            this.buttonOK.BorderSize = 3;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxCustomizedHeader
            // 
            resources.ApplyResources(this.textBoxCustomizedHeader, "textBoxCustomizedHeader");
            this.textBoxCustomizedHeader.Name = "textBoxCustomizedHeader";
            // 
            // buttonResetToDefault
            // 
            resources.ApplyResources(this.buttonResetToDefault, "buttonResetToDefault");
            this.buttonResetToDefault.Name = "buttonResetToDefault";
            this.buttonResetToDefault.UseVisualStyleBackColor = true;
            this.buttonResetToDefault.Click += new System.EventHandler(this.buttonResetToDefault_Click);
            // 
            // treeListDefaultHeader
            // 
            this.treeListDefaultHeader.Appearance.Empty.Options.UseBackColor = true;
            this.treeListDefaultHeader.Appearance.HeaderPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeListDefaultHeader.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnSelectText,
            this.treeListColumnModified});
            resources.ApplyResources(this.treeListDefaultHeader, "treeListDefaultHeader");
            this.treeListDefaultHeader.HeaderFontStyle = System.Drawing.FontStyle.Bold;
            this.treeListDefaultHeader.HoverNode = null;
            this.treeListDefaultHeader.IndicatorWidth = 4;
            this.treeListDefaultHeader.Name = "treeListDefaultHeader";
            this.treeListDefaultHeader.OptionsBehavior.Editable = false;
            this.treeListDefaultHeader.OptionsBehavior.ShowToolTips = false;
            this.treeListDefaultHeader.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListDefaultHeader.OptionsView.ShowFocusedFrame = false;
            this.treeListDefaultHeader.OptionsView.ShowHorzLines = false;
            this.treeListDefaultHeader.OptionsView.ShowIndicator = false;
            this.treeListDefaultHeader.OptionsView.ShowRoot = false;
            this.treeListDefaultHeader.OptionsView.ShowVertLines = false;
            this.treeListDefaultHeader.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            // 
            // treeListColumnSelectText
            // 
            resources.ApplyResources(this.treeListColumnSelectText, "treeListColumnSelectText");
            this.treeListColumnSelectText.FieldName = "treeListColumn1";
            this.treeListColumnSelectText.Name = "treeListColumnSelectText";
            this.treeListColumnSelectText.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // treeListColumnModified
            // 
            this.treeListColumnModified.AppearanceHeader.Options.UseTextOptions = true;
            this.treeListColumnModified.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            resources.ApplyResources(this.treeListColumnModified, "treeListColumnModified");
            this.treeListColumnModified.FieldName = "treeListColumn2";
            this.treeListColumnModified.Name = "treeListColumnModified";
            this.treeListColumnModified.OptionsColumn.AllowMoveToCustomizationForm = false;
            // 
            // imageComboBox
            // 
            this.imageComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.imageComboBox.DropDownContainer = this.dropDownContainer1;
            this.imageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.imageComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.imageComboBox, "imageComboBox");
            this.imageComboBox.Name = "imageComboBox";
            // 
            // dropDownContainer1
            // 
            this.dropDownContainer1.Controls.Add(this.imageListBoxControl);
            resources.ApplyResources(this.dropDownContainer1, "dropDownContainer1");
            this.dropDownContainer1.Name = "dropDownContainer1";
            // 
            // imageListBoxControl
            // 
            this.imageListBoxControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.imageListBoxControl, "imageListBoxControl");
            this.imageListBoxControl.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageListBoxControl.HotTrackItems = true;
            this.imageListBoxControl.ItemHeight = 35;
            this.imageListBoxControl.MultiColumn = true;
            this.imageListBoxControl.Name = "imageListBoxControl";
            // 
            // textBoxCustomizedDescription
            // 
            this.textBoxCustomizedDescription.AcceptsReturn = true;
            this.textBoxCustomizedDescription.AcceptsTab = true;
            resources.ApplyResources(this.textBoxCustomizedDescription, "textBoxCustomizedDescription");
            this.textBoxCustomizedDescription.Name = "textBoxCustomizedDescription";
            // 
            // labelProgramPicture
            // 
            resources.ApplyResources(this.labelProgramPicture, "labelProgramPicture");
            this.labelProgramPicture.Name = "labelProgramPicture";
            // 
            // labelInstruction
            // 
            resources.ApplyResources(this.labelInstruction, "labelInstruction");
            this.labelInstruction.Name = "labelInstruction";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // imageListProgramPictures
            // 
            this.imageListProgramPictures.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListProgramPictures, "imageListProgramPictures");
            this.imageListProgramPictures.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // captionPanelModify
            // 
            this.captionPanelModify.ButtonImage = null;
            this.captionPanelModify.CaptionInflateSize = new System.Drawing.Size(2, 2);
            this.captionPanelModify.Controls.Add(this.panelCustomerName);
            this.captionPanelModify.Controls.Add(this.panelCustomizeText);
            resources.ApplyResources(this.captionPanelModify, "captionPanelModify");
            this.captionPanelModify.Name = "captionPanelModify";
            this.captionPanelModify.TextHeight = 20;
            // 
            // panelCustomerName
            // 
            resources.ApplyResources(this.panelCustomerName, "panelCustomerName");
            this.panelCustomerName.Controls.Add(this.groupBoxSeparationLine);
            this.panelCustomerName.Controls.Add(this.comboBoxLanguageCustomer);
            this.panelCustomerName.Controls.Add(this.labelCustomizeTextFor);
            this.panelCustomerName.Controls.Add(this.labelLanguage);
            this.panelCustomerName.Name = "panelCustomerName";
            // 
            // groupBoxSeparationLine
            // 
            resources.ApplyResources(this.groupBoxSeparationLine, "groupBoxSeparationLine");
            this.groupBoxSeparationLine.BorderSize = 1;
            this.groupBoxSeparationLine.Name = "groupBoxSeparationLine";
            this.groupBoxSeparationLine.RoundEdges = ZalleRo.AppPlatform.Gui.RoundEdgeStyles.NoEdge;
            this.groupBoxSeparationLine.TabStop = false;
            // 
            // labelCustomizeTextFor
            // 
            resources.ApplyResources(this.labelCustomizeTextFor, "labelCustomizeTextFor");
            this.labelCustomizeTextFor.FontStyle = System.Drawing.FontStyle.Bold;
            this.labelCustomizeTextFor.Name = "labelCustomizeTextFor";
            // 
            // panelCustomizeText
            // 
            resources.ApplyResources(this.panelCustomizeText, "panelCustomizeText");
            this.panelCustomizeText.Controls.Add(this.dropDownContainer1);
            this.panelCustomizeText.Controls.Add(this.textBoxCustomizedHeader);
            this.panelCustomizeText.Controls.Add(this.labelName);
            this.panelCustomizeText.Controls.Add(this.textBoxCustomizedDescription);
            this.panelCustomizeText.Controls.Add(this.labelInstruction);
            this.panelCustomizeText.Controls.Add(this.imageComboBox);
            this.panelCustomizeText.Controls.Add(this.labelProgramPicture);
            this.panelCustomizeText.Controls.Add(this.buttonResetToDefault);
            this.panelCustomizeText.Name = "panelCustomizeText";
            // 
            // tableControl1
            // 
            resources.ApplyResources(this.tableControl1, "tableControl1");
            this.tableControl1.Controls.Add(this.rowControl2);
            this.tableControl1.Name = "tableControl1";
            this.tableControl1.Rows.Add(this.rowControl2);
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
            this.columnControl1.Controls.Add(this.treeListDefaultHeader);
            this.columnControl1.Name = "columnControl1";
            // 
            // columnControl2
            // 
            resources.ApplyResources(this.columnControl2, "columnControl2");
            this.columnControl2.Name = "columnControl2";
            this.columnControl2.WidthPixel = 20;
            this.columnControl2.WidthTypInt = 2;
            // 
            // columnControl3
            // 
            resources.ApplyResources(this.columnControl3, "columnControl3");
            this.columnControl3.Controls.Add(this.captionPanelModify);
            this.columnControl3.Name = "columnControl3";
            this.columnControl3.WidthPixel = 350;
            this.columnControl3.WidthTypInt = 2;
            // 
            // panelLanguage
            // 
            this.panelLanguage.Controls.Add(this.comboBoxLanguageFitter);
            this.panelLanguage.Controls.Add(this.label1);
            resources.ApplyResources(this.panelLanguage, "panelLanguage");
            this.panelLanguage.Name = "panelLanguage";
            // 
            // comboBoxLanguageFitter
            // 
            this.comboBoxLanguageFitter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxLanguageFitter, "comboBoxLanguageFitter");
            this.comboBoxLanguageFitter.Name = "comboBoxLanguageFitter";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Controls.Add(this.panelLanguage);
            this.panelMain.Controls.Add(this.tableControl1);
            this.panelMain.Name = "panelMain";
            // 
            // imageSetProgramSelector
            // 
            this.imageSetProgramSelector.Images.AddRange(new System.Drawing.Image[] {
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images"))),
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images1"))),
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images2"))),
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images3"))),
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images4"))),
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images5"))),
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images6"))),
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images7"))),
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images8"))),
                ((System.Drawing.Image)(resources.GetObject("imageSetProgramSelector.Images9")))});
            this.imageSetProgramSelector.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // FormResourceCustomization
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelMain);
            this.Name = "FormResourceCustomization";
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguageCustomer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListDefaultHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBox)).EndInit();
            this.dropDownContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPanelModify)).EndInit();
            this.captionPanelModify.ResumeLayout(false);
            this.panelCustomerName.ResumeLayout(false);
            this.panelCustomizeText.ResumeLayout(false);
            this.panelCustomizeText.PerformLayout();
            this.tableControl1.ResumeLayout(false);
            this.rowControl2.ResumeLayout(false);
            this.columnControl1.ResumeLayout(false);
            this.columnControl3.ResumeLayout(false);
            this.panelLanguage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxLanguageFitter)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Snapshot of one entry: its three store keys, the defaults, the values in effect
        /// (customized or defaulted), the program item and the display header. It has no setters,
        /// so updates replace the node's Tag with a new instance.
        /// </summary>
        private class ResourceInfo : ICloneable {
            private string _headerKey;
            private string _descriptionKey;
            private string _pictureKey;

            private string _defaultHeader;
            private string _defaultDescription;
            private string _defaultPictureId;
            private string _customizedHeader;
            private string _customizedDescription;
            private string _customizedPictureId;

            private IProgramItem _programItem;
            /// <summary>
            /// Text shown in the tree, which may carry an appended variation; in fitter mode it
            /// equals the default header.
            /// </summary>
            private string _defaultHeaderDisplay;

            public ResourceInfo(string headerKey, string descriptionKey, string pictureKey, string defaultHeader, string defaultDescription, string defaultPictureId, string customizedHeader, string customizedDescription, string customizedPictureId, IProgramItem programItem, string defaultHeaderDisplay) {
                _headerKey = headerKey;
                _descriptionKey = descriptionKey;
                _pictureKey = pictureKey;

                _defaultHeader = defaultHeader;
                _defaultDescription = defaultDescription;
                _defaultPictureId = defaultPictureId;
                _customizedHeader = customizedHeader;
                _customizedDescription = customizedDescription;
                _customizedPictureId = customizedPictureId;
                _programItem = programItem;
                _defaultHeaderDisplay = defaultHeaderDisplay;
            }

            /// <summary>
            /// Copies every field by reference; the program item object is shared with the source.
            /// </summary>
            public ResourceInfo(ResourceInfo resourceInfo)
                : this(resourceInfo.HeaderKey, resourceInfo.DescriptionKey, resourceInfo.PictureKey,
                resourceInfo.DefaultHeader, resourceInfo.DefaultDescription, resourceInfo.DefaultPictureId,
                resourceInfo.CustomizedHeader, resourceInfo.CustomizedDescription, resourceInfo.CustomizedPictureId, resourceInfo.ProgramItem, resourceInfo.DefaultHeaderDisplay) {
            }

            public object Clone() {
                return new ResourceInfo(this);
            }

            public string HeaderKey {
                get {
                    return _headerKey;
                }
            }

            public string DescriptionKey {
                get {
                    return _descriptionKey;
                }
            }

            public string PictureKey {
                get {
                    return _pictureKey;
                }
            }

            public string DefaultHeader {
                get {
                    return _defaultHeader;
                }
            }

            public string DefaultDescription {
                get {
                    return _defaultDescription;
                }
            }

            public string DefaultPictureId {
                get {
                    return _defaultPictureId;
                }
            }

            public string CustomizedHeader {
                get {
                    return _customizedHeader;
                }
            }

            public string CustomizedDescription {
                get {
                    return _customizedDescription;
                }
            }

            public string CustomizedPictureId {
                get {
                    return _customizedPictureId;
                }
            }

            public IProgramItem ProgramItem {
                get {
                    return _programItem;
                }
            }

            public string DefaultHeaderDisplay {
                get {
                    return _defaultHeaderDisplay;
                }
            }
        }
    }
}
