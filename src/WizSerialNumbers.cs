/*
 * Shows a wizard page with the current patient's left and right device serial numbers and, when a
 * WizSmartAccessory is supplied, a client-name box with a "store" checkbox. WizSmartAccessory
 * wraps the first accessory node of one type and keeps a clone of it on which end-user-name edits
 * are made. After each edit it hands that clone to the accessory manager's distribute call and
 * raises ConfigurationChanged only when the node's needs-to-be-saved state flips. The control
 * subscribes to SelectionChanged so the name controls reload whenever the accessory is added or
 * removed. Hovering over the unchecked checkbox posts a privacy balloon once, until disposal
 * resets it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections.Generic;

using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Gui;
using Label = ZalleRo.AppPlatform.Gui.Label;
using Panel = ZalleRo.AppPlatform.Gui.Panel;
using TextBox = ZalleRo.AppPlatform.Gui.TextBox;
using CheckBox = ZalleRo.AppPlatform.Gui.CheckBox;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix;
using ZalleRo.AppPlatform.IAcP.Features;
using AP = ZalleRo.AppPlatform.AccessoryManager;
using ZalleRo.AppFramework;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// Call one of the Initialize overloads after construction, because the constructor only builds
    /// controls and the labels and name panel stay empty until then.
    /// </summary>
    public class WizSerialNumbers : UserControl
    {
        /// <summary>
        /// Null means the client-name panel is hidden and disabled; set only by
        /// Initialize(WizSmartAccessory).
        /// </summary>
        WizSmartAccessory _smartAccessory;
        /// <summary>
        /// False while InitClientName fills the controls, so textBoxClientName_TextChanged does not
        /// write programmatic text back to the accessory.
        /// </summary>
        bool _initialized;
        MessageBalloon _balloon;
        /// <summary>
        /// Keeps the balloon from being posted again on every hover; only HidePrivacyAlertBalloon
        /// clears it.
        /// </summary>
        bool _privacyAlertBallonShown;

        IContainer components;
        CaptionPanel captionPanel;
        TableControl tableControl;
        RowControl rowControl1;
        RowControl rowControl2;
        RowControl rowControl3;
        RowControl rowControl4;
        RowControl rowControl5;
        ColumnControl columnControl1;
        ColumnControl columnControl2;
        ColumnControl columnControl3;
        ColumnControl columnControl4;
        ColumnControl columnControl5;
        ColumnControl columnControl6;
        ColumnControl columnControl7;
        Panel panelClientName;
        ColumnControl columnControl8;
        TextBox textBoxClientName;
        CheckBox checkBoxStoreName;

        public WizSerialNumbers()
        {
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        Label labelSerialRight;
        Label labelSerialLeft;

        /// <summary>
        /// Each label gets its localized prefix, two spaces, then the displayed serial number of
        /// that side, so "R" and "123" give "R  123". Name controls are filled before the layout
        /// pass so the row heights match ShowClientName.
        /// </summary>
        public void Initialize()
        {
            string leftText = GuiStrings.GetString("SerialLeft.Prefix");
            string rightText = GuiStrings.GetString("SerialRight.Prefix");
            labelSerialLeft.Text = leftText + "  " + FittingUtils.CurrentPatient.GetPersonalData().HiModelLeft.DisplayedSerialNumber;
            labelSerialRight.Text = rightText + "  " + FittingUtils.CurrentPatient.GetPersonalData().HiModelRight.DisplayedSerialNumber;
            InitClientName();
            LayoutVisibleControls();
            Invalidate();
        }

        /// <summary>
        /// The handler is removed before it is added, so calling this more than once leaves a
        /// single subscription.
        /// </summary>
        internal void Initialize(WizSmartAccessory smartAccessory)
        {
            _smartAccessory = smartAccessory;
            _smartAccessory.SelectionChanged -= SelectionChangedNotification;
            _smartAccessory.SelectionChanged += SelectionChangedNotification;
            Initialize();
        }
        
        bool ShowClientName { get { return (_smartAccessory != null); } }

        /// <summary>
        /// When the accessory stores no name, GetEndUserName returns a default customer name and
        /// the flag stays true. The box then shows that default while the checkbox is unchecked and
        /// the box is disabled. When the accessory is not selected, both controls are disabled but
        /// the old text stays.
        /// </summary>
        void InitClientName()
        {
            _initialized = false;
            if (ShowClientName)
            {
                if (_smartAccessory.IsSelected)
                {
                    checkBoxStoreName.Enabled = true;
                    textBoxClientName.MaxLength = _smartAccessory.GetMaxEndUserNameLength();
                    bool endUserNameOnAccessoryIsEmpty;
                    textBoxClientName.Text = _smartAccessory.GetEndUserName(out endUserNameOnAccessoryIsEmpty);
                    checkBoxStoreName.Checked = !endUserNameOnAccessoryIsEmpty;
                    textBoxClientName.Enabled = checkBoxStoreName.Checked;
                }
                else
                {
                    checkBoxStoreName.Enabled = false;
                    textBoxClientName.Enabled = false;
                    checkBoxStoreName.Checked = false;
                }
            }
            _initialized = true;
        }

        /// <summary>
        /// With the name panel shown, row 4 takes its pixel height (54 from the designer) and row 5
        /// fills the rest proportionally. Otherwise both rows are Fixed. Layout is suspended so the
        /// table is laid out once after all changes.
        /// </summary>
        void LayoutVisibleControls()
        {
            tableControl.SuspendLayout();
            panelClientName.Visible = ShowClientName;
            panelClientName.Enabled = ShowClientName;
            if (ShowClientName)
            {
                rowControl4.HeightType = RowControl.HeightMeasurement.Pixel;
                rowControl5.HeightType = RowControl.HeightMeasurement.Proportional;
            }
            else
            {
                rowControl4.HeightType = RowControl.HeightMeasurement.Fixed;
                rowControl5.HeightType = RowControl.HeightMeasurement.Fixed;
            }
            tableControl.ResumeLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutVisibleControls();
        }

        /// <summary>
        /// Unchecking writes an empty name to the accessory. Checking writes whatever the box
        /// currently holds.
        /// </summary>
        private void checkBoxStoreName_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxStoreName.Checked)
            {
                textBoxClientName.Enabled = true;
                CheckAndSetEndUserName(textBoxClientName.Text);
            }
            else
            {
                textBoxClientName.Enabled = false;
                _smartAccessory.SetEndUserName(String.Empty);
            }
        }

        /// <summary>
        /// SetEndUserName returns the trimmed or accessory-processed name.
        /// </summary>
        private void CheckAndSetEndUserName(String candEndUserName)
        {
            if (_smartAccessory != null)
            {
                // setting user name on accessories (if changed)
                String processedEndUserName = _smartAccessory.SetEndUserName(candEndUserName);
                // The text box is only updated when the accessory changed more than surrounding spaces.
                if (processedEndUserName != candEndUserName.Trim())
                {
                    // Setting Text raises TextChanged, which re-enters this method with the
                    // processed name.
                    textBoxClientName.Text = processedEndUserName;
                }
            }
        }

        private void SelectionChangedNotification(object sender, EventArgs e)
        {
            InitClientName();
        }

        /// <summary>
        /// Unsubscribing keeps the accessory from calling into this disposed control on later
        /// selection changes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HidePrivacyAlertBalloon();
                if (_smartAccessory != null)
                {
                    _smartAccessory.SelectionChanged -= SelectionChangedNotification;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// While the checkbox is unchecked, edits send an empty name, so nothing typed reaches the
        /// accessory until the box is checked.
        /// </summary>
        private void textBoxClientName_TextChanged(object sender, EventArgs e)
        {
            if (_initialized && ShowClientName && checkBoxStoreName.Enabled)
            {
                CheckAndSetEndUserName(checkBoxStoreName.Checked ? textBoxClientName.Text : String.Empty);
            }
        }

        /// <summary>
        /// Runs when the posted "ShowMessageBalloon" command executes; p[0] is the balloon passed
        /// at the post.
        /// </summary>
        void ShowBalloonHandler(IAppCommand cmd, params Object[] p)
        {
            MessageBalloon balloon = p[0] as MessageBalloon;
            if (balloon != null)
            {
                balloon.Show();
            }
        }

        /// <summary>
        /// The balloon is anchored to the checkbox, stays up to 60000 ms, and is shown through a
        /// posted command rather than directly. It is kept in _balloon so disposal can remove it.
        /// </summary>
        private void ShowPrivacyAlertBalloon()
        {
            if (!_privacyAlertBallonShown)
            {
                MessageBalloon balloon = new MessageBalloon();
                balloon.Parent = checkBoxStoreName;
                balloon.Title = GuiStrings.GetString("Wizard.Caption.PrivacyGetClientApproval");
                balloon.TitleIcon = ToolTipIcon.Info;
                balloon.Text = GuiStrings.GetString("Wizard.Message.PrivacyGetClientApproval");
                balloon.Align = BalloonAlignment.BottomCenter;
                balloon.Timeout = 60000; // 60 sec.
                Commands.Post("ShowMessageBalloon", ShowBalloonHandler, balloon);
                _privacyAlertBallonShown = true;
                _balloon = balloon;
            }
        }

        private void HidePrivacyAlertBalloon()
        {
            if (_balloon != null)
            {
                _balloon.Dispose();
                _balloon = null;
            }
            _privacyAlertBallonShown = false;
        }

        /// <summary>
        /// On a bounds change, shrinks the client-name column when the table is narrower than the
        /// column's pixel width. For example, a 150-pixel table with WidthPixel 180 sets Width to
        /// 150. WidthPixel itself is not changed, so later checks still compare against 180.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            
            if (e.AffectedControl != null &&
                e.AffectedProperty != null && 
                e.AffectedProperty.ToString() == "Bounds" &&
                tableControl.Width < columnControl7.WidthPixel)
            {
                columnControl7.Width = tableControl.Width;
            }
        }

        /// <summary>
        /// Shows the privacy hint only while storing the name is off, i.e. before the user opts in.
        /// </summary>
        private void checkBoxStoreName_MouseHover(object sender, EventArgs e)
        {
            if (!checkBoxStoreName.Checked)
            {
                ShowPrivacyAlertBalloon();
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds a five-row table inside the caption panel. Row 2 holds the right and left serial
        /// labels at 46 percent width each. Row 4 holds the client-name panel in a 180-pixel
        /// column.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizSerialNumbers));
            captionPanel = new CaptionPanel();
            tableControl = new TableControl();
            rowControl1 = new RowControl();
            rowControl2 = new RowControl();
            columnControl1 = new ColumnControl();
            columnControl2 = new ColumnControl();
            labelSerialRight = new Label();
            columnControl3 = new ColumnControl();
            columnControl4 = new ColumnControl();
            labelSerialLeft = new Label();
            columnControl5 = new ColumnControl();
            rowControl3 = new RowControl();
            rowControl4 = new RowControl();
            columnControl6 = new ColumnControl();
            columnControl7 = new ColumnControl();
            panelClientName = new Panel();
            textBoxClientName = new TextBox();
            checkBoxStoreName = new CheckBox();
            columnControl8 = new ColumnControl();
            rowControl5 = new RowControl();
            ((ISupportInitialize)captionPanel).BeginInit();
            captionPanel.SuspendLayout();
            tableControl.SuspendLayout();
            rowControl2.SuspendLayout();
            columnControl2.SuspendLayout();
            columnControl4.SuspendLayout();
            rowControl4.SuspendLayout();
            columnControl7.SuspendLayout();
            panelClientName.SuspendLayout();
            SuspendLayout();
            // 
            // captionPanel
            // 
            captionPanel.ButtonImage = null;
            captionPanel.CaptionInflateSize = new Size(2, 2);
            captionPanel.Controls.Add(tableControl);
            resources.ApplyResources(captionPanel, "captionPanel");
            captionPanel.Name = "captionPanel";
            captionPanel.TextHeight = 20;
            // 
            // tableControl
            // 
            tableControl.Controls.Add(rowControl1);
            tableControl.Controls.Add(rowControl2);
            tableControl.Controls.Add(rowControl3);
            tableControl.Controls.Add(rowControl4);
            tableControl.Controls.Add(rowControl5);
            resources.ApplyResources(tableControl, "tableControl");
            tableControl.Name = "tableControl";
            tableControl.Rows.Add(rowControl1);
            tableControl.Rows.Add(rowControl2);
            tableControl.Rows.Add(rowControl3);
            tableControl.Rows.Add(rowControl4);
            tableControl.Rows.Add(rowControl5);
            // 
            // rowControl1
            // 
            resources.ApplyResources(rowControl1, "rowControl1");
            rowControl1.Name = "rowControl1";
            // 
            // rowControl2
            // 
            resources.ApplyResources(rowControl2, "rowControl2");
            rowControl2.Columns.Add(columnControl1);
            rowControl2.Columns.Add(columnControl2);
            rowControl2.Columns.Add(columnControl3);
            rowControl2.Columns.Add(columnControl4);
            rowControl2.Columns.Add(columnControl5);
            rowControl2.Controls.Add(columnControl1);
            rowControl2.Controls.Add(columnControl2);
            rowControl2.Controls.Add(columnControl3);
            rowControl2.Controls.Add(columnControl4);
            rowControl2.Controls.Add(columnControl5);
            rowControl2.HeightPixel = 24;
            rowControl2.HeightTypeInt = 2;
            rowControl2.Name = "rowControl2";
            // 
            // columnControl1
            // 
            resources.ApplyResources(columnControl1, "columnControl1");
            columnControl1.Name = "columnControl1";
            // 
            // columnControl2
            // 
            resources.ApplyResources(columnControl2, "columnControl2");
            columnControl2.Controls.Add(labelSerialRight);
            columnControl2.Name = "columnControl2";
            columnControl2.WidthPercent = 46;
            columnControl2.WidthTypInt = 1;
            // 
            // labelSerialRight
            // 
            labelSerialRight.BackColor = Color.FromArgb(64, 220, 56, 24);
            resources.ApplyResources(labelSerialRight, "labelSerialRight");
            labelSerialRight.Name = "labelSerialRight";
            // 
            // columnControl3
            // 
            resources.ApplyResources(columnControl3, "columnControl3");
            columnControl3.Name = "columnControl3";
            // 
            // columnControl4
            // 
            resources.ApplyResources(columnControl4, "columnControl4");
            columnControl4.Controls.Add(labelSerialLeft);
            columnControl4.Name = "columnControl4";
            columnControl4.WidthPercent = 46;
            columnControl4.WidthTypInt = 1;
            // 
            // labelSerialLeft
            // 
            labelSerialLeft.BackColor = Color.FromArgb(64, 24, 64, 212);
            resources.ApplyResources(labelSerialLeft, "labelSerialLeft");
            labelSerialLeft.Name = "labelSerialLeft";
            // 
            // columnControl5
            // 
            resources.ApplyResources(columnControl5, "columnControl5");
            columnControl5.Name = "columnControl5";
            // 
            // rowControl3
            // 
            resources.ApplyResources(rowControl3, "rowControl3");
            rowControl3.Name = "rowControl3";
            // 
            // rowControl4
            // 
            resources.ApplyResources(rowControl4, "rowControl4");
            rowControl4.Columns.Add(columnControl6);
            rowControl4.Columns.Add(columnControl7);
            rowControl4.Columns.Add(columnControl8);
            rowControl4.Controls.Add(columnControl6);
            rowControl4.Controls.Add(columnControl7);
            rowControl4.Controls.Add(columnControl8);
            rowControl4.HeightPixel = 54;
            rowControl4.HeightTypeInt = 2;
            rowControl4.Name = "rowControl4";
            // 
            // columnControl6
            // 
            resources.ApplyResources(columnControl6, "columnControl6");
            columnControl6.Name = "columnControl6";
            // 
            // columnControl7
            // 
            resources.ApplyResources(columnControl7, "columnControl7");
            columnControl7.Controls.Add(panelClientName);
            columnControl7.Name = "columnControl7";
            columnControl7.WidthPixel = 180;
            columnControl7.WidthTypInt = 2;
            // 
            // panelClientName
            // 
            panelClientName.Controls.Add(textBoxClientName);
            panelClientName.Controls.Add(checkBoxStoreName);
            resources.ApplyResources(panelClientName, "panelClientName");
            panelClientName.Name = "panelClientName";
            panelClientName.RoundEdges = RoundEdgeStyles.None;
            // 
            // textBoxClientName
            // 
            resources.ApplyResources(textBoxClientName, "textBoxClientName");
            textBoxClientName.Name = "textBoxClientName";
            textBoxClientName.TextChanged += new EventHandler(textBoxClientName_TextChanged);
            // 
            // checkBoxStoreName
            // 
            resources.ApplyResources(checkBoxStoreName, "checkBoxStoreName");
            checkBoxStoreName.Name = "checkBoxStoreName";
            checkBoxStoreName.UseVisualStyleBackColor = true;
            checkBoxStoreName.CheckedChanged += new EventHandler(checkBoxStoreName_CheckedChanged);
            checkBoxStoreName.MouseHover += new EventHandler(checkBoxStoreName_MouseHover);
            // 
            // columnControl8
            // 
            resources.ApplyResources(columnControl8, "columnControl8");
            columnControl8.Name = "columnControl8";
            // 
            // rowControl5
            // 
            resources.ApplyResources(rowControl5, "rowControl5");
            rowControl5.Name = "rowControl5";
            // 
            // WizSerialNumbers
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(captionPanel);
            Name = "WizSerialNumbers";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)captionPanel).EndInit();
            captionPanel.ResumeLayout(false);
            tableControl.ResumeLayout(false);
            rowControl2.ResumeLayout(false);
            columnControl2.ResumeLayout(false);
            columnControl4.ResumeLayout(false);
            rowControl4.ResumeLayout(false);
            columnControl7.ResumeLayout(false);
            panelClientName.ResumeLayout(false);
            panelClientName.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Gives the wizard one accessory type's selection state, serial number, sync status and
    /// end-user name. Edits go through a clone of the first node of that type.
    /// </summary>
    class WizSmartAccessory : IDisposable
    {
        string _accType = String.Empty;
        /// <summary>
        /// Null when no accessory of this type exists; IsSelected is derived from this field.
        /// </summary>
        IAccessoryNode _accessoryNode;
        /// <summary>
        /// Edits are made on this clone, then passed on by ConditionalCommitChanges.
        /// </summary>
        AP.IExtendedAccessory _accessoryClone;
        /// <summary>
        /// Last observed NeedsToBeSaved value, used to raise ConfigurationChanged only on a change.
        /// </summary>
        bool _previousNeedsToBeSaved;

        internal WizSmartAccessory(String accType)
        {
            _accType = accType;
            Init();
        }

        internal String AccessoryType
        {
            get { return _accType; }
        }

        internal String AccessoryName
        {
            get { return GuiStrings.GetString("Accessories." + _accType); }
        }

        /// <summary>
        /// The setter acts only when the value changes. True adds an accessory if none exists;
        /// false removes every accessory of this type. Init then reloads node and clone before
        /// SelectionChanged is raised.
        /// </summary>
        internal Boolean IsSelected
        {
            set
            {
                if (value != IsSelected)
                {
                    if (value)
                    {
                        AddAccessory();
                    }
                    else
                    {
                        RemoveAccessories(false);
                    }
                    Init();
                    OnSelectionChanged();
                }
            }
            get { return _accessoryNode != null; }
        }

        internal event EventHandler SelectionChanged;
        void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, new EventArgs());
            }
        }

        internal event EventHandler ConfigurationChanged;
        void OnConfigurationChanged()
        {
            if (ConfigurationChanged != null)
            {
                ConfigurationChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// With no accessory there is nothing to save, so this reports synchronized.
        /// </summary>
        internal Boolean IsSynchronized 
        {
            get { return _accessoryNode == null ? true : 
                          !_accessoryNode.NeedsToBeSaved(); }
        }

        internal bool MoreThanOneAccessorySelected
        {
            get {
                return (CommonData.AccessoryManagerNode.GetAccessories(_accType).Count > 1); 
            }
        }
        /// <summary>
        /// The flag stays true unless a non-empty name is stored. No clone or no name feature gives
        /// an empty string. An empty stored name gives a default customer name limited to the
        /// maximum length.
        /// </summary>
        internal String GetEndUserName(out Boolean endUserNameOnAccessoryIsEmpty)
        {
            endUserNameOnAccessoryIsEmpty = true;
            
            if (_accessoryClone != null)
            {
                IUserA userA = GetUserA(_accessoryClone);
                if (userA != null)
                {
                    if (userA.EndUserName == String.Empty)
                    {
                        return AccessoriesHelper.GetDefaultCustomerName(GetMaxEndUserNameLength());
                    }
                    else
                    {
                        endUserNameOnAccessoryIsEmpty = false;
                        return userA.EndUserName;
                    }
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// The trimmed name is written only when it differs from the stored one under a
        /// current-culture comparison. A non-empty name goes untrimmed to the clone's
        /// SetEndUserName, which supplies the processed result. An empty name is written straight
        /// to the feature. Otherwise the trimmed input is returned unchanged.
        /// </summary>
        internal String SetEndUserName(String endUserName)
        {
            String processedEndUserName = endUserName.Trim();
            if (_accessoryClone != null)
            {
                IUserA endUserNameFeature = GetUserA(_accessoryClone);
                if (endUserNameFeature != null &&
                    !String.Equals(processedEndUserName, endUserNameFeature.EndUserName, StringComparison.CurrentCulture))
                {
                    if (!String.IsNullOrEmpty(processedEndUserName.Trim()))
                    {
                        _accessoryClone.SetEndUserName(endUserName, out processedEndUserName);
                    }
                    else
                    {
                        endUserNameFeature.SetEndUserName(processedEndUserName);
                    }
                    ConditionalCommitChanges();
                }
            }
            return processedEndUserName;
        }

        /// <summary>
        /// Returns 0 when there is no clone or no name feature.
        /// </summary>
        internal int GetMaxEndUserNameLength()
        {
            int maxLength = 0;
            if (_accessoryClone != null)
            {
                IUserA endUserNameFeature = GetUserA(_accessoryClone);
                if (endUserNameFeature != null)
                {
                    maxLength = endUserNameFeature.EndUserNameParam.DynamicRange.MaxLength;
                }
            }
            return maxLength;
        }

        internal String SerialNumber 
        { 
            get { return IsSelected ? _accessoryNode.SerialNumber : String.Empty; }
        }

        internal String StatusText 
        { 
            get { return IsSelected ? GuiStrings.GetString(IsSynchronized ? 
                                                           "SmartAccessory.StatusGrouped" : "SmartAccessory.StatusGroupingNeeded") : String.Empty; }
        }

        internal Image StatusImage 
        { 
            get { return IsSelected ? GuiTools.GetImage(
                                      "ImagesMisc." + (IsSynchronized ? "synchronized.png" : "unsynchronized.png")) : null; }
        }

        /// <summary>
        /// Always uses the node at index 0 of this type. The save-needed baseline is reset here, so
        /// edits after a reload compare against the fresh state.
        /// </summary>
        private void Init()
        {
            _accessoryNode = AccessoriesHelper.GetAccessoryNode(_accType, 0);
            if (_accessoryNode != null)
            {
                _accessoryClone = _accessoryNode.CloneAccessory();
                _previousNeedsToBeSaved = _accessoryNode.NeedsToBeSaved();
            }
            else
            {
                _accessoryClone = null;
                _previousNeedsToBeSaved = false;
            }
        }

        /// <summary>
        /// Looks the feature up on _accessoryClone, whichever accessory is passed, and returns null
        /// when there is no clone.
        /// </summary>
        private IUserA GetUserA(AP.IExtendedAccessory accessory)
        {
            return (_accessoryClone == null) ? null : _accessoryClone.Accessory.GetFirstGroupSupportingInterface(typeof(IUserA)) as IUserA;
        }

        private String GetEndUserName()
        {
            if (_accessoryClone != null)
            {
                IUserA feature = GetUserA(_accessoryClone);
                if (feature != null)
                {
                    return feature.EndUserName;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// The command caller from the using block stays open around the distribution and is
        /// disposed afterwards. Events fire only when the save state flips. For example, false to
        /// true on the first edit notifies once, and further edits while still true notify nothing.
        /// </summary>
        private void ConditionalCommitChanges()
        {
            if (_accessoryClone != null)
            {
                using(ICommandCaller caller = CommonData.FacadeRoot.Command(GUIResource.Command.GetAccessory, Side.Both, false))
                {
                    CommonData.AccessoryManagerNode.DistributeConfigurationAcrossEqualType(_accessoryClone);
                    Boolean needsToBeSaved = _accessoryNode.NeedsToBeSaved();
                    if (needsToBeSaved != _previousNeedsToBeSaved)
                    {
                        OnConfigurationChanged();
                        AccessoriesHelper.NotifyAccessoryChanged(this, null);
                        _previousNeedsToBeSaved = needsToBeSaved;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike ConditionalCommitChanges, this raises both notifications every time.
        /// </summary>
        internal void CommitChanges()
        {
            OnConfigurationChanged();
            AccessoriesHelper.NotifyAccessoryChanged(this, null);
        }

        private void AddAccessory()
        {
            if (_accessoryNode == null)
            {
                AccessoriesHelper.AddAccessory(_accType);
                _accessoryNode = AccessoriesHelper.GetAccessoryNode(_accType, 0);
            }
        }

        /// <summary>
        /// Removes from the last index down to endIndex, so the indices still to be removed stay
        /// valid. With 3 accessories and isSelected false, indices 2, 1 and 0 are removed. With
        /// true, index 0 is kept. The remove command is registered only for this loop and
        /// unregistered afterwards.
        /// </summary>
        private void RemoveAccessories(Boolean isSelected)
        {
            ICollection matchList = CommonData.AccessoryManagerNode.GetAccessories(_accType);
            int currentIndex = matchList.Count - 1;
            int endIndex = isSelected ? 1 : 0;
            if (currentIndex >= endIndex)
            {
                ZalleRo.AppPlatform.GuiFramework.CommandKey cmdKey = Commands.CmdRemoveAccessory(_accType);
                Commands.Manager.AddCommand(new Commands.RemoveAccessoryCommand(cmdKey, _accType));
                while (currentIndex >= endIndex)
                {
                    Commands.Execute(Commands.CmdRemoveAccessory(_accType), currentIndex);
                    currentIndex--;
                }
                Commands.Manager.RemoveCommand(cmdKey);
            }
        }

        #region IDisposable Member

        public void Dispose()
        {
        }

        #endregion
    }
}
