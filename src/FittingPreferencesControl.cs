/*
 * Shows fitting preferences for one or more fitting modes in a tree: root rows are preference
 * groups, leaf rows are single preferences, and each column after the name column holds one mode's
 * values as PreferenceEntry objects. An Init method must run first; it builds the rows once, tags
 * the value columns with their modes and fills the cells through SetValueOperation. Editors chosen
 * in CustomNodeCellEdit change only those entries, and ApplyPreferenceChanges later writes the
 * differing ones back per mode. The popup and combo handlers keep the program assignment, startup
 * program and automatic-in-toggle rows consistent, while tooltips, bold text and the changed-only
 * filter compare entries with factory defaults.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Fitting Preferences Control for Junior Mode
    /// </summary>
    public class FittingPreferencesControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Text returned by GetStringRange when a preference has no range at all.
        /// </summary>
        private const string _Undefined = "<undef>";
        /// <summary>
        /// Modes last passed to the array overload of InitPreferenceValues. UpdateLayout reads them
        /// to decide whether the junior help labels show, and null means they show.
        /// </summary>
        private FittingMode[] _modes;
        /// <summary>
        /// Editor cache keyed by preference. It is also stored in the tree's Tag, so the static
        /// ResetValue can drop an entry after it replaces a cell's value.
        /// </summary>
        private EditorDictionary _editors = new EditorDictionary();
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hit info captured on right-click. The context menu handlers read its node and column
        /// after the menu has opened.
        /// </summary>
        private TreeListHitInfo _hitInfo;
        /// <summary>
        /// Tracks what ExpandAll and CollapseAll last did, so each acts only when the flag says the
        /// tree is in the other state.
        /// </summary>
        private bool _allCollapsed = true;
        private bool _showInstructionLabels = true;
        /// <summary>
        /// When set, FilterNode hides leaf rows whose visible value cells all hold default values.
        /// </summary>
        private bool _showChangedValuesOnly;
        /// <summary>
        /// Cell whose tooltip is showing. It is kept so the tooltip is not rebuilt while the mouse
        /// stays in the same cell, and so the old cell is repainted when the hover moves.
        /// </summary>
        private TreeListHitInfo _saveHitInfo;
        /// <summary>
        /// Single shared popup editor for the program assignment row, created on first use.
        /// </summary>
        private RepositoryItemProgramAssignments _repItemProgramAssignments;
        private ZalleRo.AppPlatform.Gui.TreeList treeListPrefs;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn0;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private BarButtonItem barButtonItemReset;
        private BarButtonItem barButtonItemEdit;
        private BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private ZalleRo.AppPlatform.Gui.Button buttonResetAll;
        private ZalleRo.AppPlatform.Gui.Button buttonCollapseExpand;
        private ZalleRo.AppPlatform.Gui.Button buttonShowChangedValuesOnly;
        private System.Windows.Forms.ToolTip toolTip1;
        private ImageSet imageSetToolBar;
        private ImageSet imageSet2;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private ZalleRo.AppPlatform.Gui.Panel panelToolBar;
        /// <summary>
        /// These three ids mark the rows that the program assignment popup, the startup combo and
        /// the toggle combo read and update together.
        /// </summary>
        private static readonly PreferenceId ProgramAssignmentsId = PreferenceIdProgramManagement.PreferredPrograms;
        private static readonly PreferenceId StartUpProgramId = PreferenceIdProgramManagement.StartUpProgram;
        private static readonly PreferenceId AutomaticProgramInToggleSequenceId = PreferenceIdHiOption.AutomaticProgramInToggleSequence;
        private PopupContainerControl popupContainerProgamAssignments;
        private LabelControl labelControl4;
        private SimpleButton popupContainerButtonCancel;
        private SimpleButton popupContainerButtonOk;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private ComboBoxEdit comboBoxPrio3;
        private ComboBoxEdit comboBoxPrio2;
        private ComboBoxEdit comboBoxPrio1;
        private LabelControl labelControl5;
        private RadioGroup radioGroupStartup;
        private ZalleRo.AppPlatform.Gui.Label labelChangeJuniorMode;
        private ZalleRo.AppPlatform.Gui.Label labelJuniorModeHelp;
        private ZalleRo.AppPlatform.Gui.Label labelJuniorModeDefaults;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBoxProgramAssignments;
        /// <summary>
        /// Order of the root group rows used by treeListPrefs_CompareNodeValues. A displayed type
        /// missing here, such as the data logging group, gets no custom position.
        /// </summary>
        private static Type[] _sortTable = new Type[] { typeof( PreferenceIdCalculation ), typeof( PreferenceIdProgramOption ), typeof( PreferenceIdProgramManagement ), typeof( PreferenceIdHiOption ) };
        private ZalleRo.AppPlatform.Gui.CheckBox checkBoxUseIPFGDefaults;

        // If this is true the intersect range is used
        // Otherwise the Factory default range is used
        private static bool UseIntersectRange = false;

        /// <summary>
        /// Class to save preference values
        /// </summary>
        public class SavePreferenceOperation : TreeListOperation
        {
            private IPreferenceCollection _prefs;
            private DevExpress.XtraTreeList.Columns.TreeListColumn _column;

            /// <summary>
            /// The constructor of SavePreferenceOperation
            /// </summary>
            public SavePreferenceOperation(IPreferenceCollection prefs, DevExpress.XtraTreeList.Columns.TreeListColumn column)
            {
                _prefs = prefs;
                _column = column;
            }

            /// <summary>
            /// Execute this operation
            /// </summary>
            public override void Execute(TreeListNode node)
            {
                // Runs for every node. Group rows and rows without an entry in this column give
                // null and are skipped.
                PreferenceEntry pe = GetPreferenceEntry(node, _column);
                // Only preferences that currently have a value are written, and only when the
                // edited entry differs from the stored value per IsEqualValue, so unchanged rows
                // cause no write.
                if ( pe != null && pe.Preference.HasValue )
                {
                    if (IsEqualValue(pe.Value,
                        pe.Preference.NullableValue) == false)
                        _prefs.SetPreferenceValue(pe.Preference.Id, pe.Value);
                }
            }
        }

        /// <summary>
        /// Class to set preference values
        /// </summary>
        public class SetValueOperation : TreeListOperation
        {
            private IPreferenceCollection _prefs;
            private DevExpress.XtraTreeList.Columns.TreeListColumn _column;

            /// <summary>
            /// The constructor of SetValueOperation
            /// </summary>
            public SetValueOperation(IPreferenceCollection prefs, DevExpress.XtraTreeList.Columns.TreeListColumn column)
            {
                _prefs = prefs;
                _column = column;
            }

            /// <summary>
            /// Execute this operation
            /// </summary>
            public override void Execute(TreeListNode node)
            {
                // Root group rows never hold a preference, so only deeper rows are filled.
                if (node.Level > 0)
                {
                    PreferenceId prefId = GetNodeTag(node).PreferenceId;
                    // The intermediate program rows under the program options group carry no id
                    // and are skipped as well.
                    if (prefId != null)
                    {
                        IPreference pref = _prefs.GetPreference(prefId);
                        // Each cell gets a new entry wrapping this mode's preference and its
                        // current value, replacing whatever entry was there before.
                        SetNodeValue(node, _column, new PreferenceEntry(pref));
                    }
                }
            }
        }

        /// <summary>
        /// Class to reset changed values
        /// </summary>
        public class ResetAllPreferenceOperation : TreeListOperation
        {
            private int _count;
            private DevExpress.XtraTreeList.Columns.TreeListColumn _column;

            /// <summary>
            /// The constructor of ResetAllPreferenceOperation
            /// </summary>
            public ResetAllPreferenceOperation(DevExpress.XtraTreeList.Columns.TreeListColumn column)
            {
                _column = column;
            }

            /// <summary>
            /// Execute this operation
            /// </summary>
            public override void Execute(TreeListNode node)
            {
                PreferenceEntry pe = GetPreferenceEntry(node, _column);
                // Resets and counts only entries that differ from the factory default. Rows with
                // no entry, and preferences without a value, count as default and are left alone.
                if (pe != null && pe.IsDefaultValue() == false)
                {
                    ResetValue(node, _column);
                    _count++;
                }
            }

            /// <summary>
            /// Returns a count of reset preference values
            /// </summary>
            public int Count
            {
                get { return _count; }
            }
        }

        /// <summary>
        /// Class to count changed values
        /// </summary>
        public class CountChangedPreferenceOperation : TreeListOperation
        {
            private int _count;
            private DevExpress.XtraTreeList.Columns.TreeListColumn _column;

            /// <summary>
            /// The constructor of CountChangedPreferenceOperation
            /// </summary>
            public CountChangedPreferenceOperation(DevExpress.XtraTreeList.Columns.TreeListColumn column)
            {
                _column = column;
            }

            /// <summary>
            /// Execute this operation
            /// </summary>
            public override void Execute(TreeListNode node)
            {
                PreferenceEntry pe = GetPreferenceEntry(node, _column);
                // Same test as ResetAllPreferenceOperation but changes nothing, so the reset
                // dialog can show the count before asking.
                if (pe != null && pe.IsDefaultValue() == false)
                {
                    _count++;
                }
            }

            /// <summary>
            /// Returns a count of changed preference values
            /// </summary>
            public int Count
            {
                get { return _count; }
            }
        }

        /// <summary>
        /// Class to find node by preference id
        /// </summary>
        public class FindNodeByPreferenceIdOperation : TreeListOperation
        {
            private PreferenceId _prefId;
            private TreeListNode _targetNode;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="prefId"></param>
            public FindNodeByPreferenceIdOperation(PreferenceId prefId)
            {
                _prefId = prefId;
            }

            /// <summary>
            /// Execute
            /// </summary>
            /// <param name="node"></param>
            public override void Execute(TreeListNode node)
            {
                // GetNodeTag attaches an empty tag to any node that lacks one, so this search
                // leaves every visited row tagged.
                PreferenceId prefId = GetNodeTag(node).PreferenceId;
                // Ids are compared with ==, and the first matching node is kept.
                if (prefId == _prefId)
                {
                    _targetNode = node;
                }
            }

            /// <summary>
            /// Can continue iteration
            /// </summary>
            /// <param name="node"></param>
            /// <returns></returns>
            public override bool CanContinueIteration(TreeListNode node)
            {
                // Once a node is found, iteration stops and later nodes are not visited.
                return _targetNode != null ? false : base.CanContinueIteration(node);
            }

            /// <summary>
            /// Target Node
            /// </summary>
            public TreeListNode TargetNode
            {
                get { return _targetNode; }
            }
        }

        /// <summary>
        /// Repository item to edit a list of programs
        /// </summary>
        public class RepositoryItemProgramAssignments : RepositoryItemPopupContainerEdit
        {
            private PreferenceEntry _preferenceEntry;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="entry"></param>
            public RepositoryItemProgramAssignments(PreferenceEntry entry)
            {
                // The entry given here backs the PreferenceEntry property. The shared instance
                // keeps the entry it was first created with.
                _preferenceEntry = entry;
                // Neither focus loss nor outside clicks close the popup, so it closes only through
                // its OK and Cancel buttons.
                this.CloseOnLostFocus = false;
                this.CloseOnOuterMouseClick = false;
                this.PopupSizeable = false;
                this.ShowPopupCloseButton = false;
            }

            /// <summary>
            /// Preference Entry
            /// </summary>
            public PreferenceEntry PreferenceEntry
            {
                get { return _preferenceEntry; }
            }
        }

        /// <summary>
        /// Numeric cell editor that edits its PreferenceEntry in place. Down and Up step the value
        /// within MinValue..MaxValue, Plus clears it to no value, and the parse handler hands the
        /// entry itself back to the cell.
        /// </summary>
        class RepositoryItemNumericEdit : RepositoryItemButtonEdit
        {
            PreferenceEntry _preferenceEntry;
            private int _minValue;
            /// <summary>
            /// These defaults apply when CustomNodeCellEdit finds no integer range: 0..100 in steps
            /// of 1.
            /// </summary>
            private int _maxValue = 100;
            private int _increment = 1;

            public RepositoryItemNumericEdit(PreferenceEntry preferenceEntry)
            {
                _preferenceEntry = preferenceEntry;
                // Replaces the default buttons with three (Down, Up and Plus, in that order),
                // which ButtonClick tells apart by kind.
                this.Buttons.Clear();
                this.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
                });
                // No mask, so the text can hold the localized no-value string as well as digits.
                this.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;

                this.CustomDisplayText += new CustomDisplayTextEventHandler(RepositoryItemNumericEdit_CustomDisplayText);
                this.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.RepositoryItemNumericEdit_FormatEditValue);
                this.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.RepositoryItemNumericEdit_ParseEditValue);
                this.ButtonClick += new ButtonPressedEventHandler(RepositoryItemNumericEdit_ButtonClick);
                Validating += new System.ComponentModel.CancelEventHandler(RepositoryItemNumericEdit_Validating);
            }

            /// <summary>
            /// Min Value
            /// </summary>
            public Int32 MinValue
            {
                get { return _minValue; }
                set { _minValue = value; }
            }

            /// <summary>
            /// Max Value
            /// </summary>
            public Int32 MaxValue
            {
                get { return _maxValue; }
                set { _maxValue = value; }
            }

            /// <summary>
            /// Increment
            /// </summary>
            public Int32 Increment
            {
                get { return _increment; }
                set { _increment = value; }
            }

            private void IncrementValue()
            {
                // Convert.ToInt32 gives 0 for a null value, so stepping up from no value starts at
                // 0. Example: value 98, step 5 and max 100 give min(100, 103) = 100.
                _preferenceEntry.Value = Math.Min(_maxValue, Convert.ToInt32(_preferenceEntry.Value) + _increment);   
            }

            private void DecrementValue()
            {
                // Example: value 2, step 5 and min 0 give max(0, -3) = 0.
                _preferenceEntry.Value = Math.Max(_minValue, Convert.ToInt32(_preferenceEntry.Value) - _increment);
            }

            private void ResetToNullValue()
            {
                _preferenceEntry.Value = null;
            }

            private void RepositoryItemNumericEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
            {
                DevExpress.XtraEditors.BaseEdit edit = sender as DevExpress.XtraEditors.BaseEdit;
                Int32 val;
                // Text that is not an integer is accepted only if it equals the localized no-value
                // string, which clears the value. Any other text cancels validation, so the edit
                // is not taken.
                if (Int32.TryParse(edit.Text, out val) == false)
                {
                    // Check for Null value
                    if (edit.Text == GuiStrings.GetString("Preference.NoValue"))
                    {
                        _preferenceEntry.Value = null;
                        return;
                    }
                    e.Cancel = true;
                    return;
                }
                
                // Range check: with 0..100, the text "50" is stored as 50, while "150" cancels
                // validation.
                Int32 v = Convert.ToInt32(edit.Text);                
                if (v >= _minValue && v <= _maxValue)
                    _preferenceEntry.Value = v;
                else
                {
                    // Check for Null value
                    if (edit.Text == GuiStrings.GetString("Preference.NoValue"))
                    {
                        _preferenceEntry.Value = null;
                        return;
                    }
                    e.Cancel = true;
                }
            }

            private void RepositoryItemNumericEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
            {
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Up)
                {
                    IncrementValue();
                }
                else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Down)
                {
                    DecrementValue();
                }
                else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
                {
                    ResetToNullValue();
                }
                // After the entry changes, the format handler turns the new value into text, which
                // is written straight into the active editor so the change shows without leaving
                // the cell.
                ConvertEditValueEventArgs cevent = new ConvertEditValueEventArgs(_preferenceEntry.Value);
                RaiseFormatEditValue(cevent);
                
                DevExpress.XtraEditors.BaseEdit edit = sender as DevExpress.XtraEditors.BaseEdit;
                if (edit != null && cevent.Handled)
                {
                    // Plus gets the no-value text explicitly, because formatting a null value
                    // yields an empty string.
                    if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
                        edit.Text = GuiStrings.GetString("Preference.NoValue");
                    else
                        edit.Text = cevent.Value as string;
                    edit.Refresh();
                }
            }

            private void RepositoryItemNumericEdit_ParseEditValue(object sender, ConvertEditValueEventArgs e)
            {
                // Non-string values are left alone. Empty text or the no-value string clears the
                // entry; other text goes through Convert.ToInt32, which throws on non-numeric
                // text.
                if (e.Value is string)
                {
                    if ((string)e.Value == GuiStrings.GetString("Preference.NoValue") ||
                        string.IsNullOrEmpty(e.Value as string))
                    {
                        _preferenceEntry.Value = null;
                    }
                    else
                    {
                        _preferenceEntry.Value = Convert.ToInt32(e.Value);
                    }
                    // The edit value becomes the entry itself, so the tree cell keeps holding a
                    // PreferenceEntry rather than a raw number.
                    e.Value = _preferenceEntry;
                    e.Handled = true;
                }
            }

            private void RepositoryItemNumericEdit_FormatEditValue(object sender, ConvertEditValueEventArgs e)
            {
                // Strings pass through untouched. Any other value, including the entry itself, is
                // replaced by the entry's current value as text, so a null value formats to an
                // empty string.
                if (e.Value is string)
                    return;

                e.Value = Convert.ToString(_preferenceEntry.Value);
                e.Handled = true;
            }

            void RepositoryItemNumericEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
            {
                // The display always comes from the entry, not from the editor's own value, and
                // shows the no-value string when the value is null.
                if (_preferenceEntry.Value == null)
                    e.DisplayText = GuiStrings.GetString("Preference.NoValue");
                else
                    e.DisplayText = Convert.ToString(_preferenceEntry.Value);
            }
        }

        /// <summary>
        /// RepositoryItemPreferenceComboBox
        /// </summary>
        public class RepositoryItemPreferenceComboBox : RepositoryItemComboBox
        {
            private IPreference _preference;

            /// <summary>
            /// Constructor
            /// </summary>
            public RepositoryItemPreferenceComboBox(IPreference pref)
            {
                // Typing is disabled, so only listed entries can be chosen.
                this.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                _preference = pref;
                this.DrawItem += new ListBoxDrawItemEventHandler(RepositoryItemPreferenceComboBox_DrawItem);
                this.Popup += new EventHandler(RepositoryItemPreferenceComboBox_Popup);
            }

            void RepositoryItemPreferenceComboBox_Popup(object sender, EventArgs e)
            {
                // Widens the popup by 16 pixels every time it opens. DrawItem places its bullet at
                // the right edge of each item.
                Control pcon = (sender as DevExpress.Utils.Win.IPopupControl).PopupWindow;
                if (pcon != null)
                    pcon.Width += 16;
            }

            void RepositoryItemPreferenceComboBox_DrawItem(object sender, ListBoxDrawItemEventArgs e)
            {
                Brush brush;
                // Selected items get the highlight background and text colors; all others use the
                // normal control text color.
                if ((e.State & DrawItemState.Selected) != 0)
                {
                    e.Cache.FillRectangle( SystemBrushes.Highlight, e.Bounds );
                    brush = SystemBrushes.HighlightText;
                }
                else
                    brush = System.Drawing.SystemBrushes.ControlText;
                // Items are PreferenceEntry objects, so ToString gives their localized display
                // text.
                string s = e.Item.ToString();
                e.Cache.DrawString( s, e.Appearance.Font, brush, e.Bounds, e.Appearance.GetStringFormat() );

                PreferenceEntry prefEntry = e.Item as PreferenceEntry;
                // Items holding the factory default value get a green bullet at the right edge,
                // centred vertically within the item bounds.
                if (prefEntry.IsDefaultValue() == true)
                {
                    Image detailImage = GuiTools.GetImage("ImagesMisc.bullet_green.png");
                    Point detailImagePos = new Point(e.Bounds.Right - detailImage.Width, e.Bounds.Top + (e.Bounds.Height - detailImage.Height) / 2);
                    e.Graphics.DrawImage(detailImage, detailImagePos.X, detailImagePos.Y, detailImage.Width, detailImage.Height);
                }
                // Marks the item as drawn, so the default drawing is skipped.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Class of a preference Entry
        /// </summary>
        public class PreferenceEntry
        {
            /// <summary>
            /// Cached display text, recomputed by the Value setter.
            /// </summary>
            private string _display;
            private object _value;
            private IPreference _pref;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="pref"></param>
            public PreferenceEntry(IPreference pref)
                :this(pref, pref.HasValue ? pref.NullableValue : null) {}
            
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="pref"></param>
            /// <param name="value"></param>
            public PreferenceEntry(IPreference pref, object value)
            {
                _pref = pref;
                _value = value;
                // The display text is computed once here and again only when Value changes, so
                // tooltips and combo items read the cached string.
                _display = GetStringValue(pref, _value);
            }

            /// <summary>
            /// String Representation
            /// </summary>
            public string Display
            {
                get { return _display; }
                set { _display = value; }
            }

            /// <summary>
            /// Value
            /// </summary>
            public object Value
            {
                get { return _value; }
                set
                {
                    // This compares references. Assigning the same object skips the recompute,
                    // while a newly boxed number always counts as a change.
                    if (_value != value)
                    {
                        _value = value;
                        _display = GetStringValue(_pref, _value);
                    }
                }
            }

            /// <summary>
            /// Returns true if the preference has no value or the value equals the factory default
            /// </summary>
            /// <returns></returns>
            public bool IsDefaultValue()
            {
                // A preference with no value counts as default whatever the entry holds. Otherwise
                // the entry is compared with the factory default through IsEqualValue, so equal
                // arrays also count as default.
                return _pref.HasValue == false || IsEqualValue(Value, _pref.FactoryDefaultValue);
            }

            /// <summary>
            /// Preference
            /// </summary>
            public IPreference Preference
            {
                get { return _pref; }
                set { _pref = value; }
            }

            /// <summary>
            /// Override ToString() to return the display string
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Combo lists and ComboBoxEdit.EditValue.ToString() see this display text, and
                // AutomaticInToggleComboEdit_EditValueChanged relies on that.
                return this.Display;
            }
        }

        /// <summary>
        /// Tag of column
        /// </summary>
        public class ColumnTag
        {
            private FittingMode _mode;

            /// <summary>
            /// ctor
            /// </summary>
            public ColumnTag(FittingMode mode)
            {
                // Set by SetPreferenceValues when a column is filled. ApplyPreferenceChanges reads
                // the mode back to find the collection it writes to.
                _mode = mode;
            }

            /// <summary>
            /// FittingMode
            /// </summary>
            public FittingMode FittingMode
            {
                get { return _mode; }
                set { _mode = value; }
            }
        }

        /// <summary>
        /// Tag of node
        /// </summary>
        public class NodeTag
        {
            /// <summary>
            /// One field holds either a preference id for a leaf row or a group type for a root
            /// row, so setting one property clears the other. The program key rows under program
            /// options hold neither.
            /// </summary>
            object _tag;

            /// <summary>
            /// Preference
            /// </summary>
            public PreferenceId PreferenceId
            {
                get { return _tag as PreferenceId; }
                set { _tag = value; }
            }

            /// <summary>
            /// Preference type
            /// </summary>
            public Type PreferenceType
            {
                get { return _tag as Type; }
                set { _tag = value; }
            }
        }

        /// <summary>
        /// Editor dictionary typed
        /// </summary>
        public class EditorDictionary : System.Collections.Generic.Dictionary<IPreference, RepositoryItem> { }

        /// <summary>
        /// ProgramOptionPreferences
        /// </summary>
        public class ProgramOptionPreferences : System.Collections.Generic.SortedList<string, TreeListNode> { }

        /// <summary>
        /// Constructor
        /// </summary>
        public FittingPreferencesControl()
        {
            // InitializeComponent wires the tree's other events; CompareNodeValues is hooked up
            // here instead.
            InitializeComponent();
            // Puts the editor cache in the tree's Tag, so static helpers that only have a node can
            // reach it through node.TreeList.Tag.
            treeListPrefs.Tag = _editors;
            this.treeListPrefs.CompareNodeValues += new CompareNodeValuesEventHandler(treeListPrefs_CompareNodeValues);
        }

        /// <summary>
        /// Control showing instruction labels drops a level of the control.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowInstructionLabels
        {
            get { return _showInstructionLabels; }
            // Layout is redone only when the value actually changes.
            set { if (_showInstructionLabels != value) { _showInstructionLabels = value; UpdateLayout(); } }
        }
               
        /// <summary>
        /// Initialize preferences for all fitting modes
        /// </summary>
        /// <param name="editable"></param>
        public void InitAllPreferenceValues(bool editable)
        {
            // Batch update
            treeListPrefs.BeginUnboundLoad();
            
            // Edit mode and rows are set up before any column is filled, because filling walks the
            // existing rows.
            SetEditMode(editable);
            InitNodes();

            // Show preferences for all modes and initialize
            int columnIndex = FirstValueColumnIndex;
            DevExpress.XtraTreeList.Columns.TreeListColumn col;
            // Assigns one column per mode, starting at column 1, so there must be at least as many
            // value columns after the name column as there are modes. The designer defines five.
            foreach (FittingMode mode in FittingMode.GetValues())
            {
                col = treeListPrefs.Columns[columnIndex];
                col.Visible = true;           
                SetPreferenceValues( mode, col );
                columnIndex++;
            }
            // Batch update end
            treeListPrefs.EndUnboundLoad();
        }

        /// <summary>
        /// Initialize One Mode
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="editable"></param>
        public void InitPreferenceValues(FittingMode mode, bool editable)
        {
            // Batch update           
            treeListPrefs.BeginUnboundLoad();
            // Unlike the array overload, this leaves _modes unchanged, so UpdateLayout keeps the
            // label choice of the earlier mode set.
            SetEditMode(editable);
            InitNodes();
            UpdateLayout();
        
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in treeListPrefs.Columns)
            {
                // Only the name column and the first value column stay visible. The others are
                // hidden but keep their old cell values.
                col.Visible = (col.AbsoluteIndex <= FirstValueColumnIndex) ? true : false;
            }
            SetPreferenceValues( mode, treeListPrefs.Columns[FirstValueColumnIndex] );

            // Batch update end
            treeListPrefs.EndUnboundLoad();
        }

        /// <summary>
        /// Initialize fitting mode preferences for the specified modes.
        /// </summary>
        /// <param name="modesToInitialize">Modes for which preferences are to be initialized.</param>
        /// <param name="editable"></param>
        public void InitPreferenceValues( FittingMode [] modesToInitialize, bool editable )
        {
            // Stored before UpdateLayout runs below, because UpdateLayout reads it.
            _modes = modesToInitialize;

            // Batch update
            treeListPrefs.BeginUnboundLoad();

            SetEditMode(editable);
            InitNodes();            
            UpdateLayout();            

            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in treeListPrefs.Columns)
            {
                // Column k, for k from 1 to the number of modes, shows modes[k - 1]. Example: with
                // two modes, columns 0, 1 and 2 are shown and columns 3 to 5 are hidden.
                if (col.AbsoluteIndex > 0 && col.AbsoluteIndex <= modesToInitialize.Length)
                {
                    col.Visible = (col.AbsoluteIndex <= modesToInitialize.Length) ? true : false;
                    SetPreferenceValues( modesToInitialize[col.AbsoluteIndex-1], col );
                }
                else if (col.AbsoluteIndex == 0)
                {
                    col.Visible = true;
                }
                else
                {
                    col.Visible = false;
                }
            }
            // Batch update end
            treeListPrefs.EndUnboundLoad();            
        }

        /// <summary>
        /// Call this method to store preferences permanently when this control is in edit mode.
        /// </summary>
        public void ApplyPreferenceChanges()
        {
            // Only visible value columns are saved. The name column fails IsValueColumn because
            // its field name lacks "Value".
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in treeListPrefs.Columns)
            {
                if (col.Visible && IsValueColumn(col))
                {
                    FittingMode mode = GetColumnTag(col).FittingMode;
                    IBusinessAwarePreferenceCollection prefs = GetPreferenceCollection(mode);
                    // Writes happen inside the collection's cached business state scope. The
                    // config files are saved only after that scope has been disposed.
                    using (prefs.CacheBusinessState(Side.Both))
                    {
                        treeListPrefs.NodesIterator.DoOperation(new SavePreferenceOperation(prefs, col));
                    }
                    prefs.SavePreferenceChangesToConfigFiles();
                }
            }
        }
        
        /// <summary>
        /// Expands all
        /// </summary>
        public void ExpandAll()
        {
            // These act on the flag, not on the actual nodes, so rows expanded or collapsed by
            // hand do not change what they do.
            if (_allCollapsed)
            {
                this.treeListPrefs.ExpandAll();
                _allCollapsed = false;
            }
        }

        /// <summary>
        /// Collapses all
        /// </summary>
        public void CollapseAll()
        {
            if (_allCollapsed == false)
            {
                this.treeListPrefs.CollapseAll();
                _allCollapsed = true;
            }
        }

        /// <summary>
        /// Mode-independent collection, used only to build the rows in InitNodes. Cell values come
        /// from the per-mode collections.
        /// </summary>
        private IBusinessAwarePreferenceCollection PreferenceCollection
        {
            get
            {
                IPreferencesNode preferencesNode = CommonData.FacadeRoot.GetPreferencesNode();
                return preferencesNode.GetBusinessAwareFittingPreferences();
            }
        }

        private static ColumnTag GetColumnTag(DevExpress.XtraTreeList.Columns.TreeListColumn col)
        {
            return col.Tag as ColumnTag;
        }

        private static NodeTag GetNodeTag(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // Tags are created lazily, so any row read through here ends up with a NodeTag even if
            // it never had one.
            if (node.Tag == null)
            {
                node.Tag = new NodeTag();
            }
            return node.Tag as NodeTag;
        }

        private static void SetNodeValue(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn col, PreferenceEntry prefEntry)
        {
            // Cells are addressed by absolute column index, so hidden columns still hold their
            // entries.
            node.SetValue(col.AbsoluteIndex, prefEntry);
        }

        private static PreferenceEntry GetNodeValue(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn col)
        {
            return node.GetValue(col.AbsoluteIndex) as PreferenceEntry;
        }

        private IBusinessAwarePreferenceCollection GetPreferenceCollection(FittingMode mode)
        {
            IPreferencesNode preferencesNode = CommonData.FacadeRoot.GetPreferencesNode();
            return preferencesNode.GetBusinessAwareFittingPreferences(mode);
        }

        private static IPreference GetPreferenceLink(TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn col)
        {
            PreferenceEntry entry = GetPreferenceEntry(node, col);
            if (entry != null)
                return entry.Preference;
            else
                return null;
        }

        private static bool IsValueColumn(DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            // Matches the field names Value1, Value2, Value, Value4 and Value5, but not
            // PreferenceName.
            return column.FieldName.Contains("Value");
        }

        private static bool IsValueCell(TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            // A value cell is a value column on a row that carries a preference id, so group rows
            // and program key rows are excluded.
            return GetNodeTag(node).PreferenceId != null && column.FieldName.Contains("Value");
        }

        private static PreferenceEntry GetPreferenceEntry(TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn col)
        {
            return GetNodeValue(node, col);
        }

        private static bool IsDefaultValue(TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn col)
        {
            PreferenceEntry prefEntry = GetPreferenceEntry(node, col);
            // A missing entry counts as default, so empty cells are never shown bold and never
            // counted as changed.
            return prefEntry == null || prefEntry.IsDefaultValue();
        }

        private static bool IsEqualValue(object src, object dst)
        {
            // Null equals only null.
            if (src == null)
            {
                return dst == null;
            }
            if (dst == null)
            {
                return src == null;
            }
            // Arrays are compared by length and then element by element, and a null element on
            // either side counts as a match. Example: {"A","B"} equals {"A","B"}, {"A"} does not
            // equal {"A","B"}, and an array never equals a non-array.
            if (src is object[] )
            {
                object[] a = src as object[];
                object[] b = dst as object[];
                if (b == null)
                    return false;

                if (a.Length != b.Length)
                    return false;
                for (int i = 0; i < a.Length; i++)
                {
                    object o1 = a[i];
                    object o2 = b[i];
                    if (o1 != null && o2 != null && o1.Equals(o2) == false)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
                return src.Equals(dst);
        }

        /// <summary>
        /// Sets the control in edit mode and enables the reset button
        /// </summary>
        /// <param name="editable"></param>
        private void SetEditMode(bool editable)
        {
            // Editable also gates the right-click menu in treeListPrefs_MouseDown.
            treeListPrefs.OptionsBehavior.Editable = editable;
            buttonResetAll.Enabled = editable;
        }

        private int FirstValueColumnIndex
        {
            // Column 0 holds the names; mode values start at column 1.
            get { return 1; }
        }

        private void InitNodes()
        {
            // Rows are built only once. Later calls reuse them and only refill cell values, but
            // sorting is reapplied on every call.
            if (treeListPrefs.Nodes.Count == 0)
            {
                IBusinessAwarePreferenceCollection prefsShareable = PreferenceCollection;

                using (prefsShareable.CacheBusinessState(Side.Both))
                {
                    // The list of preference types is copied into a new list object before filtering.
                    System.Collections.Generic.List<Type> preferencesDisplayed = new System.Collections.Generic.List<Type>(PreferenceId.GetPreferenceTypeValues());
                    // Keeps only the five group types accepted by PreferenceDisplayFilter. The
                    // final order of the root rows comes from sorting.
                    System.Collections.Generic.List<Type> filteredPreferences = preferencesDisplayed.FindAll(PreferenceDisplayFilter);

                    treeListPrefs.ClearNodes();
                
                    foreach (Type prefType in filteredPreferences)
                        AddGroup(prefsShareable, prefType);
                }
            }
            Sort();
        }

        private bool PreferenceDisplayFilter(Type preferenceIdType)
        {
            return preferenceIdType == typeof(PreferenceIdCalculation)
                || preferenceIdType == typeof(PreferenceIdHiOption)
                || preferenceIdType == typeof(PreferenceIdProgramManagement)
                || preferenceIdType == typeof(PreferenceIdProgramOption)
                || preferenceIdType == typeof(PreferenceIdDataLogging);
        }

        private void AddGroup(IBusinessAwarePreferenceCollection prefs, Type prefType)
        {
            // Parent id -1 makes a root row whose only cell holds the localized type name.
            DevExpress.XtraTreeList.Nodes.TreeListNode groupNode = treeListPrefs.AppendNode(new object[] { GuiStrings.GetString(prefType.Name) },-1);
            GetNodeTag(groupNode).PreferenceType = prefType;

            // For Program Options all related preferences are added to one node
            ProgramOptionPreferences progOptPrefs = new ProgramOptionPreferences();
            foreach (IPreference pref in prefs)
            {
                // Preferences are matched to the group by type name. Those that are not mode
                // sensitive are left out entirely.
                if (pref.Id.GetType().Name == prefType.Name)
                {
                    if (pref.IsModeSensitive == false)
                        continue;

                    // Program option preferences get an extra level keyed by program, built by
                    // ProcessProgramOptions. Every other type becomes a direct child row.
                    if (prefType.Name == "PreferenceIdProgramOption")
                    {
                        ProcessProgramOptions(progOptPrefs, pref, groupNode);
                    }
                    else
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode node = treeListPrefs.AppendNode(new object[] { GuiStrings.GetString(pref.Id.Name) }, groupNode);
                        GetNodeTag(node).PreferenceId = pref.Id;
                    }
                }
            }            
        }


        /// <summary>
        /// Adds entries of ProgramOptionPreferenceId to a grouped representation
        /// </summary>
        /// <param name="progOptPrefs"></param>
        /// <param name="pref"></param>
        /// <param name="parentNode"></param>
        private void ProcessProgramOptions(ProgramOptionPreferences progOptPrefs, IPreference pref, DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
        {

            // Splits the name at its last "Prog_": the suffix from there is the program key, and
            // the part before the single separator character is the option name. For "A.B_Prog_2"
            // the key is "Prog_2" and the option is "A.B". A name without "Prog_" makes Substring
            // throw.
            int index = pref.Id.Name.LastIndexOf("Prog_");
            string key = pref.Id.Name.Substring(index);
            string idName = pref.Id.Name.Substring(0, index - 1);
            
            // The first preference for a program creates its intermediate row; later ones reuse it
            // from the list, which lives for one AddGroup call only.
            if (progOptPrefs.ContainsKey(key) == false)
            {
                progOptPrefs[key] = treeListPrefs.AppendNode(new object[] {GetProgramString(key )}, parentNode);
            }
            DevExpress.XtraTreeList.Nodes.TreeListNode node = progOptPrefs[key];
            DevExpress.XtraTreeList.Nodes.TreeListNode cnode = treeListPrefs.AppendNode(new object[] { GuiStrings.GetString(idName) }, node);
            GetNodeTag(cnode).PreferenceId = pref.Id;
        }

        private void SetPreferenceValues(FittingMode mode, DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            // Caption and tag are set here because ApplyPreferenceChanges reads the mode back from
            // the column tag.
            column.Caption = GuiStrings.GetString(mode);
            column.Tag = new ColumnTag(mode);
            
            IBusinessAwarePreferenceCollection prefs = GetPreferenceCollection(mode);
            using (prefs.CacheBusinessState(Side.Both))
            {
                // SetValueOperation replaces every leaf cell in this column with a fresh entry
                // from the mode's collection.
                treeListPrefs.NodesIterator.DoOperation(new SetValueOperation(prefs, column));
            }
        }

        private void Sort()
        {
            treeListPrefs.BeginSort();
            // Child rows sort by name, while root rows are reordered by
            // treeListPrefs_CompareNodeValues.
            treeListPrefs.Columns["PreferenceName"].SortOrder = SortOrder.Ascending;
            treeListPrefs.EndSort();
        }

        private static string GetStringDefaultValue(IPreference pref)
        {
            return GetStringValue(pref, pref.FactoryDefaultValue);
        }

        private static string GetStringValueFromKey(string key, object val)
        {
            // A null value shows the localized no-value text instead of a lookup.
            if (val == null)
                return GuiStrings.GetString("Preference.NoValue");


            // Several preference families share resource keys, so their prefixes are rewritten
            // before the lookup. Example: key "ProgramManagement.StartUpProgram" with value X
            // looks up "ProgramType.X", the same key GetProgramString uses.
            if (key.StartsWith("ProgramOption."))
            {
                // Program option names drop their program suffix and its separator, as in
                // ProcessProgramOptions.
                int index = key.LastIndexOf("Prog_");
                key = key.Substring(0, index - 1);
            }
            else if (key.StartsWith("CurveDisplay."))
            {
                key = key.Replace("CurveDisplay.DisplayType", "DisplayType");
                key = key.Replace("CurveDisplay.OptionalCurve", "DisplayCurveType");
                key = key.Replace("CurveDisplay.SignalReference", "SignalReference");
                key = key.Replace("CurveDisplay.DisplayCurveInputType", "VerificationType");
            }
            else if (key.StartsWith("FittingFormula.DefaultFormula"))
            {
                key = key.Replace("FittingFormula.DefaultFormula", "FittingFormula");
            }
            else if (key.StartsWith("ProgramManagement.EasyFmProgram"))
            {
                key = key.Replace("ProgramManagement.EasyFmProgram", "ProgramType");
            }
            else if (key.StartsWith("ProgramManagement.EasyPhoneProgram"))
            {
                key = key.Replace("ProgramManagement.EasyPhoneProgram", "ProgramType");
            }
            else if (key.StartsWith("ProgramManagement.StartUpProgram"))
            {
                key = key.Replace("ProgramManagement.StartUpProgram", "ProgramType");
            }
            else if (key.StartsWith("ProgramManagement.PreferredPrograms"))
            {
                key = key.Replace("ProgramManagement.PreferredPrograms", "ProgramType");
            }

            // The value's ToString is appended, so each value resolves to a resource key of the
            // form key.value.
            return GuiStrings.GetString(key + "." + val.ToString());

        }

        private static string GetStringValue(IPreference pref, object val)
        {
            // A preference with no value shows the no-value text whatever value is passed,
            // including the factory default.
            if (pref.HasValue == false)
            {
                return GuiStrings.GetString("Preference.NoValue");
            }
            if (val is int)
            {
                return val.ToString();
            }
            else if ( val is int[] )
            {
                // Integer arrays join their numbers with commas, so {3, 5} gives "3,5".
                int [] a = (int [])val;
                string [] texts = new string[a.Length];
                int i=0;
                foreach( int v in a )
                    texts[i++] = v.ToString();
                return string.Join( ",", texts );
            }
            else if ( val is string[] )
            {
                // String arrays are copied, and each element is localized through
                // GetStringValueFromKey with the preference name before joining, so program lists
                // show program names.
                string [] a = val as string [];
                string [] texts = new string[a.Length];
                Array.Copy( a, texts, a.Length );
                for (int i = 0; i < texts.Length; i++)
                {
                    texts[i] = GetStringValueFromKey(pref.Id.Name, texts[i]);
                }
                return string.Join( ",", texts );
            }
            else if (val is bool)
            {
                // Booleans map to the shared enabled and disabled texts, except LearningEnabled,
                // which uses its own keys prefixed with its name.
                string id = (bool)val ? "Text.Enabled" : "Text.Disabled";
                if (pref.Id.Name == PreferenceIdDataLogging.LearningEnabled.Name)
                    id = pref.Id.Name + "." + id;
                return GuiStrings.GetString(id);
            }
            else
            {
                return GetStringValueFromKey(pref.Id.Name, val);
            }
        }

        private static string GetStringRange( IValueRange range )
        {
            // Only integer ranges format as min..max, for example "0..100". Any other range gives
            // an empty string, which ShowHitInfo leaves out of the tooltip.
            if ( range == null )
                return _Undefined;

            if (range is IIntValueRange)
            {
                IIntValueRange irange = range as IIntValueRange;
                return string.Format("{0}..{1}", irange.MinValue, irange.MaxValue);
            }
            else
            {
                return "";
            }
        }

        private IValueRange GetValueRangeInternal(IPreference pref)
        {
            // UseIntersectRange is false, so the overall factory range is used unless that static
            // flag changes.
            if ( UseIntersectRange )
                return pref.IntersectedRange( Side.Both );
            else
                return pref.OverallFactoryRange;
        }

        private static void ResetValue(TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn col)
        {
            if (node != null)
            {
                IPreference pref = GetPreferenceLink(node, col);
                if ( pref != null && pref.HasValue )
                {
                    // The cached editor for this preference still holds the old entry, so it is
                    // dropped and rebuilt around the new entry on the next edit.
                    FittingPreferencesControl.EditorDictionary d = node.TreeList.Tag as FittingPreferencesControl.EditorDictionary;
                    if (d.ContainsKey(pref))
                        d.Remove(pref);
                    // The cell gets a new entry holding the factory default. The stored preference
                    // is untouched until ApplyPreferenceChanges runs.
                    SetNodeValue( node, col, new PreferenceEntry( pref, pref.FactoryDefaultValue ) );
                    // Resetting the program assignments also resets the startup program in the
                    // same column, because the startup combo offers only assigned programs. The
                    // recursion ends there because the startup row has a different id, and a
                    // missing startup row arrives as a null node, which is checked above.
                    if (pref.Id == ProgramAssignmentsId)
                    {
                        ResetValue(FindStartupProgramNode(node.TreeList), col);
                    }
                }
            }
        }

        private int CountPreferenceChanges()
        {
            int count = 0;
            CountChangedPreferenceOperation op;                   
            // Sums over columns, so the same preference changed in two modes counts twice.
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in treeListPrefs.Columns)
            {
                if (col.Visible && IsValueColumn(col))
                {                    
                    op = new CountChangedPreferenceOperation(col);
                    treeListPrefs.NodesIterator.DoOperation(op);
                    count += op.Count;
                }
            }
            return count;
        }

        private int ResetPreferenceChanges(DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            ResetAllPreferenceOperation op = new ResetAllPreferenceOperation(column);
            treeListPrefs.NodesIterator.DoOperation(op);
            return op.Count;
        }


        /// <summary>
        /// Asks for confirmation showing the number of changed values, resets every visible mode
        /// column on Yes and reports the result. With nothing changed, it only shows a notice.
        /// </summary>
        private void ResetAllPreferenceChanges()
        {
            int count = CountPreferenceChanges();
            if (count > 0)
            {
                DialogResult result = MsgBox.Show(string.Format(GuiStrings.GetString("JuniorMode.Msg.ResetPreferences.Question"), count), 
                    GuiStrings.GetString("JuniorMode.Msg.ResetPreferences.Title"), 
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // The result message reports the number actually reset by the operations,
                    // counted separately from the number asked about.
                    int count2 = 0;
                    foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in treeListPrefs.Columns)
                    {
                        if ( col.Visible && IsValueColumn(col))
                        {
                            count2 += ResetPreferenceChanges(col);
                        }
                    }
                    result = MsgBox.Show(string.Format(GuiStrings.GetString("JuniorMode.Msg.ResetPreferences.Result"), count2), 
                                         GuiStrings.GetString("JuniorMode.Msg.ResetPreferences.Title"));
                }
            }
            else
            {
                MsgBox.Show(GuiStrings.GetString("JuniorMode.Msg.ResetPreferences.NoChange"), 
                    GuiStrings.GetString("JuniorMode.Msg.ResetPreferences.Title"));
            }
        }

        /// <summary>
        /// Hides unused controls based on _modes and _showInstructionLabels
        /// </summary>
        private void UpdateLayout()
        {
            bool showJunior = true;
            // With no mode set the junior labels are shown; otherwise GuiOption.IsOneModeJunior
            // decides.
            if (_modes != null)
            {
                showJunior = GuiOption.IsOneModeJunior(_modes);
            }


            if (_showInstructionLabels)
            {
                labelChangeJuniorMode.Visible = true;
                labelJuniorModeDefaults.Visible = true;
                labelJuniorModeHelp.Visible = true;
                panelToolBar.Top = labelChangeJuniorMode.Bottom;
                
                if (showJunior == false)
                {
                    // Outside junior modes, only the first instruction label stays visible.
                    labelJuniorModeHelp.Visible = labelJuniorModeDefaults.Visible = false;
                }
            }
            else
            {
                labelChangeJuniorMode.Visible = false;
                labelJuniorModeDefaults.Visible = false;
                labelJuniorModeHelp.Visible = false;
                panelToolBar.Top = 0;
            }
            // The tree sits under the toolbar and stretches to the bottom of the control, so
            // showing or hiding the labels changes the tree's height.
            treeListPrefs.Top = panelToolBar.Bottom;
            treeListPrefs.Height = Height - treeListPrefs.Top;
        }

        private void ClearHitInfo()
        {
            // Closes the tooltip and repaints the cell that was hovered before.
            FloatingMessage.Close();
            SetHitInfo( null );
        }

        private void SetHitInfo(TreeListHitInfo hi)
        {
            // Both the old and the new cell are invalidated, so
            // treeListPrefs_GetCustomCellBackColor repaints the hover colors.
            if (_saveHitInfo != null)
            {
                treeListPrefs.InvalidateCell(_saveHitInfo.Node, _saveHitInfo.Column);
            }
            _saveHitInfo = hi;
            if (_saveHitInfo != null)
            {
                treeListPrefs.InvalidateCell(_saveHitInfo.Node, _saveHitInfo.Column);
            }
        }

        private void ShowHitInfo(TreeListHitInfo hi)
        {
            if (hi.Node != null && hi.Column != null)
            {
                IPreference pref = GetPreferenceLink(hi.Node, hi.Column);
                if (pref != null && pref.HasValue)
                {
                    // While a combo or popup editor is active, no tooltip is shown and any open
                    // one is cleared.
                    if (treeListPrefs.ActiveEditor is ComboBoxEdit == false && treeListPrefs.ActiveEditor is PopupContainerEdit == false)
                    {
                        bool isProgramAssignment = pref.Id == ProgramAssignmentsId;
                        bool isDefaultValue = IsDefaultValue(hi.Node, hi.Column);
                        // Tooltips appear only for changed values, except on the program
                        // assignment row, which always shows one.
                        if (isDefaultValue == false || isProgramAssignment)
                        {
                            // The tooltip is rebuilt only when the hovered cell changes; staying
                            // in the same cell returns without redrawing it.
                            if (_saveHitInfo == null || hi.Node.Id != _saveHitInfo.Node.Id || hi.Column.AbsoluteIndex != _saveHitInfo.Column.AbsoluteIndex)
                            {
                                Rectangle screenRect = treeListPrefs.RectangleToScreen(hi.Bounds);
                                screenRect.Width = 0;
                                string sd = "";
                                // Program assignments show the default (only when changed) and the
                                // actual list. Other preferences show the default and, for integer
                                // ranges, the range.
                                if (pref.Id == PreferenceIdProgramManagement.PreferredPrograms)
                                {
                                    if (isDefaultValue == false)
                                        sd += "Default: " + GetStringDefaultValue(pref) + "\n";
                                    PreferenceEntry pe = GetPreferenceEntry(hi.Node, hi.Column);
                                    sd += "Actual: " + GetStringValue(pref, pe.Value);
                                }
                                else
                                {
                                    sd += "Default: " + GetStringDefaultValue( pref );

                                    string sr = GetStringRange(GetValueRangeInternal(pref));
                                    if (sr != "")
                                        sd += "\nRange: " + sr;
                                }
                                FloatingMessage.Show(sd, screenRect, MessageBoxIcon.None, AnchorStyles.Bottom, false, Color.FromArgb(236, 236, 236));
                                SetHitInfo(hi);
                            }
                            return;
                        }
                    }
                }
            }
            // Every path that neither shows nor keeps a tooltip ends here and clears it.
            ClearHitInfo();
        }

        private RepositoryItem CreateRepositoryItemProgramAssignments(PreferenceEntry entry)
        {
            // One popup editor serves every column. Its handlers find the cells through the
            // focused column rather than through the stored entry.
            RepositoryItemProgramAssignments repItem = _repItemProgramAssignments;
            if (repItem == null)
            {
                repItem = new RepositoryItemProgramAssignments( entry );
                repItem.PopupControl = popupContainerProgamAssignments;
                // Result value, display text and popup opening all go through the handlers below,
                // which keep the three program rows in step.
                repItem.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(popupProgramAssignments_QueryResultValue);
                repItem.QueryDisplayText += new DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler(popupProgramAssignments_QueryDisplayText);
                repItem.QueryPopUp += new System.ComponentModel.CancelEventHandler(popupProgramAssignments_QueryPopUp);
                _repItemProgramAssignments = repItem;
            }
            return repItem;
        }

        private TreeListNode FindProgramAssignmentNode()
        {
            return FindPreferenceNode(treeListPrefs, ProgramAssignmentsId);
        }

        private static TreeListNode FindStartupProgramNode(DevExpress.XtraTreeList.TreeList treeList)
        {
            return FindPreferenceNode(treeList, StartUpProgramId);
        }
        
        private TreeListNode FindStartupProgramNode()
        {
            return FindStartupProgramNode(treeListPrefs);
        }        
        
        private TreeListNode FindAutomaticProgramInToggleSequenceNode()
        {
            return FindPreferenceNode(treeListPrefs, AutomaticProgramInToggleSequenceId);
        }

        private static TreeListNode FindAutomaticProgramInToggleSequenceNode(DevExpress.XtraTreeList.TreeList treeList)
        {
            return FindPreferenceNode(treeList, AutomaticProgramInToggleSequenceId);
        }

        private static TreeListNode FindPreferenceNode(DevExpress.XtraTreeList.TreeList treeList, PreferenceId prefId)
        {
            // Walks the tree and stops at the first row whose id matches. Returns null when no row
            // has that id.
            FindNodeByPreferenceIdOperation findOp = new FindNodeByPreferenceIdOperation(prefId);
            treeList.NodesIterator.DoOperation(findOp);
            return findOp.TargetNode;
        }

        private void FillCombo(ComboBoxEdit cb, object selectedValue,
                               string[] programTypes)
        {
            // The handler is detached while items are added, so setting SelectedIndex does not run
            // CheckStartupIntegrity against half-filled combos.
            cb.Properties.Items.Clear();
            cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
            
            
            foreach (string st in programTypes)
            {
                string sp = GetProgramString(st);
                // Each item pairs the localized program name with the raw program type string.
                int index = cb.Properties.Items.Add(new ListEntry(sp, st));
                // A null selection stands for ProgramTypeBaseType.None, so the None item is
                // selected if it is listed.
                if (selectedValue == null)
                    selectedValue = ProgramTypeBaseType.None;
                if (Equals(selectedValue.ToString(), st))
                    cb.SelectedIndex = index;
            }
            cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
        }

        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckStartupIntegrity(sender);
        }

        private void radioGroupStartup_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckStartupIntegrity(sender);
        }

        /// <summary>
        /// If the startupprogram index does not have a value, then there's an error in the integrity and the first valid program
        /// is selected instead.
        /// </summary>
        /// <param name="sender"></param>
        private void CheckStartupIntegrity(object sender)
        {
            // Detached so that changing SelectedIndex below does not re-enter this method.
            radioGroupStartup.SelectedIndexChanged -= new EventHandler(radioGroupStartup_SelectedIndexChanged);
            ComboBoxEdit[] combos = { comboBoxPrio1, comboBoxPrio2, comboBoxPrio3 };

            int index = radioGroupStartup.SelectedIndex;

            // A radio index outside the three combos, or a combo with no selection, is treated
            // like None.
            ListEntry listItem = (index >= 0 && index < combos.Length) ? combos[index].SelectedItem as ListEntry : null;
            // When the startup slot is empty or None, the first combo holding a real program
            // becomes the startup slot. Example: startup on slot 0, slot 0 None and slot 1 holding
            // a program moves the startup to slot 1. If every slot is None, nothing changes.
            if (listItem == null || listItem.Value as string == Enum.GetName(typeof(ProgramTypeBaseType), ProgramTypeBaseType.None))
            {
                for (int i = 0; i <= 2; i++)
                {
                    ComboBoxEdit cb = combos[i];
                    var item = cb.SelectedItem as ListEntry;
                    if (item != null)
                    {
                        if (item.Value as string != Enum.GetName(typeof(ProgramTypeBaseType), ProgramTypeBaseType.None))
                        {
                            radioGroupStartup.SelectedIndex = i;
                            break;
                        }
                    }
                }
            }
            radioGroupStartup.SelectedIndexChanged += new EventHandler(radioGroupStartup_SelectedIndexChanged);
        }

        private IPreference GetPreference(PreferenceIdProgramManagement preferenceId)
        {
            // Reads from the read-only fitting preference topic, not from the per-mode
            // collections.
            IPreferenceCollectionReadOnly pcr = PreferenceAccess.Instance.GetPreferences(FittingPreferenceTopic.FittingPreferences);
            return pcr.GetPreference(preferenceId);
        }

        string GetProgramString(string progType)
        {
            // Program types are localized with the ProgramType. prefix, matching the rewritten
            // keys in GetStringValueFromKey.
            return GuiStrings.GetString("ProgramType." + progType);
        }

        void popupProgramAssignments_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            // Runs when the popup closes with a result. The three entries are the objects held in
            // the focused column's cells, so changing their values updates those rows directly.
            PreferenceEntry peProgramAssignment = GetPreferenceEntry(FindProgramAssignmentNode(), treeListPrefs.FocusedColumn);
            PreferenceEntry peStartupProgram = GetPreferenceEntry(FindStartupProgramNode(), treeListPrefs.FocusedColumn);
            PreferenceEntry peAutomaticInToggleSeq = GetPreferenceEntry(this.FindAutomaticProgramInToggleSequenceNode(), treeListPrefs.FocusedColumn);

            ComboBoxEdit[] combos = { comboBoxPrio1, comboBoxPrio2, comboBoxPrio3 };
            // The defaults checkbox clears all three preferences to no value.
            if (checkBoxUseIPFGDefaults.Checked)
            {
                peProgramAssignment.Value = null;
                peStartupProgram.Value = null;
                peAutomaticInToggleSeq.Value = null;
            }
            else
            {
                // None slots are dropped from the list, and each dropped slot at or before the
                // startup slot moves the startup index down by one. Example: slots A, None, B with
                // startup on slot 2 give the list A, B and startup index 1, which is B.
                int startupIndex = radioGroupStartup.SelectedIndex;

                System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection();
                int index = 0;
                foreach (ComboBoxEdit combo in combos)
                {
                    ListEntry ce = combo.SelectedItem as ListEntry;
                    if (ce != null)
                    {
                        string st = ce.Value.ToString();
                        if (st != "" && st != Enum.GetName(typeof(ProgramTypeBaseType), ProgramTypeBaseType.None))
                        {
                            sc.Add(st);
                        }
                        else if (startupIndex >= index)
                        {
                            startupIndex--;
                        }
                    }
                    index++;
                }

                string[] ss = null;
                if (sc.Count > 0)
                {
                    ss = new string[sc.Count];
                    sc.CopyTo(ss, 0);
                }
                // When no slot holds a real program, the list is null, which also clears the
                // startup program and the toggle setting.
                peProgramAssignment.Value = ss;

                if (startupIndex >= 0 && ss != null)
                {
                    // The startup program is stored as a one-element array holding the chosen
                    // program.
                    peStartupProgram.Value = new string[] { ss[startupIndex] };
                }
                else
                {
                    peStartupProgram.Value = null;
                }
                if (peProgramAssignment.Value == null)
                    peAutomaticInToggleSeq.Value = null;
            }

            // Returning the entry keeps the cell value a PreferenceEntry.
            e.Value = peProgramAssignment;
        }
        void popupProgramAssignments_QueryDisplayText(object sender, DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs e)
        {
            // Starts empty; a list whose elements are all null leaves it empty.
            e.DisplayText = "";
            PreferenceEntry peProgramAssignment = e.EditValue as PreferenceEntry;
            if (peProgramAssignment != null)
            {
                System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection();
                if (peProgramAssignment.Value != null)
                {
                    // The value is read as an object array, and the string arrays set by the popup
                    // qualify.
                    foreach (object o in (object[])peProgramAssignment.Value)
                    {
                        if (o != null)
                            sc.Add( GetProgramString(o.ToString() ));
                    }

                    string[] ss = null;
                    if (sc.Count > 0)
                    {
                        ss = new string[sc.Count];
                        sc.CopyTo(ss, 0);
                        e.DisplayText = string.Join(",", ss);
                    }
                }
                else
                {
                    // A null list shows the no-value text.
                    e.DisplayText = GuiStrings.GetString("Preference.NoValue");
                }
            }
        }
        void popupProgramAssignments_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Loads the popup from the focused column's current cells every time it opens.
            PreferenceEntry peProgramAssignment = GetPreferenceEntry(FindProgramAssignmentNode(), treeListPrefs.FocusedColumn);
            PreferenceEntry peStartupProgram = GetPreferenceEntry(FindStartupProgramNode(), treeListPrefs.FocusedColumn);
            ComboBoxEdit[] combos = { comboBoxPrio1, comboBoxPrio2, comboBoxPrio3 };

            // Determines wether to select default programs in combobox
            groupBoxProgramAssignments.Enabled = true;
            checkBoxUseIPFGDefaults.Checked = false;
            int count = 0;
            
            object[] selectedPrograms = peProgramAssignment.Value as object[];

            // A null assignment list means defaults are in use, so the checkbox is ticked and the
            // program slots are disabled.
            if (selectedPrograms == null)
            {
                groupBoxProgramAssignments.Enabled = false;
                checkBoxUseIPFGDefaults.Checked = true;
            }

            object[] sida = peStartupProgram.Value as object[];
            // The startup preference is an array, and only its first element is used.
            object sidval = sida != null ? sida[0] : null;

            // Available program types are get from preference range
            string[] programTypes = ((BasicEnumArrayValueRangeMdl)peProgramAssignment.Preference.OverallFactoryRange).Values;

            // Handlers are detached while the controls are loaded, so setting the checkbox and
            // radio here triggers neither the integrity check nor the enable change.
            radioGroupStartup.SelectedIndexChanged -= radioGroupStartup_SelectedIndexChanged;
            checkBoxUseIPFGDefaults.CheckedChanged -= checkBoxUseIPFGDefaults_CheckedChanged;
            // Fills all three slots. Slots beyond the assigned list get null, which FillCombo
            // shows as None, and the slot whose program equals the startup program gets the radio
            // selection.
            for (count = 0; count < 3; count++)
            {
                object val = null;
                if (selectedPrograms != null && count < selectedPrograms.Length)
                {
                    val = selectedPrograms[count];
                    if (val.Equals(sidval))
                    {
                        radioGroupStartup.SelectedIndex = count;
                    }
                }

                FillCombo(combos[count], val, programTypes);
            }

            radioGroupStartup.SelectedIndexChanged += radioGroupStartup_SelectedIndexChanged;
            // The checkbox handler is attached here and removed above on each opening, so only one
            // copy stays attached between openings.
            checkBoxUseIPFGDefaults.CheckedChanged += new EventHandler(checkBoxUseIPFGDefaults_CheckedChanged);
            // Lets the popup open.
            e.Cancel = false;
        }       
        
        private void checkBoxUseIPFGDefaults_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the defaults checkbox disables the program slots.
            groupBoxProgramAssignments.Enabled = !checkBoxUseIPFGDefaults.Checked;
        }

        private void popupContainerButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel closes the popup without accepting. OK closes it accepting, which raises
            // QueryResultValue.
            popupContainerProgamAssignments.OwnerEdit.CancelPopup();
        }

        private void popupContainerButtonOk_Click(object sender, EventArgs e)
        {
            popupContainerProgamAssignments.OwnerEdit.ClosePopup();
        }

        private void treeListPrefs_CustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            // Chooses each cell's editor from its preference, creating the editor once per
            // preference and reusing it from _editors afterwards.
            PreferenceEntry prefEntry = GetPreferenceEntry(e.Node, e.Column);
            IPreference pref = prefEntry != null ? prefEntry.Preference : null;

            if (pref != null)
            {
                RepositoryItem repItem = null;
                if (_editors.ContainsKey(pref))
                {
                    e.RepositoryItem = _editors[pref];
                }
                else
                {
                    // Integer range preferences get the numeric editor, bounded and stepped by the
                    // range when one exists.
                    if (pref.InterfaceType == PreferenceInterfaceType.Range)
                    {
                        IIntPreference ipref = pref as IIntPreference;
                        IIntValueRange ivr = GetValueRangeInternal(ipref) as IIntValueRange;
                        RepositoryItemNumericEdit ritemNumeric = new RepositoryItemNumericEdit(prefEntry);

                        if (ivr != null)
                        {
                            ritemNumeric.MinValue = ivr.MinValue;
                            ritemNumeric.MaxValue = ivr.MaxValue;
                            ritemNumeric.Increment = ivr.StepWidth;
                        }
                        repItem = ritemNumeric;
                    }
                    else
                    {
                        RepositoryItemPreferenceComboBox ritempc = null;
                        if (pref.InterfaceType == PreferenceInterfaceType.Boolean)
                        {
                            ritempc = new RepositoryItemPreferenceComboBox(pref);
                            // Mute in toggle sequence offers only true and false, and other
                            // booleans also offer no value. Automatic program in toggle sequence
                            // gets no fixed items; they are filled when its popup opens.
                            if (pref.Id == PreferenceIdHiOption.MuteInToggleSequence)
                            {
                                // For the value the cell already holds, the cell's own entry is
                                // listed, so the current item matches by reference. The cast
                                // unboxes null or a boxed bool.
                                bool?[] bb = { true, false };
                                foreach (bool? b in bb)
                                    ritempc.Items.Add(b == (bool?)prefEntry.Value ? prefEntry : new PreferenceEntry(pref, b));
                            }
                            else if (pref.Id != PreferenceIdHiOption.AutomaticProgramInToggleSequence)
                            {
                                bool?[] bb = { null, true, false };
                                foreach (bool? b in bb)
                                    ritempc.Items.Add(b == (bool?)prefEntry.Value ? prefEntry : new PreferenceEntry(pref, b));
                            }
                            if (pref.Id == PreferenceIdHiOption.AutomaticProgramInToggleSequence)
                            {
                                ritempc.QueryPopUp += new CancelEventHandler(AutomaticInToggleComboEdit_QueryPopup);
                                ritempc.EditValueChanged += new EventHandler(AutomaticInToggleComboEdit_EditValueChanged);
                            }
                        }
                        else if (pref.InterfaceType == PreferenceInterfaceType.Enumeration)
                        {
                            RepositoryItemPreferenceComboBox ritempcEnum = new RepositoryItemPreferenceComboBox(pref);
                            IBasicEnumValueRange enumValueRange = GetValueRangeInternal(pref) as IBasicEnumValueRange;
                            if (enumValueRange != null)
                            {
                                // Every enumeration except the fitting formula also offers a
                                // no-value item first.
                                if (pref.Id != PreferenceIdCalculation.FittingFormula)
                                    ritempcEnum.Items.Add(new PreferenceEntry(pref, null));
                                foreach (string st in enumValueRange.Values )
                                    ritempcEnum.Items.Add(st == prefEntry.Value as string ? prefEntry : new PreferenceEntry(pref, st));
                                ritempc = ritempcEnum;
                            }
                        }
                        else if (pref.Id == PreferenceIdProgramManagement.PreferredPrograms)
                        {
                            // Program assignments use the shared popup editor.
                            repItem = CreateRepositoryItemProgramAssignments(prefEntry);
                        }
                        else if (pref.Id == PreferenceIdProgramManagement.StartUpProgram)
                        {
                            // The startup combo starts empty; its items are built from the
                            // assigned programs when it opens.
                            ritempc = new RepositoryItemPreferenceComboBox(pref);
                            ritempc.QueryPopUp += new CancelEventHandler(startUpComboEdit_QueryPopUp);
                        }
                        if (ritempc != null)
                        {
                            repItem = ritempc;
                        }
                    }
                    // A preference that matches none of the cases keeps the tree's default editor
                    // and is not cached.
                    if (repItem != null)
                    {
                        e.RepositoryItem = repItem;
                        _editors[pref] = repItem;
                    }
                }
                if (e.RepositoryItem != null)
                {
                    // ReadOnly and Tag are applied again on every call, including for cached
                    // editors.
                    e.RepositoryItem.ReadOnly = pref.IsReadOnly;
                    e.RepositoryItem.Tag = pref;
                }
            }
            else
            {
                // Cells without an entry, such as group rows, get a read-only default editor.
                e.RepositoryItem.ReadOnly = true;
            }

        }

        private void AutomaticInToggleComboEdit_QueryPopup(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit cb = (DevExpress.XtraEditors.ComboBoxEdit)sender;
            // The list is rebuilt on each opening. With no program assignments it stays empty, so
            // nothing can be chosen.
            cb.Properties.Items.Clear();

            PreferenceEntry peProgramAssignment = GetPreferenceEntry(FindProgramAssignmentNode(), treeListPrefs.FocusedColumn);
            PreferenceEntry peAutomaticInToggleSeq = GetPreferenceEntry(this.FindAutomaticProgramInToggleSequenceNode(), treeListPrefs.FocusedColumn);

            if (peProgramAssignment.Value == null)
            {
                return;
            }

            bool?[] bb = { true, false };
            foreach (bool? b in bb)
                cb.Properties.Items.Add(b == (bool?)peAutomaticInToggleSeq.Value ? peAutomaticInToggleSeq : new PreferenceEntry(peAutomaticInToggleSeq.Preference, b));

        }

        void AutomaticInToggleComboEdit_EditValueChanged(object sender, EventArgs e)
        {
            PreferenceEntry peAutomaticInToggleSeq = GetPreferenceEntry(this.FindAutomaticProgramInToggleSequenceNode(), treeListPrefs.FocusedColumn);
            string s = ((DevExpress.XtraEditors.ComboBoxEdit)sender).EditValue.ToString();
            // The new value is true only when the chosen entry's display text is the localized
            // enabled text.
            bool newVal = s == GuiStrings.GetString("Text.Enabled");
            // A new entry replaces the cell's value rather than changing the existing entry.
            SetNodeValue(this.FindAutomaticProgramInToggleSequenceNode(), treeListPrefs.FocusedColumn, new PreferenceEntry(peAutomaticInToggleSeq.Preference, newVal));

            PreferenceEntry peStartupProgram = GetPreferenceEntry(this.FindStartupProgramNode(), treeListPrefs.FocusedColumn);
            string[] sa = (string[])peStartupProgram.Value;
            string spval = null;
            if (sa != null)
            {
                spval = sa[0];
            }

            string programTypeProgramListMode = ((ProgramTypeBaseTypePlusSpecialPrograms)ProgramTypeBaseTypePlusSpecialPrograms.ListModeProgram).ToString();
            // Turning the option off while the startup program is the list mode program resets the
            // startup program to its factory default, because startUpComboEdit_QueryPopUp offers
            // that program only when the option is on.
            if (newVal == false && spval == programTypeProgramListMode)
            {
                ResetValue(this.FindStartupProgramNode(), treeListPrefs.FocusedColumn);
            }
        }

        void startUpComboEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            DevExpress.XtraEditors.ComboBoxEdit cb = sender as DevExpress.XtraEditors.ComboBoxEdit;

            PreferenceEntry peProgramAssignment = GetPreferenceEntry(FindProgramAssignmentNode(), treeListPrefs.FocusedColumn);
            PreferenceEntry peStartupProgram = GetPreferenceEntry(FindStartupProgramNode(), treeListPrefs.FocusedColumn);

            object[] sida = peStartupProgram.Value as object[];
            // An empty or null startup array means there is no current program.
            object sidval = sida != null && sida.Length > 0 ? sida[0] : null;
            object[] saa = peProgramAssignment.Value as object[];

            cb.Properties.Items.Clear();
            if (saa != null)
            {
                foreach (object s in saa)
                {
                    // Lists one item per assigned program, each as a one-element array; the
                    // current startup program reuses the cell's entry.
                    cb.Properties.Items.Add(s.Equals(sidval)
                        ? peStartupProgram
                        : new PreferenceEntry(peStartupProgram.Preference, new string[] { s.ToString() }));
                }
            }

            PreferenceEntry peAutomaticInToggleSeq = GetPreferenceEntry(this.FindAutomaticProgramInToggleSequenceNode(), treeListPrefs.FocusedColumn);
            // The list mode program is offered only when the automatic-in-toggle option is true.
            if (peAutomaticInToggleSeq.Value != null && (bool)peAutomaticInToggleSeq.Value == true)
            {
                string programTypeProgramListMode = ((ProgramTypeBaseTypePlusSpecialPrograms)ProgramTypeBaseTypePlusSpecialPrograms.ListModeProgram).ToString();
                cb.Properties.Items.Add(new PreferenceEntry(peStartupProgram.Preference, new string[] { programTypeProgramListMode }));
            }
        }
        private void treeListPrefs_ShowingEditor(object sender, CancelEventArgs e)
        {
            IPreference pref = GetPreferenceLink(treeListPrefs.FocusedNode, treeListPrefs.FocusedColumn);
            // Editing is blocked for rows without a preference, for read-only preferences and for
            // preferences without a value.
            e.Cancel = pref == null || pref.IsReadOnly || (pref.HasValue == false);
        }
              
        private void treeListPrefs_ShownEditor(object sender, EventArgs e)
        {
            // Refreshes the tooltip for the cell under the mouse, which clears it when the new
            // editor is a combo or popup.
            ShowHitInfo(treeListPrefs.CalcHitInfo(treeListPrefs.PointToClient(Control.MousePosition)));
        }

        private void treeListPrefs_GetCustomCellBackColor(object sender, GetCustomCellColorEventArgs e)
        {
            if (IsValueCell(e.Node, e.Column))
            {
                // The hovered value cell is silver and the others are beige. The check uses the
                // current mouse position, so the color follows the pointer whenever SetHitInfo
                // invalidates the cells.
                TreeListHitInfo tlHitInfo = treeListPrefs.CalcHitInfo(treeListPrefs.PointToClient(Control.MousePosition));
                if (tlHitInfo != null && tlHitInfo.Node == e.Node && tlHitInfo.Column == e.Column)
                    e.Color = Color.Silver;
                else
                    e.Color = Color.Beige;
            }
        }

        void treeListPrefs_GetCustomCellForeColor(object sender, GetCustomCellColorEventArgs e)
        {
            if (IsValueCell(e.Node, e.Column))
            {
                IPreference pref = GetPreferenceLink(e.Node, e.Column);
                // Read-only and no-value preferences are drawn in the theme's disabled color.
                if (pref != null && (pref.IsReadOnly || !pref.HasValue))
                    e.Color = GuiTheme.DefaultStyles.Common.DisabledForeColor;
            }
        }

        private void treeListPrefs_GetCustomCellFontStyle(object sender, GetCustomCellFontStyleEventArgs e)
        {
            // Group rows are bold, and value cells are bold when their value differs from the
            // factory default.
            if (e.Node.Level == 0)
            {
                e.FontStyle |= FontStyle.Bold;
            }
            else
            {
                if (IsValueColumn(e.Column))
                {
                    if (IsDefaultValue(e.Node, e.Column) == false)
                    {
                        e.FontStyle |= FontStyle.Bold;
                    }
                }
            }
        }

        private void treeListPrefs_MouseDown(object sender, MouseEventArgs e)
        {
            // The menu appears only in edit mode, on a right-click over a non-root row.
            if (treeListPrefs.OptionsBehavior.Editable == true)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // Stored for BeforePopup and the menu item handlers, which run after this
                    // method returns.
                    _hitInfo = treeListPrefs.CalcHitInfo(e.Location);
                    if (_hitInfo.Node != null && _hitInfo.Node.Level > 0)
                    {
                        treeListPrefs.SetFocusedNode(_hitInfo.Node);
                        popupMenu1.ShowPopup(barManager1, treeListPrefs.PointToScreen(e.Location));
                    }
                }
            }
        }

        private void treeListPrefs_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            // Only pairs of root rows get the custom order; any other pair keeps the default name
            // comparison.
            if (e.Node1.Level != 0 || e.Node2.Level != 0)
                return;

            try
            {
                // Root rows compare by their position in _sortTable. Example: calculation (index
                // 0) against HiOption (index 3) gives -1, so calculation comes first. A type not
                // in the table leaves the default result.
                int n1 = Array.IndexOf(_sortTable, GetNodeTag(e.Node1).PreferenceType);
                int n2 = Array.IndexOf(_sortTable, GetNodeTag(e.Node2).PreferenceType);

                if (n1 == -1 || n2 == -1)
                    return;

                if (n2 > n1)
                    e.Result = -1;
                else if (n2 < n1)
                    e.Result = 1;
                else
                    e.Result = 0;
            }
            catch { }
        }
        
        private void popupMenu1_BeforePopup(object sender, CancelEventArgs e)
        {
            // When the stored hit is not a leaf row, the items keep their previous state.
            // Otherwise reset needs a writable changed value, and edit needs a writable
            // preference.
            if (_hitInfo.Node != null && _hitInfo.Node.Level > 0)
            {
                IPreference pref = GetPreferenceLink(_hitInfo.Node, _hitInfo.Column);
                barButtonItemReset.Enabled = pref != null && pref.IsReadOnly == false && IsDefaultValue(_hitInfo.Node, _hitInfo.Column) == false;
                barButtonItemEdit.Enabled = pref != null && pref.IsReadOnly == false;
            }
        }
        
        private void barButtonItemReset_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Resets only the clicked cell's entry; nothing is saved until ApplyPreferenceChanges
            // runs.
            ResetValue(_hitInfo.Node, _hitInfo.Column);
        }

        private void barButtonItemEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            TreeListNode node = _hitInfo.Node;
            if (node != null)
            {
                // Focuses the clicked column, opens its editor and drops a combo straight open.
                treeListPrefs.FocusedColumn = _hitInfo.Column;
                treeListPrefs.ShowEditor();
                ComboBoxEdit cb = treeListPrefs.ActiveEditor as ComboBoxEdit;
                if (cb != null)
                {
                    cb.ShowPopup();
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Saves the edited values of all visible mode columns.
            ApplyPreferenceChanges();
        }

        private void buttonResetAll_Click(object sender, EventArgs e)
        {
            ResetAllPreferenceChanges();
        }

        private void buttonCollapseExpand_Click(object sender, EventArgs e)
        {
            if (_allCollapsed)
                ExpandAll();
            else
                CollapseAll();
        }

        private void buttonShowChangedValuesOnly_Click(object sender, EventArgs e)
        {
            // Toggling refilters the tree and expands everything, so the rows that remain are
            // visible.
            this._showChangedValuesOnly = !this._showChangedValuesOnly;
            this.treeListPrefs.FilterNodes();
            this.ExpandAll();
            buttonShowChangedValuesOnly.Pushed = _showChangedValuesOnly;
        }

        private void treeListPrefs_FilterNode(object sender, DevExpress.XtraTreeList.FilterNodeEventArgs e)
        {
            bool showRow = true;
            // Root rows are left to the tree's default filtering.
            if (e.Node.Level > 0)
            {
                if (_showChangedValuesOnly)
                {
                    // A leaf row stays visible if any visible value cell on it holds a non-default
                    // value.
                    showRow = false;
                    foreach (DevExpress.XtraTreeList.Columns.TreeListColumn col in treeListPrefs.Columns)
                    {
                        if (col.Visible && IsValueCell(e.Node, col) && !IsDefaultValue(e.Node, col))
                        {
                            showRow = true;
                            break;
                        }
                    }
                    e.Node.Visible = showRow;
                    if (showRow)
                    {
                        // The ancestors of a shown row are made visible and expanded, which also
                        // brings back program key rows that failed the test themselves.
                        TreeListNode node = e.Node.ParentNode;
                        while (node != null)
                        {
                            node.Visible = true;
                            node.Expanded = true;
                            node = node.ParentNode;
                        }
                    }
                    // Marked handled only while the changed-only filter is on; otherwise default
                    // filtering applies.
                    e.Handled = true;
                }
            }
        }

        private void treeListPrefs_MouseMove(object sender, MouseEventArgs e)
        {
            // Each mouse move recomputes the hovered cell and updates or clears the tooltip.
            ShowHitInfo(treeListPrefs.CalcHitInfo(new Point(e.X, e.Y)));
        }

        private void treeListPrefs_MouseEnter(object sender, EventArgs e)
        {
            // Every 200 ms the timer checks whether the mouse has left the tree, because moves
            // outside it no longer reach MouseMove.
            timer1.Interval = 200;
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Outside the tree's client area the tooltip is cleared, and polling stops until the
            // mouse enters again.
            if (treeListPrefs.ClientRectangle.Contains(treeListPrefs.PointToClient(Control.MousePosition)) == false)
            {
                ClearHitInfo();
                timer1.Stop();
            }
        }

        /// <summary>
        /// BeginInit
        /// </summary>
        public void BeginInit(){}
        /// <summary>
        /// EndInit
        /// </summary>
        public void EndInit()
        { 
            // Layout is applied after designer-set properties such as ShowInstructionLabels are in
            // place.
            UpdateLayout();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposing the container releases the components added to it, such as the timer,
            // menus and tooltip.
            if( disposing && (components != null) )
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FittingPreferencesControl ) );
            this.treeListPrefs = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumn0 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu( this.components );
            this.barButtonItemReset = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEdit = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager( this.components );
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonResetAll = new ZalleRo.AppPlatform.Gui.Button();
            this.imageSetToolBar = new ZalleRo.AppPlatform.Gui.ImageSet( this.components );
            this.buttonCollapseExpand = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonShowChangedValuesOnly = new ZalleRo.AppPlatform.Gui.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.imageSet2 = new ZalleRo.AppPlatform.Gui.ImageSet( this.components );
            this.timer1 = new System.Windows.Forms.Timer( this.components );
            this.panelToolBar = new ZalleRo.AppPlatform.Gui.Panel();
            this.popupContainerProgamAssignments = new DevExpress.XtraEditors.PopupContainerControl();
            this.checkBoxUseIPFGDefaults = new ZalleRo.AppPlatform.Gui.CheckBox();
            this.popupContainerButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.popupContainerButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxProgramAssignments = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.comboBoxPrio1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxPrio2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxPrio3 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupStartup = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelJuniorModeDefaults = new ZalleRo.AppPlatform.Gui.Label();
            this.labelJuniorModeHelp = new ZalleRo.AppPlatform.Gui.Label();
            this.labelChangeJuniorMode = new ZalleRo.AppPlatform.Gui.Label();
            ((System.ComponentModel.ISupportInitialize)(this.treeListPrefs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.panelToolBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerProgamAssignments)).BeginInit();
            this.popupContainerProgamAssignments.SuspendLayout();
            this.groupBoxProgramAssignments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPrio1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPrio2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPrio3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStartup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // treeListPrefs
            // 
            resources.ApplyResources(this.treeListPrefs, "treeListPrefs");
            this.treeListPrefs.Appearance.Empty.Options.UseBackColor = true;
            this.treeListPrefs.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn0,
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3,
            this.treeListColumn4,
            this.treeListColumn5});
            this.treeListPrefs.CustomizationFormBounds = new System.Drawing.Rectangle(515, 433, 216, 178);
            this.treeListPrefs.HoverNode = null;
            this.treeListPrefs.IndicatorWidth = 4;
            this.treeListPrefs.Name = "treeListPrefs";
            this.treeListPrefs.OptionsBehavior.Editable = false;
            this.treeListPrefs.OptionsBehavior.EnableFiltering = true;
            this.treeListPrefs.OptionsBehavior.ShowToolTips = false;
            this.treeListPrefs.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListPrefs.OptionsView.ShowIndicator = false;
            this.treeListPrefs.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemSpinEdit1});
            this.treeListPrefs.MouseEnter += new System.EventHandler(this.treeListPrefs_MouseEnter);
            this.treeListPrefs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeListPrefs_MouseDown);
            this.treeListPrefs.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeListPrefs_CustomNodeCellEdit);
            this.treeListPrefs.GetCustomCellForeColor += new ZalleRo.AppPlatform.Gui.GetCustomCellColorHandler(this.treeListPrefs_GetCustomCellForeColor);
            this.treeListPrefs.ShownEditor += new System.EventHandler(this.treeListPrefs_ShownEditor);
            this.treeListPrefs.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeListPrefs_ShowingEditor);
            this.treeListPrefs.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeListPrefs_MouseMove);
            this.treeListPrefs.GetCustomCellBackColor += new ZalleRo.AppPlatform.Gui.GetCustomCellColorHandler(this.treeListPrefs_GetCustomCellBackColor);
            this.treeListPrefs.GetCustomCellFontStyle += new ZalleRo.AppPlatform.Gui.GetCustomCellFontStyleHandler(this.treeListPrefs_GetCustomCellFontStyle);
            this.treeListPrefs.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.treeListPrefs_FilterNode);
            // 
            // treeListColumn0
            // 
            resources.ApplyResources(this.treeListColumn0, "treeListColumn0");
            this.treeListColumn0.FieldName = "PreferenceName";
            this.treeListColumn0.Name = "treeListColumn0";
            this.treeListColumn0.OptionsColumn.AllowEdit = false;
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "Value1";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "Value2";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // treeListColumn3
            // 
            resources.ApplyResources(this.treeListColumn3, "treeListColumn3");
            this.treeListColumn3.FieldName = "Value";
            this.treeListColumn3.Name = "treeListColumn3";
            // 
            // treeListColumn4
            // 
            resources.ApplyResources(this.treeListColumn4, "treeListColumn4");
            this.treeListColumn4.FieldName = "Value4";
            this.treeListColumn4.Name = "treeListColumn4";
            // 
            // treeListColumn5
            // 
            resources.ApplyResources(this.treeListColumn5, "treeListColumn5");
            this.treeListColumn5.FieldName = "Value5";
            this.treeListColumn5.Name = "treeListColumn5";
            // 
            // repositoryItemComboBox1
            // 
            resources.ApplyResources(this.repositoryItemComboBox1, "repositoryItemComboBox1");
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemSpinEdit1
            // 
            resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemReset),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEdit)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu1_BeforePopup);
            // 
            // barButtonItemReset
            // 
            resources.ApplyResources(this.barButtonItemReset, "barButtonItemReset");
            this.barButtonItemReset.Id = 0;
            this.barButtonItemReset.Name = "barButtonItemReset";
            this.barButtonItemReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemReset_ItemClick);
            // 
            // barButtonItemEdit
            // 
            resources.ApplyResources(this.barButtonItemEdit, "barButtonItemEdit");
            this.barButtonItemEdit.Id = 1;
            this.barButtonItemEdit.Name = "barButtonItemEdit";
            this.barButtonItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEdit_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemReset,
            this.barButtonItemEdit});
            this.barManager1.MaxItemId = 2;
            // 
            // buttonResetAll
            // 
            resources.ApplyResources(this.buttonResetAll, "buttonResetAll");
            this.buttonResetAll.ImageAndTextPadding = new System.Drawing.Size(1, 1);
            this.buttonResetAll.ImageSet = this.imageSetToolBar;
            this.buttonResetAll.Name = "buttonResetAll";
            this.toolTip1.SetToolTip(this.buttonResetAll, resources.GetString("buttonResetAll.ToolTip"));
            this.buttonResetAll.UseVisualStyleBackColor = true;
            this.buttonResetAll.Click += new System.EventHandler(this.buttonResetAll_Click);
            // 
            // imageSetToolBar
            // 
            this.imageSetToolBar.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSetToolBar.Images"))),
            ((System.Drawing.Image)(resources.GetObject("imageSetToolBar.Images1"))),
            ((System.Drawing.Image)(resources.GetObject("imageSetToolBar.Images2")))});
            this.imageSetToolBar.ImageSize = new System.Drawing.Size(24, 24);
            // 
            // buttonCollapseExpand
            // 
            resources.ApplyResources(this.buttonCollapseExpand, "buttonCollapseExpand");
            this.buttonCollapseExpand.ImageAndTextPadding = new System.Drawing.Size(1, 1);
            this.buttonCollapseExpand.ImageSet = this.imageSetToolBar;
            this.buttonCollapseExpand.Name = "buttonCollapseExpand";
            this.toolTip1.SetToolTip(this.buttonCollapseExpand, resources.GetString("buttonCollapseExpand.ToolTip"));
            this.buttonCollapseExpand.UseVisualStyleBackColor = true;
            this.buttonCollapseExpand.Click += new System.EventHandler(this.buttonCollapseExpand_Click);
            // 
            // buttonShowChangedValuesOnly
            // 
            resources.ApplyResources(this.buttonShowChangedValuesOnly, "buttonShowChangedValuesOnly");
            this.buttonShowChangedValuesOnly.ImageAndTextPadding = new System.Drawing.Size(1, 1);
            this.buttonShowChangedValuesOnly.ImageSet = this.imageSetToolBar;
            this.buttonShowChangedValuesOnly.Name = "buttonShowChangedValuesOnly";
            this.toolTip1.SetToolTip(this.buttonShowChangedValuesOnly, resources.GetString("buttonShowChangedValuesOnly.ToolTip"));
            this.buttonShowChangedValuesOnly.UseVisualStyleBackColor = true;
            this.buttonShowChangedValuesOnly.Click += new System.EventHandler(this.buttonShowChangedValuesOnly_Click);
            // 
            // imageSet2
            // 
            this.imageSet2.Images.AddRange(new System.Drawing.Image[] {
            ((System.Drawing.Image)(resources.GetObject("imageSet2.Images")))});
            this.imageSet2.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panelToolBar
            // 
            resources.ApplyResources(this.panelToolBar, "panelToolBar");
            this.panelToolBar.Controls.Add(this.buttonCollapseExpand);
            this.panelToolBar.Controls.Add(this.buttonShowChangedValuesOnly);
            this.panelToolBar.Controls.Add(this.buttonResetAll);
            this.panelToolBar.Name = "panelToolBar";
            // 
            // popupContainerProgamAssignments
            // 
            this.popupContainerProgamAssignments.Controls.Add(this.checkBoxUseIPFGDefaults);
            this.popupContainerProgamAssignments.Controls.Add(this.popupContainerButtonCancel);
            this.popupContainerProgamAssignments.Controls.Add(this.popupContainerButtonOk);
            this.popupContainerProgamAssignments.Controls.Add(this.groupBoxProgramAssignments);
            resources.ApplyResources(this.popupContainerProgamAssignments, "popupContainerProgamAssignments");
            this.popupContainerProgamAssignments.Name = "popupContainerProgamAssignments";
            // 
            // checkBoxUseIPFGDefaults
            // 
            resources.ApplyResources(this.checkBoxUseIPFGDefaults, "checkBoxUseIPFGDefaults");
            this.checkBoxUseIPFGDefaults.Name = "checkBoxUseIPFGDefaults";
            this.checkBoxUseIPFGDefaults.UseVisualStyleBackColor = true;
            // 
            // popupContainerButtonCancel
            // 
            resources.ApplyResources(this.popupContainerButtonCancel, "popupContainerButtonCancel");
            this.popupContainerButtonCancel.Name = "popupContainerButtonCancel";
            this.popupContainerButtonCancel.Click += new System.EventHandler(this.popupContainerButtonCancel_Click);
            // 
            // popupContainerButtonOk
            // 
            resources.ApplyResources(this.popupContainerButtonOk, "popupContainerButtonOk");
            this.popupContainerButtonOk.Name = "popupContainerButtonOk";
            this.popupContainerButtonOk.Click += new System.EventHandler(this.popupContainerButtonOk_Click);
            // 
            // groupBoxProgramAssignments
            // 
            this.groupBoxProgramAssignments.BorderSize = 1;
            this.groupBoxProgramAssignments.Controls.Add(this.comboBoxPrio1);
            this.groupBoxProgramAssignments.Controls.Add(this.comboBoxPrio2);
            this.groupBoxProgramAssignments.Controls.Add(this.comboBoxPrio3);
            this.groupBoxProgramAssignments.Controls.Add(this.labelControl1);
            this.groupBoxProgramAssignments.Controls.Add(this.labelControl2);
            this.groupBoxProgramAssignments.Controls.Add(this.labelControl3);
            this.groupBoxProgramAssignments.Controls.Add(this.labelControl4);
            this.groupBoxProgramAssignments.Controls.Add(this.radioGroupStartup);
            this.groupBoxProgramAssignments.Controls.Add(this.labelControl5);
            resources.ApplyResources(this.groupBoxProgramAssignments, "groupBoxProgramAssignments");
            this.groupBoxProgramAssignments.Name = "groupBoxProgramAssignments";
            this.groupBoxProgramAssignments.TabStop = false;
            // 
            // comboBoxPrio1
            // 
            resources.ApplyResources(this.comboBoxPrio1, "comboBoxPrio1");
            this.comboBoxPrio1.Name = "comboBoxPrio1";
            this.comboBoxPrio1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxPrio1.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxPrio1.Properties.Items"),
            resources.GetString("comboBoxPrio1.Properties.Items1"),
            resources.GetString("comboBoxPrio1.Properties.Items2"),
            resources.GetString("comboBoxPrio1.Properties.Items3")});
            // 
            // comboBoxPrio2
            // 
            this.comboBoxPrio2.AllowDrop = true;
            resources.ApplyResources(this.comboBoxPrio2, "comboBoxPrio2");
            this.comboBoxPrio2.Name = "comboBoxPrio2";
            this.comboBoxPrio2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxPrio2.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxPrio2.Properties.Items"),
            resources.GetString("comboBoxPrio2.Properties.Items1"),
            resources.GetString("comboBoxPrio2.Properties.Items2"),
            resources.GetString("comboBoxPrio2.Properties.Items3")});
            // 
            // comboBoxPrio3
            // 
            resources.ApplyResources(this.comboBoxPrio3, "comboBoxPrio3");
            this.comboBoxPrio3.Name = "comboBoxPrio3";
            this.comboBoxPrio3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxPrio3.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxPrio3.Properties.Items"),
            resources.GetString("comboBoxPrio3.Properties.Items1"),
            resources.GetString("comboBoxPrio3.Properties.Items2"),
            resources.GetString("comboBoxPrio3.Properties.Items3")});
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // radioGroupStartup
            // 
            resources.ApplyResources(this.radioGroupStartup, "radioGroupStartup");
            this.radioGroupStartup.Name = "radioGroupStartup";
            this.radioGroupStartup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioGroupStartup.Properties.Appearance.Options.UseBackColor = true;
            this.radioGroupStartup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupStartup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(),
            new DevExpress.XtraEditors.Controls.RadioGroupItem()});
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // labelJuniorModeDefaults
            // 
            this.labelJuniorModeDefaults.Image = null;
            resources.ApplyResources(this.labelJuniorModeDefaults, "labelJuniorModeDefaults");
            this.labelJuniorModeDefaults.Name = "labelJuniorModeDefaults";
            // 
            // labelJuniorModeHelp
            // 
            resources.ApplyResources(this.labelJuniorModeHelp, "labelJuniorModeHelp");
            this.labelJuniorModeHelp.Name = "labelJuniorModeHelp";
            // 
            // labelChangeJuniorMode
            // 
            this.labelChangeJuniorMode.Image = null;
            resources.ApplyResources(this.labelChangeJuniorMode, "labelChangeJuniorMode");
            this.labelChangeJuniorMode.Name = "labelChangeJuniorMode";
            // 
            // FittingPreferencesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.labelChangeJuniorMode);
            this.Controls.Add(this.labelJuniorModeHelp);
            this.Controls.Add(this.labelJuniorModeDefaults);
            this.Controls.Add(this.popupContainerProgamAssignments);
            this.Controls.Add(this.panelToolBar);
            this.Controls.Add(this.treeListPrefs);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FittingPreferencesControl";
            resources.ApplyResources( this, "$this" );
            ((System.ComponentModel.ISupportInitialize)(this.treeListPrefs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.panelToolBar.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerProgamAssignments)).EndInit();
            this.popupContainerProgamAssignments.ResumeLayout( false );
            this.groupBoxProgramAssignments.ResumeLayout( false );
            this.groupBoxProgramAssignments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPrio1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPrio2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxPrio3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStartup.Properties)).EndInit();
            this.ResumeLayout( false );
        }
        #endregion

    }
}
