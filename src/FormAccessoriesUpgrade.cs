/*
 * Shows a dialog that detects the connected accessories, lists each one with its current and
 * newest available firmware, and lets the user pick a per-row action (upgrade, format, recover or
 * nothing) from a combo box in the Action column. Detection runs after the form has loaded.
 * RefreshAccessories builds the rows, GetUpdateVersion finds the update version, and
 * FillUpgradeModeComboBox and AddUpgradeMode fill and preselect each row's choices. Pressing the
 * OK button cancels the close and calls PrepareAndDoUpgrade, which confirms the action and starts
 * an AccessoryFirmwareUpdateWorker in the background. SetPreUpdateConditions locks the UI while
 * the worker runs, and the worker's Completed or Failed event calls SetPostUpdateConditions to
 * restore it and redetect.
 */
namespace ZalleRo.FittingApp.Fentanix
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using ZalleRo.AppFramework;
    using ZalleRo.AppPlatform;
    using ZalleRo.AppPlatform.Facade;
    using ZalleRo.AppPlatform.Gui;
    using ZalleRo.AppPlatform.IAcP;

    public partial class FormAccessoriesUpgrade : FormDialogBase
    {
        /// <summary>
        /// Holds the worker for the current update; it is replaced each time an update starts and
        /// is not cleared afterwards.
        /// </summary>
        private AccessoryFirmwareUpdateWorker _accessoryFirmwareUpdateWorker;
        /// <summary>
        /// Decides which updates GetAvailableUpdates offers, whether the settings button is shown,
        /// and what the title says; the constructor overwrites this default.
        /// </summary>
        private readonly AcPFirmwareUpdateUserRole _userRole = AcPFirmwareUpdateUserRole.User;
        /// <summary>
        /// Bit mask of physical interfaces; a detected accessory is listed only if its PhysIf
        /// shares at least one bit with it.
        /// </summary>
        private readonly AcDPhysIf _physIfToDisplay = AcDPhysIf.FENTANIX;
        /// <summary>
        /// The four command strings are localized texts, and they are also the combo box items;
        /// PrepareAndDoUpgrade maps the selected text back to an UpgradeMode by comparing it with
        /// them.
        /// </summary>
        private readonly string _upgradeCmd;
        private readonly string _formatCmd;
        private readonly string _recoverCmd;
        private readonly string _noActionCmd;
        /// <summary>
        /// Designer text of the progress label, used whenever no translated progress message is
        /// available.
        /// </summary>
        private readonly string _progressTextDef;
        /// <summary>
        /// One combo box editor per row, so each row can offer a different set of actions; cleared
        /// together with the nodes on every refresh.
        /// </summary>
        private Dictionary<TreeListNode, RepositoryItemComboBox> _upgradeModeComboBoxes = new Dictionary<TreeListNode, RepositoryItemComboBox>();
        /// <summary>
        /// Absolute index of the Action column, learned in CustomNodeCellEdit; while it is -1, no
        /// choice can be read or preselected.
        /// </summary>
        private int _upgradeModeColumn = -1;
        private readonly bool _showPhysIf;
        /// <summary>
        /// Milliseconds to wait before the first detection; zero or less skips the wait.
        /// </summary>
        private readonly int _initialTimeout;

        public FormAccessoriesUpgrade(AcPFirmwareUpdateUserRole userRole, int initialTimeout, AcDPhysIf physIfToDisplay, bool showPhysIf)
        {
            // The fields must be assigned before InitializeComponent, because the role is read
            // right after it for the title.
            this._userRole = userRole;
            this._initialTimeout = initialTimeout;
            this._physIfToDisplay = physIfToDisplay;
            this._showPhysIf = showPhysIf;
            this.InitializeComponent();

            if (this._userRole != AcPFirmwareUpdateUserRole.User)
            {
                // Adds the role's enum name to the title, e.g. " (ServiceOrManufacturer)"; plain
                // users see the title unchanged.
                this.Text += " (" + this._userRole + ')';
            }

            // Makes the tree editable so the Action column's combo box can open; every other
            // column has AllowEdit false in the designer.
            this.treeListDetectedAccessories.OptionsBehavior.Editable = true;
            // Hidden until RefreshAccessories finds at least one row with an upgrade reason.
            this.treeListColumnReason.Visible = false;
            this._upgradeCmd = GuiStrings.GetString("FirmwareUpgrade.ButtonUpgrade");
            this._formatCmd = GuiStrings.GetString("FirmwareUpgrade.ButtonFormat");
            this._recoverCmd = GuiStrings.GetString("FirmwareUpgrade.Recover");
            this._noActionCmd = GuiStrings.GetString("FirmwareUpgrade.NoAction");
            // Read after InitializeComponent so that it holds the resource text the designer
            // applied to the label.
            this._progressTextDef = this.labelProgress.Text;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            // Uses the designed size as the smallest size the now resizable window can take.
            this.MinimumSize = Size;
            // Detection is deferred to the timer so the form is shown before the blocking
            // detection starts.
            this.timerLoad.Start();
        }

        private void timerLoad_Tick(object sender, EventArgs e)
        {
            // Stopped first so the handler runs only once per load.
            this.timerLoad.Stop();

            // The sleep blocks the UI thread while the busy message is shown.
            if (this._initialTimeout > 0)
            {
                using (BusyMessage.Show(GuiStrings.GetString("Msg.PleaseWait")))
                {
                    Thread.Sleep(this._initialTimeout);
                }
            }

            // The initial detection reports errors to the user.
            this.RefreshAccessories(true);
        }

        /// <summary>
        /// Rebuilds the list from a fresh detection; showError is false when the caller has its own
        /// feedback and a detection failure should pass silently.
        /// </summary>
        private void RefreshAccessories(bool showError)
        {
            using (BusyMessage.Show(GuiStrings.GetString("Accessories.Msg.AccessoryDetection")))
            {
                // Clears the nodes and their combo boxes together, because the dictionary is keyed
                // by the old node objects.
                this.treeListDetectedAccessories.ClearNodes();
                this._upgradeModeComboBoxes.Clear();
                var updateNecessary = false;

                try
                {
                    foreach (AcPAccessoryLinkId item in CommonData.AccessoryManagerNode.DetectAccessories())
                    {
                        // Example: an accessory whose PhysIf has no bit in common with
                        // _physIfToDisplay gives 0 and is skipped.
                        if ((item.PhysIf&this._physIfToDisplay) == 0)
                        {
                            continue;
                        }

                        var ignoreBlockedUpdate = false;
                        AccTypeVersion updateVer = this.GetUpdateVersion(item, out ignoreBlockedUpdate);

                        // With no newer version, the recommendation is reset to
                        // NoFittingToFirmwareUpdateRoute, except for the two major-update states,
                        // which FillUpgradeModeComboBox still handles on their own.
                        if (updateVer == null && item.AcPFirmwareUpdateRecommendation != AcPFirmwareUpdateRecommendation.MajorFirmwareUpdateDownGradeForbidden && item.AcPFirmwareUpdateRecommendation != AcPFirmwareUpdateRecommendation.MajorFirmwareUpdate)
                        {
                            item.AcPFirmwareUpdateRecommendation = AcPFirmwareUpdateRecommendation.NoFittingToFirmwareUpdateRoute;
                        }

                        string typeName = IdentifyAccessoryType(item.Type);

                        // The value order must match the designer's column order: type, serial
                        // number, current version, update version, localized recommendation,
                        // reason (empty), and action (filled by AddUpgradeMode).
                        TreeListNode tln = this.treeListDetectedAccessories.AppendNode(new object[]
                        {
                            typeName + (this._showPhysIf ? " (" + item.PhysIf + ')' : string.Empty),
                            item.SerialNumber,
                            item.Version,
                            updateVer != null ? updateVer.Version : string.Empty,
                            GuiStrings.GetString("AccessoryFirmwareUpgrade." + item.AcPFirmwareUpdateRecommendation),
                            string.Empty,
                            null
                        }, null);
                        // The link id in Tag is what the settings, upgrade and completion handlers
                        // later read back from the selected node.
                        tln.Tag = item;
                        // The reason text is considered only when the Upgrade action was
                        // preselected for this row.
                        if (this.FillUpgradeModeComboBox(tln, updateVer, ignoreBlockedUpdate))
                        {
                            string nodeText = null;
                            if (item.Type == "CommButton")
                            {
                                nodeText = "Accessories.UpgradeReason.CommButton";
                            }
                            else if (item.Type == "CommButtonFD")
                            {
                                nodeText = "Accessories.UpgradeReason.CommButtonFD";
                            }
                            else if (item.Type == "MyPilot")
                            {
                                nodeText = "Accessories.UpgradeReason.MyPilot";
                            }

                            // Only these three types have a reason text, and only when an update
                            // is proposed; this also makes the Reason column visible.
                            if (!string.IsNullOrEmpty(nodeText) && item.IsUpdateProposed())
                            {
                                updateNecessary = true;
                                tln[this.treeListColumnReason.FieldName] = GuiStrings.GetString(nodeText);
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Rows added before the exception are kept; the finally block still runs for
                    // them.
                    if (showError)
                    {
                        FormAccessoriesSettings.ShowExceptionInfo(exception, "Accessories.Msg.DetectFailed");
                    }
                }
                finally
                {
                    // Runs in finally so that column visibility, selection and button state match
                    // whatever rows exist, even after a failure.
                    this.treeListColumnReason.Visible = updateNecessary;
                    if (this.treeListDetectedAccessories.Nodes.FirstNode != null)
                    {
                        this.treeListDetectedAccessories.SelectedNode = this.treeListDetectedAccessories.Nodes.FirstNode;
                    }

                    this.EnableUpgradeButtons();
                }
            }
        }

        /// <summary>
        /// Returns the localized name for an accessory type, or the raw id when there is no
        /// translation. Example: "MyPilot" looks up "Accessories.MyPilot"; if GetString gives the
        /// key back unchanged, "MyPilot" itself is returned. Null or empty ids are returned as they
        /// are.
        /// </summary>
        internal static string IdentifyAccessoryType(string typeId)
        {
            if (string.IsNullOrEmpty(typeId))
            {
                return typeId;
            }

            string guiKey = "Accessories." + typeId;
            string s = GuiStrings.GetString(guiKey);
            return s == guiKey ? typeId : s;
        }

        /// <summary>
        /// Fills the node's combo box with the allowed actions and preselects one, based on the
        /// recommendation, on whether an update version exists (updateVer), and on whether the
        /// current version is among the available ones (accAvailable, which enables Format).
        /// Returns true only when Upgrade is the preselected action. Each branch marks exactly one
        /// action ShowAndSelect.
        /// </summary>
        private bool FillUpgradeModeComboBox(TreeListNode node, AccTypeVersion updateVer, bool accAvailable)
        {
            if (node == null)
            {
                return false;
            }

            // The editor is created once per node and reused, with the change handler attached
            // only at creation.
            if (!this._upgradeModeComboBoxes.ContainsKey(node))
            {
                this._upgradeModeComboBoxes[node] = new RepositoryItemComboBox();
                this._upgradeModeComboBoxes[node].TextEditStyle = TextEditStyles.HideTextEditor;
                this._upgradeModeComboBoxes[node].EditValueChanged += this.UpgradeModeComboBox_EditValueChanged;
            }

            // Emptied before the link id check, so a node without a link id keeps an empty combo
            // box.
            this._upgradeModeComboBoxes[node].Items.Clear();
            var linkId = node.Tag as AcPAccessoryLinkId;
            if (linkId == null)
            {
                return false;
            }

            ShowUpgradeMode upgShow = ShowUpgradeMode.DontShow, formShow = ShowUpgradeMode.DontShow, recShow = ShowUpgradeMode.DontShow, noActShow = ShowUpgradeMode.DontShow;
            if (linkId.AcPFirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.UpdateRecommended)
            {
                upgShow = ShowUpgradeMode.ShowAndSelect;
            }
            else if (linkId.IsUpdateProposed() || linkId.AcPFirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.UpdateNecessary)
            {
                upgShow = ShowUpgradeMode.ShowAndSelect;
                if (accAvailable)
                {
                    formShow = ShowUpgradeMode.Show;
                }
            }
            else if (linkId.AcPFirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.MajorFirmwareUpdateDownGradeForbidden)
            {
                recShow = ShowUpgradeMode.ShowAndSelect;
                if (updateVer != null)
                {
                    upgShow = ShowUpgradeMode.Show;
                }
                else if (accAvailable)
                {
                    formShow = ShowUpgradeMode.Show;
                }
            }
            else if (linkId.AcPFirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.MajorFirmwareUpdate)
            {
                if (updateVer != null)
                {
                    upgShow = ShowUpgradeMode.ShowAndSelect;
                }
                else if (accAvailable)
                {
                    formShow = ShowUpgradeMode.ShowAndSelect;
                }
                else
                {
                    noActShow = ShowUpgradeMode.ShowAndSelect;
                }
            }
            else
            {
                noActShow = ShowUpgradeMode.ShowAndSelect;
                if (accAvailable)
                {
                    formShow = ShowUpgradeMode.Show;
                }
            }

            // Items are added in a fixed order: Upgrade, Format, Recover, No action.
            this.AddUpgradeMode(upgShow, this._upgradeCmd, node);
            this.AddUpgradeMode(formShow, this._formatCmd, node);
            this.AddUpgradeMode(recShow, this._recoverCmd, node);
            this.AddUpgradeMode(noActShow, this._noActionCmd, node);

            return upgShow == ShowUpgradeMode.ShowAndSelect;
        }

        /// <summary>
        /// Adds the action text to the node's combo box once, and for ShowAndSelect also writes it
        /// into the node's Action cell. While the column index is still -1, the item is only added
        /// to the list and not selected.
        /// </summary>
        private void AddUpgradeMode(ShowUpgradeMode show, string mode, TreeListNode node)
        {
            if (show == ShowUpgradeMode.DontShow || mode == null || node == null)
            {
                return;
            }

            if (this._upgradeModeComboBoxes.ContainsKey(node) && !this._upgradeModeComboBoxes[node].Items.Contains(mode))
            {
                this._upgradeModeComboBoxes[node].Items.Add(mode);
            }

            if (show == ShowUpgradeMode.ShowAndSelect && this._upgradeModeColumn >= 0)
            {
                node[this._upgradeModeColumn] = mode;
            }
        }

        /// <summary>
        /// Paints the Action column header with a firebrick background and a bold white caption,
        /// inset by 3 pixels; other headers keep the default drawing.
        /// </summary>
        private void treeListDetectedAccessories_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            if (e.Column.Name == this.treeListColumnAction.Name)
            {
                Rectangle bounds = e.Bounds;
                bounds.Width -= 1;
                e.Graphics.FillRectangle(new SolidBrush(Color.Firebrick), bounds);
                bounds.X += 3;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                e.Appearance.DrawString(e.Cache, e.Column.Caption, bounds, new SolidBrush(Color.White));
            }
        }

        private void treeListDetectedAccessories_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            this.EnableUpgradeButtons();
        }

        private void treeListDetectedAccessories_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            this.EnableUpgradeButtons();
        }

        /// <summary>
        /// Copies the combo box choice into the selected node's cell before EnableUpgradeButtons
        /// reads it back through SelectedUpgradeMode.
        /// </summary>
        private void UpgradeModeComboBox_EditValueChanged(object sender, EventArgs e)
        {
            var cb = sender as ComboBoxEdit;
            if (cb != null)
            {
                this.SelectedUpgradeMode = cb.SelectedItem as string;
            }

            this.EnableUpgradeButtons();
        }

        /// <summary>
        /// The settings button is shown only to service or manufacturer roles and needs a selected
        /// row that carries a link id. Start upgrade needs a chosen action other than No action.
        /// </summary>
        private void EnableUpgradeButtons()
        {
            this.buttonSettingsDialog.Visible = this._userRole == AcPFirmwareUpdateUserRole.ServiceOrManufacturer;
            this.buttonSettingsDialog.Enabled = this.buttonSettingsDialog.Visible && this.treeListDetectedAccessories.SelectedNode != null && this.treeListDetectedAccessories.SelectedNode.Tag is AcPAccessoryLinkId;
            var mode = this.SelectedUpgradeMode;
            this.buttonStartUpgrade.Enabled = !string.IsNullOrEmpty(mode) && mode != this._noActionCmd;
        }

        /// <summary>
        /// Reads or writes the Action cell of the selected node; it gives null, or ignores the
        /// write, when no node is selected or the column index is unknown.
        /// </summary>
        private string SelectedUpgradeMode
        {
            get
            {
                if (this.treeListDetectedAccessories.SelectedNode == null || this._upgradeModeColumn < 0)
                {
                    return null;
                }

                return this.treeListDetectedAccessories.SelectedNode[this._upgradeModeColumn] as string;
            }

            set
            {
                if (this.treeListDetectedAccessories.SelectedNode != null && this._upgradeModeColumn >= 0)
                {
                    this.treeListDetectedAccessories.SelectedNode[this._upgradeModeColumn] = value;
                }
            }
        }

        private void buttonDetect_Click(object sender, EventArgs e)
        {
            this.RefreshAccessories(true);
        }

        private void treeListDetectedAccessories_DoubleClick(object sender, EventArgs e)
        {
            // A double click with mouse data first selects the row under the pointer and ignores
            // clicks that hit no row; without mouse data, the current selection is used.
            var me = e as MouseEventArgs;
            if (me != null)
            {
                TreeListHitTest th = this.treeListDetectedAccessories.ViewInfo.GetHitTest(me.Location);
                if (th == null || th.Node == null)
                {
                    return;
                }

                this.treeListDetectedAccessories.SelectedNode = th.Node;
            }

            this.buttonSettingsDialog.PerformClick();
        }

        /// <summary>
        /// Opens the settings dialog for the selected accessory, together with the current
        /// patient's extra blob node if a patient is loaded, and redetects without error popups if
        /// the accessory was changed.
        /// </summary>
        private void buttonSettingsDialog_Click(object sender, EventArgs e)
        {
            // Plain users cannot reach the settings, even through a double click.
            if (this._userRole == AcPFirmwareUpdateUserRole.User)
            {
                return;
            }

            var accessory = this.treeListDetectedAccessories.SelectedNode != null ? this.treeListDetectedAccessories.SelectedNode.Tag as AcPAccessoryLinkId : null;
            if (accessory == null)
            {
                return;
            }

            var frm = new FormAccessoriesSettings(accessory, FittingUtils.CurrentPatient != null ? FittingUtils.CurrentPatient.GetExtraBlobNode() : null);
            frm.ShowDialog(this);
            if (frm.HasAccessoryChanged)
            {
                this.RefreshAccessories(false);
            }
        }

        private void FormAccessoriesUpgrade_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the OK result, which comes from the start upgrade button, is intercepted;
            // Cancel from the close button closes normally.
            if (this.DialogResult == DialogResult.OK)
            {
                e.Cancel = true; // do not close till the update doesn't succeed
                this.PrepareAndDoUpgrade();
            }
        }

        /// <summary>
        /// Turns the selected action into an UpgradeMode, asks the user to confirm, then locks the
        /// UI and starts the background worker. An unknown action or a missing row shows an error
        /// and leaves the form open.
        /// </summary>
        private void PrepareAndDoUpgrade()
        {
            var linkId = this.treeListDetectedAccessories.SelectedNode != null ? this.treeListDetectedAccessories.SelectedNode.Tag as AcPAccessoryLinkId : null;
            UpgradeMode mode = UpgradeMode.Undefined;
            var s = this.SelectedUpgradeMode;
            if (s == this._upgradeCmd)
            {
                mode = UpgradeMode.Upgrading;
            }
            else if (s == this._formatCmd)
            {
                mode = UpgradeMode.Formatting;
            }
            else if (s == this._recoverCmd)
            {
                mode = UpgradeMode.Recovering;
            }

            if (linkId == null || mode == UpgradeMode.Undefined)
            {
                MsgBox.Show(
                    GuiStrings.GetString("Accessories.Msg.AccessoryUpgradeUnspecMode"),
                    GuiStrings.GetString("Accessories.Caption.AccessoryUpgrade"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            bool ignoreBlockedUpdate;
            AccTypeVersion updateVer = null;
            string au = null;

            using (AppCursor.Wait())
            {
                // The update version is queried again instead of taken from the list. Format needs
                // none, and DoWork then uses the accessory's current version.
                if (mode != UpgradeMode.Formatting)
                {
                    ignoreBlockedUpdate = false;
                    updateVer = this.GetUpdateVersion(linkId, out ignoreBlockedUpdate);
                    // Example: Upgrade was preselected for an UpdateNecessary row, but no newer
                    // version is found now, so the same accessory is reflashed with Formatting
                    // instead.
                    if (mode == UpgradeMode.Upgrading && updateVer == null)
                    {
                        mode = UpgradeMode.Formatting;
                    }
                }

                if (mode == UpgradeMode.Upgrading)
                {
                    // updateVer cannot be null here, because the check above turns Upgrading
                    // without a version into Formatting.
                    au = string.Format(GuiStrings.GetString("Accessories.Msg.AccessoryUpgrade"), IdentifyAccessoryType(linkId.Type), linkId.SerialNumber, linkId.Version, updateVer.Version);
                }
                else if (mode == UpgradeMode.Formatting)
                {
                    au = string.Format(GuiStrings.GetString("Accessories.Msg.AccessoryFormat"), IdentifyAccessoryType(linkId.Type), linkId.SerialNumber, linkId.Version);
                }
                else if (mode == UpgradeMode.Recovering)
                {
                    au = string.Format(GuiStrings.GetString("Accessories.Msg.AccessoryRecover"), IdentifyAccessoryType(linkId.Type), linkId.SerialNumber, linkId.Version);
                }
            }

            // Reached for example when the localized text is empty; the form simply stays open.
            if (string.IsNullOrEmpty(au))
            {
                return;
            }

            var wnd = new FormAccessoriesUpgradeWarning(au);
            if (wnd.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            using (AppCursor.Wait())
            {
                // The UI is locked before the worker starts, so progress events arrive at a form
                // that is already in its update state.
                this.SetPreUpdateConditions();
                var upgraderData = new UpgraderData(mode, linkId, updateVer);
                // The form is passed as the ISynchronizeInvoke target that the base class gets,
                // and the update node is looked up for the same link id the worker will update.
                this._accessoryFirmwareUpdateWorker = new AccessoryFirmwareUpdateWorker(this, upgraderData, CommonData.AccessoryManagerNode.GetUpdateNode(upgraderData.LinkId), this._userRole);
                this._accessoryFirmwareUpdateWorker.Completed += this._accessoryFirmwareUpdateWorker_Completed;
                this._accessoryFirmwareUpdateWorker.Failed += this._accessoryFirmwareUpdateWorker_Failed;
                this._accessoryFirmwareUpdateWorker.AccessoryUpdateProgressChanged += this._accessoryFirmwareUpdateWorker_AccessoryUpdateProgressChanged;
                this._accessoryFirmwareUpdateWorker.Start();
            }
        }

        /// <summary>
        /// Hides the action buttons and disables the tree and close button, storing each control's
        /// previous Visible or Enabled value in its Tag so SetPostUpdateConditions can restore it.
        /// The progress bar is reset to its minimum and shown with the default text.
        /// </summary>
        private void SetPreUpdateConditions()
        {
            {
                Control[] controls = new Control[] { this.buttonDetect, this.buttonSettingsDialog, this.buttonStartUpgrade };
                for (int n = 0; n < controls.Length; ++n)
                {
                    Control c = controls[n];
                    c.Tag = c.Visible;
                    c.Visible = false;
                }
            }

            foreach (Control c in new Control[] { this.treeListDetectedAccessories, this.buttonClose })
            {
                c.Tag = c.Enabled;
                c.Enabled = false;
            }

            this.progressBar.Value = this.progressBar.Minimum;
            this.labelProgress.Text = this._progressTextDef;
            this.labelProgress.Visible = this.progressBar.Visible = true;

            // Not wrapped in using; the busy message stays up until SetPostUpdateConditions closes
            // it.
            BusyMessage.Show(GuiStrings.GetString("Msg.PleaseWait"), BusyMessage.Animation.CommAccessory);

            // this is a helper, which doesn't allow use of the main window during the accessory fw update 
            Commands.Manager.IdleProcessingEnabled = false;
        }

        /// <summary>
        /// Undoes SetPreUpdateConditions. A control whose Tag holds no bool is made visible or
        /// enabled, and every Tag is cleared afterwards.
        /// </summary>
        private void SetPostUpdateConditions()
        {
            this.labelProgress.Visible = this.progressBar.Visible = false;
            this.labelProgress.Text = this._progressTextDef;

            {
                Control[] controls = new Control[] { this.buttonDetect, this.buttonSettingsDialog, this.buttonStartUpgrade };
                for (int n = 0; n < controls.Length; ++n)
                {
                    Control c = controls[n];
                    c.Visible = c.Tag is bool ? (bool)c.Tag : true;
                    c.Tag = null;
                }
            }

            foreach (Control c in new Control[] { this.treeListDetectedAccessories, this.buttonClose })
            {
                c.Enabled = c.Tag is bool ? (bool)c.Tag : true;
                c.Tag = null;
            }

            // Redetects without error popups, so the list shows the new firmware; this also reruns
            // EnableUpgradeButtons, which recomputes the settings button's visibility.
            this.RefreshAccessories(false);
            BusyMessage.Close();

            // after the fw is updated, the helper is finished and user can interact with main window
            Commands.Manager.IdleProcessingEnabled = true;
            // Prompts the command manager to run idle processing now that it is enabled again.
            Commands.Manager.KickIdle();

        }

        private void _accessoryFirmwareUpdateWorker_Completed(object sender, EventArgs e)
        {
            // The link id is read before SetPostUpdateConditions, because the refresh rebuilds the
            // nodes and selects the first one, which may be a different accessory.
            var linkId = this.treeListDetectedAccessories.SelectedNode != null ? this.treeListDetectedAccessories.SelectedNode.Tag as AcPAccessoryLinkId : null;

            this.SetPostUpdateConditions();
            // Tells the rest of the application that accessories changed.
            AccessoriesHelper.NotifyAccessoryChanged(null, null);

            if (linkId != null)
            {
                MsgBox.Show(
                    GuiStrings.GetString("Accessories.Msg.AccessoryUpgradeSuccessful", IdentifyAccessoryType(linkId.Type), linkId.SerialNumber, linkId.Version),
                    GuiStrings.GetString("Accessories.Caption.AccessoryUpgrade"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs on the form's side of FireSync. A symbolic message is translated and shown; if it
        /// is empty, or its lookup gives back the key unchanged, the default progress text is shown
        /// instead. The percentage goes straight to the progress bar.
        /// </summary>
        private void _accessoryFirmwareUpdateWorker_AccessoryUpdateProgressChanged(int percentComplete, string symbolicMsg, string description)
        {
            string transl = !string.IsNullOrEmpty(symbolicMsg) ? GuiStrings.GetString(symbolicMsg) : null;
            this.labelProgress.Text = !string.IsNullOrEmpty(transl) && transl != symbolicMsg ? transl : this._progressTextDef;
            this.progressBar.Value = percentComplete;
        }

        /// <summary>
        /// The UI is restored and the list refreshed before the error is shown, so the dialog
        /// appears over a usable form.
        /// </summary>
        private void _accessoryFirmwareUpdateWorker_Failed(object sender, ThreadExceptionEventArgs e)
        {
            this.SetPostUpdateConditions();
            FormAccessoriesSettings.ShowExceptionInfo(e.Exception, "Accessories.Msg.FirmwareUpdateFailed");
        }

        /// <summary>
        /// Scans the updates available to this role for the accessory's type. It returns the
        /// highest version other than the current one, and sets accAvailable when the current
        /// version itself is in the list. Example: the list holds 1.0, 1.2 and another type's 2.0,
        /// and the accessory runs 1.0; then accAvailable is true and 1.2 is returned. Any exception
        /// ends the scan and returns what was found so far.
        /// </summary>
        private AccTypeVersion GetUpdateVersion(AcPAccessoryLinkId linkId, out bool accAvailable)
        {
            accAvailable = false;
            if (linkId == null)
            {
                return null;
            }

            AccTypeVersion updateVer = null;
            try
            {
                foreach (AccTypeVersion item in CommonData.AccessoryManagerNode.GetUpdateNode(linkId).GetAvailableUpdates(this._userRole))
                {
                    if (item.Type != linkId.Type)
                    {
                        continue;
                    }

                    if (linkId.TypeVersion == item)
                    {
                        accAvailable = true;
                        continue;
                    }

                    // Keeps the highest version seen, using AccTypeVersion's own ordering.
                    if (updateVer == null || updateVer < item)
                    {
                        updateVer = item;
                    }
                }
            }
            catch
            {
            }

            return updateVer;
        }

        /// <summary>
        /// Undefined is the 0 default that PrepareAndDoUpgrade treats as "no valid action chosen".
        /// </summary>
        internal enum UpgradeMode
        {
            Undefined = 0,
            Upgrading,
            Formatting,
            Recovering
        }

        /// <summary>
        /// Read-only bundle of the action, the accessory and the target version, handed from the
        /// form to the worker.
        /// </summary>
        internal class UpgraderData
        {
            private readonly UpgradeMode _upgradeMode;
            private readonly AcPAccessoryLinkId _linkId;
            private readonly AccTypeVersion _updateVer;

            internal UpgraderData(UpgradeMode upgradeMode, AcPAccessoryLinkId linkId, AccTypeVersion updateVer)
            {
                this._upgradeMode = upgradeMode;
                this._linkId = linkId;
                this._updateVer = updateVer;
            }

            internal UpgradeMode UpgradeMode
            {
                get
                {
                    return this._upgradeMode;
                }
            }

            internal AcPAccessoryLinkId LinkId
            {
                get
                {
                    return this._linkId;
                }
            }

            internal AccTypeVersion UpdateVer
            {
                get
                {
                    return this._updateVer;
                }
            }
        }

        /// <summary>
        /// Runs the firmware operation through AsyncOperation's DoWork and relays the update node's
        /// progress callbacks to subscribers through FireSync.
        /// </summary>
        internal sealed class AccessoryFirmwareUpdateWorker : AsyncOperation
        {
            private AccessoryUpdateProgressDelegate _accessoryUpdateProgressChanged;

            public event AccessoryUpdateProgressDelegate AccessoryUpdateProgressChanged
            {
                // Subscription is locked on the worker instance, because the delegate is read from
                // the work side while the form adds handlers.
                add { lock (this) { this._accessoryUpdateProgressChanged += value; } }
                remove { lock (this) { this._accessoryUpdateProgressChanged -= value; } }
            }

            private UpgraderData _upgraderData;
            private IAccessoryFirmwareUpdateNode _accessoryFirmwareUpdateNode;
            private readonly AcPFirmwareUpdateUserRole _userRole = AcPFirmwareUpdateUserRole.User;

            public AccessoryFirmwareUpdateWorker(System.ComponentModel.ISynchronizeInvoke isi, UpgraderData upgraderData, IAccessoryFirmwareUpdateNode accessoryFirmwareUpdateNode, AcPFirmwareUpdateUserRole userRole) : base(isi)
            {
                this._upgraderData = upgraderData;
                this._accessoryFirmwareUpdateNode = accessoryFirmwareUpdateNode;
                this._userRole = userRole;
            }

            /// <summary>
            /// Recovering ignores any version; every other mode ends in UpdateFirmware.
            /// </summary>
            protected override void DoWork()
            {
                if (this._upgraderData.UpgradeMode == UpgradeMode.Recovering)
                {
                    this._accessoryFirmwareUpdateNode.RecoverFromFailedFirmwareUpdate(new AccessoryUpdateProgressDelegate(this.OnAccessoryUpdateProgress));
                }
                else
                {
                    IInfoModelConfigure converted = null;
                    AccTypeVersion ver = this._upgraderData.UpdateVer;
                    if (this._upgraderData.UpgradeMode == UpgradeMode.Upgrading)
                    {
                        // For an upgrade, the accessory's current configuration is read and
                        // converted to the target version's model before flashing.
                        IInfoModelConfigure original = this._accessoryFirmwareUpdateNode.ReadAccessory();
                        IInfoModelConfigureFromConflictCollection conflicts;
                        converted = this._accessoryFirmwareUpdateNode.ConvertAccessory(original, ver, out conflicts);
                        
                        IInfoModelConfigureFromConflictCollection appliedConflicts = conflicts.GetConflictsByLevel(InfoModelConfigureFromTolerance.ConvertAccessory);
                        // Any conflict at the ConvertAccessory level aborts before flashing, with
                        // a message key as the exception text.
                        if (appliedConflicts.Count > 0)
                        {
                            throw new Exception("Accessories.Msg.AccessoryModelConversionConflict");
                        }
                    }
                    else if (ver == null)
                    {
                        // Formatting with no version reflashes the accessory's current type
                        // version, with no converted configuration.
                        ver = this._upgraderData.LinkId.TypeVersion;
                    }

                    this._accessoryFirmwareUpdateNode.UpdateFirmware(ver, converted, this._userRole, this.OnAccessoryUpdateProgress);
                }
            }

            private void OnAccessoryUpdateProgress(int percentComplete, string symbolicMsg, string description)
            {
                // Progress is dropped when nobody has subscribed.
                if (this._accessoryUpdateProgressChanged != null)
                {
                    this.FireSync(this._accessoryUpdateProgressChanged, new object[] { percentComplete, symbolicMsg, description });
                }
            }
        }

        /// <summary>
        /// Per-row visibility of one action in the combo box: left out, offered, or offered and
        /// preselected.
        /// </summary>
        private enum ShowUpgradeMode
        {
            DontShow = 0,
            Show,
            ShowAndSelect
        }

        /// <summary>
        /// Only the Action column is focusable in the designer, so this handler runs only for it.
        /// It records the column's index and gives each node its own combo box. Editing is turned
        /// off for a node that has no combo box.
        /// </summary>
        private void treeListDetectedAccessories_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column.OptionsColumn.AllowFocus)
            {
                this._upgradeModeColumn = e.Column.AbsoluteIndex;
                e.RepositoryItem = this._upgradeModeComboBoxes.ContainsKey(e.Node) ? this._upgradeModeComboBoxes[e.Node] : null;
                e.Column.OptionsColumn.AllowEdit = e.RepositoryItem != null;
            }
        }

        private void treeListDetectedAccessories_GetCustomCellFontStyle(object sender, GetCustomCellFontStyleEventArgs e)
        {
            // Shows the chosen action in bold; no cell matches while the index is -1.
            if (e.Column.AbsoluteIndex == this._upgradeModeColumn)
            {
                e.FontStyle = FontStyle.Bold;
            }
        }

        /// <summary>
        /// Shows the full reason text as a tooltip while the pointer is over a non-empty Reason
        /// cell and clears it anywhere else. The tip is set only when its text differs, so moves
        /// within the same cell leave it as it is.
        /// </summary>
        private void treeListDetectedAccessories_MouseMove(object sender, MouseEventArgs e)
        {
            TreeListHitInfo th = this.treeListDetectedAccessories.CalcHitInfo(this.treeListDetectedAccessories.PointToClient(Cursor.Position));
            if (th != null && th.Column != null && th.Node != null && th.HitInfoType == HitInfoType.Cell && th.Column.FieldName == this.treeListColumnReason.FieldName)
            {
                string newToolTip = th.Node[th.Column.FieldName] as string;
                if (!string.IsNullOrEmpty(newToolTip))
                {
                    if (this.toolTipUpgradeReason.GetToolTip(this.treeListDetectedAccessories) != newToolTip)
                    {
                        this.toolTipUpgradeReason.SetToolTip(this.treeListDetectedAccessories, newToolTip);
                    }

                    return;
                }
            }

            this.toolTipUpgradeReason.SetToolTip(this.treeListDetectedAccessories, null);
        }
    }
}
