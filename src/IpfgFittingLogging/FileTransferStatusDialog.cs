/*
 * Shows the state of the background upload jobs handled through BitsToolsFLog and lets the user
 * suspend, resume, cancel or retry them. RefreshStatus runs on load, on every timer tick and on
 * F5. It counts jobs by state to set button text and enablement, rebuilds the job list, and
 * updates the percentage bar and tray tooltip. Closing only minimizes the window into a tray icon
 * whose menu offers the same suspend and cancel actions. ReadyToClose reports when nothing is
 * pending and the window is minimized.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppFramework;
using SharpBits.Base;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;


namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    [EventsCaptureFiltering(Exclude = true)]
    public class FileTransferStatusDialog : FormDialogBase
    {
        private bool _IsSuspended;
        private System.ComponentModel.IContainer components;
        private ZalleRo.AppPlatform.Gui.Button buttonClose;
        private ZalleRo.AppPlatform.Gui.Button buttonSuspendResume;
        private ZalleRo.AppPlatform.Gui.Button buttonCancelUploads;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuItemSuspendResume;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.MenuItem menuItemCancelUploads;
        private ZalleRo.AppPlatform.Gui.ProgressBar progressBar1;
        private ZalleRo.AppPlatform.Gui.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnFile;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnStatus;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnInfo;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBox1;
        private ZalleRo.AppPlatform.Gui.GroupBox groupBox2;
        private ZalleRo.AppPlatform.Gui.Button buttonRetryErrors;

        public FileTransferStatusDialog()
            {
            InitializeComponent();
                     }

        /// <summary>
        /// Starts at 1 so ReadyToClose stays false until the first summary refresh has counted the
        /// jobs.
        /// </summary>
        private int _pendingNr = 1;


        private void Initialize()
            {
            }

        void buttonSuspendResume_Click(object sender, EventArgs e)
            {
            SuspendResume();
            }

        /// <summary>
        /// The action comes from _IsSuspended as set by the last summary refresh, which can be up
        /// to one timer interval old. If any job was suspended it resumes all jobs, otherwise it
        /// suspends all. Failures are shown in a message box, and the status is refreshed either
        /// way.
        /// </summary>
        private void SuspendResume()
            {
            try
                {

                if (_IsSuspended)
                        BitsToolsFLog.ResumeAllJobs();
                else
                        BitsToolsFLog.SuspendAllJobs();

                }
            catch (Exception error)
                {
                MsgBox.Show(MainFrame.Instance, GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(error)), GuiStrings.GetString("FLog.BITS.SuspendResumeFailed"), MessageBoxButtons.OK, MessageBoxIcon.Error);


                }

            RefreshStatus();
            }

        private void buttonCancelUploads_Click(object sender, EventArgs e)
            {
            CancelUploads();


            }

        private void CancelUploads()
            {

            CancelUploadsOption op = CancelUploadsOption.Keep;
            // Closing the options dialog with Cancel leaves the jobs untouched and skips the
            // refresh; otherwise its selected option goes to CancelAllPendingJobs.
            using (CancelUploadsOptionsDialog opDlg = new CancelUploadsOptionsDialog())
                if (opDlg.ShowDialog() == DialogResult.Cancel)
                    return;
                else
                    op = opDlg.SelectedOption;

            try
                {
                BitsToolsFLog.CancelAllPendingJobs(op);
                }
            catch (Exception er)
                {
                // Unlike suspend and resume, a failure here is only logged, not shown to the user.
                ExceptionMsgBuilder.LogExceptionMessage("Error executing " + op.ToString(), er);
                }

            RefreshStatus();

            }





        private void buttonClose_Click(object sender, EventArgs e)
            {

            // The close button hides the window rather than closing it. Minimizing shrinks the
            // client area to empty, which OnSizeChanged turns into showing the tray icon.
            WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;


            }

        protected override void OnSizeChanged(EventArgs e)
            {
            // An empty client size is treated as minimized: the tray icon appears and the taskbar
            // entry is hidden. Any other size hides the tray icon again.
            if (this.ClientSize == Size.Empty)
                {

                if (this.notifyIcon != null)
                    notifyIcon.Visible = true;

                this.ShowInTaskbar = false;
                }
            else
                {
                if (this.notifyIcon != null)
                    notifyIcon.Visible = false;
                }



            base.OnSizeChanged(e);
            }

        private void FileTransferStatusDialog_Load(object sender, System.EventArgs e)
            {
                RefreshStatus();                
                // The timer is enabled only after the first refresh, so periodic updates begin one
                // interval after load.
                refreshTimer.Enabled = true;                
            }

        private void treeList1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
            {
            if (e.KeyData == System.Windows.Forms.Keys.F5)
                RefreshStatus();
            }



        private void RefreshStatusDetails()
            {
            // The tree is rebuilt from scratch on every refresh. If fetching the jobs throws, the
            // list is left empty.
            treeList1.Nodes.Clear();

            try
                {
                List<BitsJob> bitsJobNameList = BitsToolsFLog.GetJobsWithServiceCheck();

                foreach (BitsJob j in bitsJobNameList)
                    {
                    // For example, a job with 2048 of 4096 bytes sent shows "Bytes:2048/4096 ,
                    // Created:" followed by its creation time.
                    string details = string.Format("Bytes:{0}/{1} , Created:{2}", j.Progress.BytesTransferred, j.Progress.BytesTotal, j.JobTimes.CreationTime);

                    BitsError bitsError = j.Error;

                    if (bitsError != null)
                        {
                        #region
                        try
                            {
                            // For a job with an error, the byte counts are replaced by the error
                            // context, description and context description. If reading any of
                            // these throws, the error code is appended to whatever text was built
                            // so far.
                            details = bitsError.ErrorContext.ToString();
                            details += " " + bitsError.Description;
                            details += " " + bitsError.ContextDescription;
                            }
                        catch
                            {
                            details += " ErrorCode:" + bitsError.ErrorCode; ;
                            } 
                        #endregion
                        }



                                        
                    TreeListNode trN = treeList1.AppendNode(new object[] { j.DisplayName, j.State.ToString(), details }, null);

                    trN.Tag = j;

                    }                             
                             

                }
    
                catch
                {

                }
                
            }


        private void RefreshStatusSummary()
            {

            int suspendedNr = 0;
            int errorNr = 0;
            // Counts are reset before counting. If fetching the jobs throws, all counts stay zero:
            // suspend and cancel are disabled, retry is hidden, and ReadyToClose depends only on
            // the window state.
            _pendingNr = 0;

            try
                {

                List<BitsJob> bitsJobNameList = BitsToolsFLog.GetJobsWithServiceCheck();

                // Queued, connecting and transferring jobs count as pending, and both error states
                // count as errors. Transferred and acknowledged jobs are not counted.
                foreach (BitsJob j in bitsJobNameList)
                    switch (j.State)
                        {
                        case JobState.Queued:
                        case JobState.Connecting:
                        case JobState.Transferring:
                            _pendingNr++;
                            break;
                        case JobState.Suspended:
                            suspendedNr++;
                            break;
                        case JobState.Error:
                        case JobState.TransientError:
                            errorNr++;
                            break;
                        case JobState.Transferred:
                            break;
                        case JobState.Acknowledged:
                            break;
                        }

                }
            catch (Exception e)
                {
                }

            // Any suspended job switches the toggle to Resume even while others still transfer.
            // For example, two transferring jobs and one suspended job give Resume, enabled, with
            // cancel also enabled.
            _IsSuspended = suspendedNr > 0;

            if (_IsSuspended)
                menuItemSuspendResume.Text =  buttonSuspendResume.Text = GuiStrings.GetString("FLog.ResumeUploads");
            else
                menuItemSuspendResume.Text = buttonSuspendResume.Text = GuiStrings.GetString("FLog.SuspendUploads");

            this.menuItemSuspendResume.Enabled = this.buttonSuspendResume.Enabled = ((suspendedNr > 0) || _pendingNr > 0);
            this.menuItemCancelUploads.Enabled = this.buttonCancelUploads.Enabled = ((suspendedNr > 0) || (_pendingNr > 0) || (errorNr > 0));

            this.buttonRetryErrors.Visible = errorNr > 0;


            }

        private void UpdateProgress()
            {
            try
                {
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 100;

                // CompletePercent goes straight into a bar fixed at 0 to 100. Any exception, from
                // the progress query or the controls, is ignored and the rest of the update is
                // skipped.
                int calcProgess = BitsToolsFLog.TotalProgress.CompletePercent;

                progressBar1.Value = calcProgess;

                notifyIcon.Text = string.Format(GuiStrings.GetString("FLog.ProgressNotify"), calcProgess);
                }
            catch
                {
                }
            }


        private void timer_Tick(object sender, EventArgs e)
            {
            // The timer is stopped during the refresh and restarted afterwards, so the next tick
            // comes a full 6000 ms after the refresh ends.
            refreshTimer.Enabled = false;

            RefreshStatus();

            refreshTimer.Enabled = true;
            }

        /// <summary>
        /// Summary runs first because it sets _pendingNr and the button states. Summary and details
        /// each query the jobs separately, so the counts and the list can briefly disagree.
        /// </summary>
        private void RefreshStatus()
            {
            RefreshStatusSummary();
            RefreshStatusDetails();
            UpdateProgress();


            }

        /// <summary>
        /// Restores the window from the tray. OnSizeChanged then hides the icon, because the client
        /// size is no longer empty.
        /// </summary>
        void notifyIcon_DoubleClick(object sender, EventArgs e)
            {
            WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;

            }
        public bool ReadyToClose
            {
            get
                {
                // True only when the last summary counted no queued, connecting or transferring
                // jobs and the window is minimized. Suspended or failed jobs do not block it.
                return _pendingNr == 0 && WindowState == FormWindowState.Minimized;
                }

            }

        #region Events
        private void buttonRetryErrors_Click(object sender, EventArgs e)
            {
            // The status is not refreshed here; retried jobs show their new state on the next
            // timer tick or on F5.
            BitsToolsFLog.RetryErrorJobs();
            }
        private void menuItemCancelUploads_Click(object sender, System.EventArgs e)
        {
            this.CancelUploads();
        }

        private void menuItemSuspendResume_Click(object sender, System.EventArgs e)
        {
            this.SuspendResume();
        }
        #endregion

        protected override void Dispose(bool disposing)
            {
            // components owns the tray icon, timer and tooltip, so disposing the form also removes
            // the tray icon and stops the timer.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
            }

        #region Designer
        /// <summary>
        /// The form starts minimized, the timer interval is 6000 ms, and the tray icon's context
        /// menu holds the suspend/resume and cancel items.
        /// </summary>
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTransferStatusDialog));
            this.buttonClose = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonSuspendResume = new ZalleRo.AppPlatform.Gui.Button();
            this.buttonCancelUploads = new ZalleRo.AppPlatform.Gui.Button();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItemSuspendResume = new System.Windows.Forms.MenuItem();
            this.menuItemCancelUploads = new System.Windows.Forms.MenuItem();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.progressBar1 = new ZalleRo.AppPlatform.Gui.ProgressBar();
            this.groupBox2 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.groupBox1 = new ZalleRo.AppPlatform.Gui.GroupBox();
            this.treeList1 = new ZalleRo.AppPlatform.Gui.TreeList();
            this.treeListColumnFile = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumnInfo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.buttonRetryErrors = new ZalleRo.AppPlatform.Gui.Button();
            this.panelDialogButtons.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelDialogButtons
            // 
            this.panelDialogButtons.Controls.Add(this.buttonRetryErrors);
            this.panelDialogButtons.Controls.Add(this.buttonCancelUploads);
            this.panelDialogButtons.Controls.Add(this.buttonSuspendResume);
            this.panelDialogButtons.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonSuspendResume, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancelUploads, 0);
            this.panelDialogButtons.Controls.SetChildIndex(this.buttonRetryErrors, 0);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BorderSize = 3;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSuspendResume
            // 
            resources.ApplyResources(this.buttonSuspendResume, "buttonSuspendResume");
            this.buttonSuspendResume.BorderSize = 3;
            this.buttonSuspendResume.Name = "buttonSuspendResume";
            this.buttonSuspendResume.Click += new System.EventHandler(this.buttonSuspendResume_Click);
            // 
            // buttonCancelUploads
            // 
            resources.ApplyResources(this.buttonCancelUploads, "buttonCancelUploads");
            this.buttonCancelUploads.BorderSize = 3;
            this.buttonCancelUploads.Name = "buttonCancelUploads";
            this.buttonCancelUploads.Click += new System.EventHandler(this.buttonCancelUploads_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenu = this.contextMenu;
            resources.ApplyResources(this.notifyIcon, "notifyIcon");
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // contextMenu
            // 
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSuspendResume,
            this.menuItemCancelUploads});
            // 
            // menuItemSuspendResume
            // 
            this.menuItemSuspendResume.Index = 0;
            this.menuItemSuspendResume.RadioCheck = true;
            resources.ApplyResources(this.menuItemSuspendResume, "menuItemSuspendResume");
            this.menuItemSuspendResume.Click += new System.EventHandler(this.menuItemSuspendResume_Click);
            // 
            // menuItemCancelUploads
            // 
            this.menuItemCancelUploads.Index = 1;
            resources.ApplyResources(this.menuItemCancelUploads, "menuItemCancelUploads");
            this.menuItemCancelUploads.Click += new System.EventHandler(this.menuItemCancelUploads_Click);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 6000;
            this.refreshTimer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.BarColor = System.Drawing.SystemColors.HotTrack;
            this.progressBar1.ChannelColor = System.Drawing.Color.LightGray;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 5;
            this.progressBar1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BorderSize = 1;
            this.groupBox2.Controls.Add(this.progressBar1);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.BorderSize = 1;
            this.groupBox1.Controls.Add(this.treeList1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // treeList1
            // 
            this.treeList1.AllowDrop = true;
            this.treeList1.Appearance.Empty.Options.UseBackColor = true;
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnFile,
            this.treeListColumnStatus,
            this.treeListColumnInfo});
            this.treeList1.HoverNode = null;
            this.treeList1.IndicatorWidth = 4;
            resources.ApplyResources(this.treeList1, "treeList1");
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsBehavior.ShowToolTips = false;
            this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList1.OptionsSelection.MultiSelect = true;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList1_KeyDown);
            // 
            // treeListColumnFile
            // 
            resources.ApplyResources(this.treeListColumnFile, "treeListColumnFile");
            this.treeListColumnFile.FieldName = "File";
            this.treeListColumnFile.Name = "treeListColumnFile";
            // 
            // treeListColumnStatus
            // 
            resources.ApplyResources(this.treeListColumnStatus, "treeListColumnStatus");
            this.treeListColumnStatus.FieldName = "Status";
            this.treeListColumnStatus.Name = "treeListColumnStatus";
            // 
            // treeListColumnInfo
            // 
            resources.ApplyResources(this.treeListColumnInfo, "treeListColumnInfo");
            this.treeListColumnInfo.FieldName = "Info";
            this.treeListColumnInfo.Name = "treeListColumnInfo";
            // 
            // buttonRetryErrors
            // 
            resources.ApplyResources(this.buttonRetryErrors, "buttonRetryErrors");
            this.buttonRetryErrors.Name = "buttonRetryErrors";
            this.buttonRetryErrors.UseVisualStyleBackColor = true;
            this.buttonRetryErrors.Click += new System.EventHandler(this.buttonRetryErrors_Click);
            // 
            // FileTransferStatusDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.MinimizeBox = true;
            this.Name = "FileTransferStatusDialog";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.FileTransferStatusDialog_Load);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.panelDialogButtons, 0);
            this.panelDialogButtons.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.ResumeLayout(false);
            }
        #endregion
        }

}
