/*
 * Shows the current patient's history as a two-level tree of sessions and their snapshots, and
 * lets the user delete a session or snapshot, restore a snapshot, or rename one. OnLoad fills the
 * tree through UpdateList, which rebuilds every node from
 * CommonData.HistoryNode.SessionsForCurrentPatient and stores the session or snapshot object in
 * each node's Tag. The button handlers read the selected node's Tag to decide what to act on.
 * Deletes remove the affected node in place, while rename rebuilds the whole list and reselects
 * the edited snapshot. When GuiConfig.LogAllFittingActions is set, each completed action is
 * traced, and any tracing exception is swallowed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Facade;
using Command = ZalleRo.AppFramework.GUIResource.Command;

namespace ZalleRo.FittingApp.Fentanix
{
    [ZalleRo.FittingApp.Fentanix.IpfgFittingLogging.EventsCaptureFiltering(Exclude = true)]
    public class FormSession : FormDialogBase
    {
        #region Member variables
        private ZalleRo.AppPlatform.Gui.Button buttonDelete;
        private ZalleRo.AppPlatform.Gui.Button buttonClose;
        private ZalleRo.AppPlatform.Gui.Button buttonRestore;
        private ZalleRo.AppPlatform.Gui.Button buttonRename;
        private ZalleRo.AppPlatform.Gui.TreeList treeListSession;
        /// <summary>
        /// Shows the timestamp, the first value of every appended row; the other three columns take
        /// the name, description and user name in that order.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSnaphot;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnUser;
        /// <summary>
        /// State images for the tree: index 0 marks session nodes and index 1 marks snapshot nodes.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Tree list helper class to customize column sizes
        /// </summary>
        private TreeListHelper _treeListHelper = new TreeListHelper();
        #endregion

        #region Form logic
        /// <summary>
        /// Creates instance of FormSession
        /// </summary>
        public FormSession()
        {
            // Must run first, because the lines below use buttons and the tree list that it
            // creates.
            InitializeComponent();

            // Hide edit buttons for noah
            buttonRename.Visible = buttonDelete.Visible = !CommonData.IsNoah;

            // hide tree list menu item
            treeListSession.ShowTreeListMenu += new DevExpress.XtraTreeList.TreeListMenuEventHandler(tlv_ShowTreeListMenu);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList1, which was constructed with this container, so disposing
            // it also releases the image list.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Layout, text and images come from the form's resources through ApplyResources.
        /// buttonClose returns Cancel and is also the AcceptButton, so both Enter and Escape-style
        /// closing end the dialog the same way.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSession));
            this.buttonDelete = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonRestore = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonRename = new ZalleRo.AppPlatform.Gui.Button();
            this.treeListSession = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumnSnaphot = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnUser = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelDialogButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListSession)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BorderSize = 3;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonRestore
            // 
            resources.ApplyResources(this.buttonRestore, "buttonRestore");
            this.buttonRestore.BorderSize = 3;
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BorderSize = 3;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            // 
            // buttonRename
            // 
            resources.ApplyResources(this.buttonRename, "buttonRename");
            this.buttonRename.BorderSize = 3;
            this.buttonRename.Name = "buttonRename";
            this.buttonRename.Click += new System.EventHandler(this.buttonRename_Click);
            // 
            // treeListSession
            // 
            resources.ApplyResources(this.treeListSession, "treeListSession");
            this.treeListSession.Appearance.Empty.Options.UseBackColor = true;
            this.treeListSession.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnSnaphot,
            this.treeListColumnName,
            this.treeListColumnDescription,
            this.treeListColumnUser});
            this.treeListSession.HoverNode = null;
            this.treeListSession.IndicatorWidth = 4;
            this.treeListSession.Name = "treeListSession";
            this.treeListSession.OptionsBehavior.Editable = false;
            this.treeListSession.OptionsBehavior.ShowToolTips = false;
            this.treeListSession.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListSession.OptionsView.ShowFocusedFrame = false;
            this.treeListSession.OptionsView.ShowHorzLines = false;
            this.treeListSession.OptionsView.ShowVertLines = false;
            this.treeListSession.StateImageList = this.imageList1;
            // 
            // treeListColumnSnaphot
            // 
            resources.ApplyResources(this.treeListColumnSnaphot, "treeListColumnSnaphot");
            this.treeListColumnSnaphot.FieldName = "treeListColumn1";
            this.treeListColumnSnaphot.Name = "treeListColumnSnaphot";
            // 
            // treeListColumnName
            // 
            resources.ApplyResources(this.treeListColumnName, "treeListColumnName");
            this.treeListColumnName.FieldName = "treeListColumn2";
            this.treeListColumnName.Name = "treeListColumnName";
            // 
            // treeListColumnDescription
            // 
            resources.ApplyResources(this.treeListColumnDescription, "treeListColumnDescription");
            this.treeListColumnDescription.FieldName = "treeListColumn3";
            this.treeListColumnDescription.Name = "treeListColumnDescription";
            // 
            // treeListColumnUser
            // 
            resources.ApplyResources(this.treeListColumnUser, "treeListColumnUser");
            this.treeListColumnUser.FieldName = "treeListColumn3";
            this.treeListColumnUser.Name = "treeListColumnUser";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // FormSession
            // 
            this.AcceptButton = this.buttonClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.treeListSession);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonRename);
            this.Controls.Add(this.buttonRestore);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FormSession";
            this.Controls.SetChildIndex(this.buttonRestore, 0);
            this.Controls.SetChildIndex(this.buttonRename, 0);
            this.Controls.SetChildIndex(this.buttonDelete, 0);
            this.Controls.SetChildIndex(this.treeListSession, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListSession)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Adds snapshot node
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="snapshot"></param>
        /// <returns>snapshot node</returns>
        private DevExpress.XtraTreeList.Nodes.TreeListNode AddSnapshotNode(DevExpress.XtraTreeList.Nodes.TreeListNode parentNode, ISnapshotNode snapshot)
        {
            // assign date/time row
            DevExpress.XtraTreeList.Nodes.TreeListNode snapshotNode = treeListSession.AppendNode(new object[] { snapshot.Timestamp.ToString(), GuiStrings.GetString(snapshot.Name), GuiStrings.GetString(snapshot.Description), snapshot.UserName }, parentNode);
            // The handlers recover the snapshot from this Tag, so every snapshot node must carry
            // its ISnapshotNode here.
            snapshotNode.Tag = snapshot;
            // Index 1 distinguishes snapshot rows from session rows, which use index 0.
            snapshotNode.StateImageIndex = 1;
            return snapshotNode;
        }

        /// <summary>
        /// Adds session node
        /// </summary>
        /// <param name="session"></param>
        /// <param name="selSnapshot"></param>
        /// <returns>session node</returns>
        private DevExpress.XtraTreeList.Nodes.TreeListNode AddSessionNode(ISessionNode session, ISnapshotNode selSnapshot)
        {
          // Session rows fill only the first column with their timestamp, and parent -1 appends
          // the node at root level.
          DevExpress.XtraTreeList.Nodes.TreeListNode sessionNode = treeListSession.AppendNode(new object[] { session.Timestamp.ToString() }, -1);
          // Tag holds the ISessionNode that buttonDelete_Click checks for with "is ISessionNode"
          // and that snapshot deletion reads from the parent node.
          sessionNode.Tag = session;
          sessionNode.StateImageIndex = 0;

          // Each snapshot becomes a child row under this session.
          DevExpress.XtraTreeList.Nodes.TreeListNode node;
          foreach (ISnapshotNode snapshot in session.Snapshots)
            {
              node = AddSnapshotNode(sessionNode, snapshot);
              // With no requested selection, this loop only builds nodes and UpdateList applies
              // the default selection afterwards.
              if (selSnapshot != null)
                {
                  // Matching is by Id rather than by reference. If several snapshots share the Id,
                  // the last one appended ends up selected.
                  if (snapshot.Id == selSnapshot.Id)
                    {
                      // Expands the owning session so the selected snapshot is visible.
                      sessionNode.Expanded = true;
                      treeListSession.SelectedNode = node;
                    }
                }
            }

          return sessionNode;
        }

        /// <summary>
        /// Fills updates list of sessions
        /// </summary>
        /// <param name="selSnapshot"></param>
        private void UpdateList(ISnapshotNode selSnapshot)
        {
            // Suppresses repainting while all nodes are cleared and rebuilt, and it must be
            // balanced by the EndUpdate call below.
            treeListSession.BeginUpdate();
            treeListSession.Nodes.Clear();

            DevExpress.XtraTreeList.Nodes.TreeListNode lastNode = null;
            // Sessions are appended in the order the history returns them, so lastNode ends as the
            // final root row, or stays null if there are none.
            foreach (ISessionNode session in CommonData.HistoryNode.SessionsForCurrentPatient)
            {
                lastNode = AddSessionNode(session, selSnapshot);
            }

            // select appropriate nodes
            if (lastNode != null && selSnapshot == null)
            {
                // This default applies only when no snapshot was requested. For example, with
                // three sessions where the third holds two snapshots, the third session is
                // expanded and its second snapshot selected. If the last session has no snapshots,
                // it is expanded but nothing is selected.
                lastNode.Expanded = true;
                if (lastNode.Nodes.Count > 0)
                {
                    treeListSession.SelectedNode = lastNode.Nodes.LastNode;
                }
            }

            treeListSession.EndUpdate();
        }
        
        /// <summary>
        /// Fills updates list of sessions
        /// </summary>
        private void UpdateList()
        {
            // Passing null asks for the default selection of the newest snapshot, and the button
            // state is refreshed afterwards because the session count may have changed.
            UpdateList(null);
            UpdateButtons();
        }

        /// <summary>
        /// Updates buttons enabled/disabled state
        /// </summary>
        private void UpdateButtons()
        {
            // The buttons are enabled as soon as at least one session exists, even if that session
            // has no snapshots; each handler still checks what is actually selected.
            bool snapshotAvailable = CommonData.HistoryNode.SessionsForCurrentPatient.Length > 0;
            buttonRename.Enabled = buttonDelete.Enabled = buttonRestore.Enabled = snapshotAvailable;
        }

        /// <summary>
        /// Updates list after dialog has been loaded
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first. Saved column widths are then restored only after the nodes
            // exist, and focus moves to the tree so keyboard navigation starts there.
            base.OnLoad(e);

            UpdateList();
            _treeListHelper.RestoreCustomColumnWidth(treeListSession);

            treeListSession.Focus();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Places form in centered position with regard to parent window
        /// </summary>
        /// <param name="mainFormDesktopBounds"></param>
        protected override void SetFormDesktopBounds(Rectangle mainFormDesktopBounds)
        {
            // Centres the dialog on the main form's bounds instead of using the base placement.
            GuiTools.CenterFormBounds(this, mainFormDesktopBounds);
        }
        #endregion

        #region Control events handlers

        /// <summary>
        /// Delete currently selected snapshot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            // With nothing selected, the warning at the end of this method is shown instead.
            DevExpress.XtraTreeList.Nodes.TreeListNode tln = treeListSession.SelectedNode;
            if (tln != null)
            {
                // Session rows confirm using the session's timestamp text from column 0.
                if (tln.Tag is ISessionNode)
                {
                    ISessionNode Session = (ISessionNode)tln.Tag;
                    if (MsgBox.Show(GuiStrings.GetString("Msg.DeleteSession", new object[] { tln.GetValue(0).ToString() }),
                        GuiStrings.GetString("Caption.DeleteSession"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The deletion runs inside the facade command scope, which is disposed
                        // right after the call even if DeleteSession throws.
                        using (CommonData.FacadeRoot.Command(Command.HistorySessionDelete, Side.Both, false))
                        {
                            CommonData.HistoryNode.DeleteSession(Session.Id);
                        }
                        // Only this node is removed, rather than rebuilding the list, so the
                        // expansion state of the other sessions is kept.
                        treeListSession.Nodes.Remove(tln);
                        treeListSession.Refresh();
                        
                        // Tracing failures are caught and ignored so that they cannot surface
                        // after the deletion has already happened.
                        try
                        {
                            if (GuiConfig.LogAllFittingActions)
                            {
                                List<TraceParam> vals = new List<TraceParam>();
                                vals.Add(new TraceParam("DeleteSession", Session.Timestamp.ToString()));
                                vals.Add(new TraceParam("Id", Session.Id.ToString()));
                               
                                FALogHelper.TraceCommand(TraceAction.HistoryManager, this.buttonDelete , vals);
                            }
                        }
                        catch
                        {
                        }
                        
                    }
                }
                else
                {
                    // Any node that is not a session is treated as a snapshot, because this form
                    // only ever creates these two kinds of Tag.
                    ISnapshotNode Snapshot = (ISnapshotNode)tln.Tag;

                    // get snapshot text
                    string snapshotString;
                    // Chooses the label for the confirmation. A name counts only if it holds
                    // non-blank text, so a name of "  " falls through to the description, and if
                    // that is blank too, to the timestamp in column 0.
                    if (Snapshot.Name != null && Snapshot.Name.Trim().Length > 0)
                    {
                        snapshotString = Snapshot.Name;
                    }
                    else if (Snapshot.Description != null && Snapshot.Description.Trim().Length > 0)
                    {
                        snapshotString = Snapshot.Description;
                    }
                    else
                    {
                        snapshotString = tln.GetValue(0).ToString();
                    }

                    // delete snapshot
                              
                    if (MsgBox.Show(GuiStrings.GetString("Msg.DeleteSnapshot", new object[] { "'" + GuiStrings.GetString(snapshotString)+ "'"}),
                        GuiStrings.GetString("Caption.DeleteSnapshot"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Snapshot rows always sit under a session row, whose Tag is the session
                        // that owns the snapshot and performs its deletion.
                        DevExpress.XtraTreeList.Nodes.TreeListNode parentNode = tln.ParentNode;
                        ISessionNode Session = (ISessionNode)parentNode.Tag;
                        using (CommonData.FacadeRoot.Command(Command.HistorySnapshotDelete, Side.Both, false))
                        {
                            Session.DeleteSnapshot(Snapshot.Id);
                        }
                        // Removes the row from its parent only, which leaves the session row in
                        // place even when its last snapshot is gone.
                        parentNode.Nodes.Remove(tln);
                        treeListSession.Refresh();
                        
                        try
                        {
                            if (GuiConfig.LogAllFittingActions)
                            {
                                List<TraceParam> vals = new List<TraceParam>();
                                vals.Add(new TraceParam("DeleteSnapshot", Snapshot.Timestamp.ToString()));
                                vals.Add(new TraceParam("Id", Snapshot.Id.ToString()));

                                FALogHelper.TraceCommand(TraceAction.HistoryManager, this.buttonDelete, vals);
                            }
                        }
                        catch { }
                    }
                }
            }
            else
            {
                // Nothing was selected, so the user is warned.
                MsgBox.Show(GuiStrings.GetString("Msg.DeleteItem"), GuiStrings.GetString("Caption.DeleteItem"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Refocuses the tree and recomputes the button state; deleting the only remaining
            // session, for example, disables all three buttons.
            treeListSession.Focus();
            UpdateButtons();
        }

        /// <summary>
        /// Restore currently selected snapshot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRestore_Click(object sender, System.EventArgs e)
        {
            // Only snapshots can be restored, and selecting a session row leads to the warning
            // below.
            DevExpress.XtraTreeList.Nodes.TreeListNode tln = treeListSession.SelectedNode;
            if (tln != null && tln.Tag is ISnapshotNode)
            {
                ISnapshotNode Snapshot = (ISnapshotNode)tln.Tag;
                // The wait cursor and the time measurement last for the whole restore and end when
                // both using blocks are left.
                using (AppCursor appCursor = AppCursor.Wait())
                using (new MeasureTime(MeasureTime.Types.RestoreSnapshot))
                {
                    try
                    {
                        // The flags are set before Restore is called. A failure in either call
                        // skips the trace and is reported by the outer catch.
                        CommonData.FacadeRoot.SetFlags(Command.SnapshotRestore, Side.Both);
                        Snapshot.Restore(true);
                        
                        // This inner catch swallows tracing errors, so only restore failures reach
                        // the message box below.
                        try
                        {
                            if (GuiConfig.LogAllFittingActions)
                            {
                                List<TraceParam> vals = new List<TraceParam>();
                                vals.Add(new TraceParam("RestoreSnapshot", Snapshot.Timestamp.ToString()));
                                vals.Add(new TraceParam("Id", Snapshot.Id.ToString()));

                                FALogHelper.TraceCommand(TraceAction.HistoryManager, this.buttonRestore, vals);
                            }
                        }
                        catch
                        {
                        }
                        
                        
                    }
                    catch (Exception ex)
                    {
                        // The facade turns the exception into a string key, which GuiStrings then
                        // resolves for display.
                        MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), GuiStrings.GetString("Caption.RestoreSnapshot"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            else
            {
                // No snapshot is selected, either because nothing is selected or because a session
                // row is.
                MsgBox.Show(GuiStrings.GetString("Msg.RestoreSnapshot"), GuiStrings.GetString("Caption.RestoreSnapshot"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            treeListSession.Focus();
        }

        /// <summary>
        /// Renames snapshot description
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRename_Click(object sender, System.EventArgs e)
        {
            // Renaming applies only to snapshot rows, and other selections show a warning.
            DevExpress.XtraTreeList.Nodes.TreeListNode tln = treeListSession.SelectedNode;
            if (tln != null && tln.Tag is ISnapshotNode)
            {
                ISnapshotNode Snapshot = (ISnapshotNode)tln.Tag;
                using (FormSnapshot frm = new FormSnapshot(Snapshot))
                {
                    // Any result other than Cancel is treated as an accepted edit.
                    if (frm.ShowDialog() != DialogResult.Cancel)
                    {
                        // Rebuilds the whole tree to show the new text. Passing the snapshot
                        // reselects it by Id and skips the default selection, and the button state
                        // is not recomputed here.
                        UpdateList(Snapshot);
                        
                        try
                        {
                            if (GuiConfig.LogAllFittingActions)
                            {
                                List<TraceParam> vals = new List<TraceParam>();
                                vals.Add(new TraceParam("RenameSnapshot", Snapshot.Timestamp.ToString()));
                                vals.Add(new TraceParam("Id", Snapshot.Id.ToString())); 

                                FALogHelper.TraceCommand(TraceAction.HistoryManager, this.buttonRename, vals);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else
            {
                // Shown when no snapshot is selected.
                MsgBox.Show(GuiStrings.GetString("Msg.RestoreSnapshot"), GuiStrings.GetString("Text.RenameSnapshot"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            treeListSession.Focus();
        }

        #endregion

        /// <summary>
        /// On tree list show menu
        /// </summary>
        private void tlv_ShowTreeListMenu(object sender, DevExpress.XtraTreeList.TreeListMenuEventArgs e)
        {
            // Hides the third entry of the tree list's built-in context menu each time the menu
            // opens. The menu is assumed to hold at least three items.
            e.Menu.Items[2].Visible = false;
        }
    }
}
