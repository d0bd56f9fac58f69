/*
 * Lists the logged header files grouped by patient in a check-box tree, and lets the user export,
 * delete or send the checked files. InitControls rebuilds the tree from the header files, and each
 * node's Tag holds a TagData whose CheckState drives both the check image and GetSelectedFiles.
 * Export and delete run on the UI thread, while send runs on a BackgroundWorker. The static fields
 * loadedForm and pendingBackgroundTransfer let a send outlive the dialog that started it: a later
 * dialog starts disabled, and the completion handler refreshes whichever dialog is open when the
 * last transfer ends.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework.BusinessTypes;


namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{

	/// <summary>
	/// Dialog for choosing logged sessions and passing them to
	/// FittingLoggingUploadManager.TransferData as an export, delete or send.
	/// </summary>
	public class FormFLogTransferData : FormDialogBase
	{
		/// <summary>
		/// The currently open instance, or null. It is set in OnLoad and cleared in OnClosed, so
		/// static completion code only touches a form that is on screen.
		/// </summary>
		static FormFLogTransferData loadedForm;
		/// <summary>
		/// Count of background sends still running, shared across all instances. It goes up in
		/// BackgroundTransferData and down in the completion handler.
		/// </summary>
		static int pendingBackgroundTransfer = 0;
		BackgroundWorker backgroundWorkerFLogTransfer;

		/// <summary>
		/// Busy popup shown while transfers are disabled. The TransferEnabled setter disposes it
		/// and may replace it.
		/// </summary>
		BusyMessage _busyMessage;

		#region form layout

		private System.ComponentModel.IContainer components;
		private ZalleRo.AppPlatform.Gui.Button buttonCancel;
		private System.Windows.Forms.ImageList imageList1;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxUseData;
		private ZalleRo.AppPlatform.Gui.Button buttonSend;
		private ZalleRo.AppPlatform.Gui.Button buttonDelete;
		private ZalleRo.AppPlatform.Gui.Button buttonExport;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBoxSelectData;
		private ZalleRo.AppPlatform.Gui.TreeList treeList1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSelected;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnPatientName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnSessionDate;
		private ZalleRo.AppPlatform.Gui.Button buttonOpenLogFolder;
		private ZalleRo.AppPlatform.Gui.Button buttonSelectAll;
		private ZalleRo.AppPlatform.Gui.Button buttonDeselectAll;
		private ZalleRo.AppPlatform.Gui.Label _lblMessage;
		#endregion

		/// <summary>
		/// Header file paths from the last InitControls. NrOfFiles is their count, so an empty
		/// array keeps the transfer controls disabled.
		/// </summary>
		string[] _headerNames = new string[0];

		#region ctor etc
		public FormFLogTransferData()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			InitializeBackgoundWorker();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Registered before TransferEnabled runs, because that setter only updates the
			// controls when loadedForm is not null.
			loadedForm = this;
			// A send started from an earlier dialog may still be running, so this one opens
			// disabled until the completion handler re-enables it.
			if (HasPendingBackgroundTransfer) { TransferEnabled = false; }
			InitControls();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			// Cleared before TransferEnabled so that the setter only disposes the busy popup and
			// leaves the closed form's controls alone.
			loadedForm = null;
			TransferEnabled = true;
		}
		#endregion

		void InitializeBackgoundWorker()
		{
			backgroundWorkerFLogTransfer = new BackgroundWorker();
			backgroundWorkerFLogTransfer.DoWork += new DoWorkEventHandler(backgroundWorkerFLogTransfer_DoWork);
			backgroundWorkerFLogTransfer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerFLogTransfer_RunWorkerCompleted);
			backgroundWorkerFLogTransfer.ProgressChanged += new ProgressChangedEventHandler(backgroundWorkerFLogTransfer_ProgressChanged);
		}

		/// <summary>
		/// Rebuilds the tree from scratch. A patient with one file gets a single top-level node
		/// holding that file; a patient with several files gets an empty parent plus one child per
		/// file. Every node starts Unchecked (the enum default), and SetCheckedNode flips it to
		/// Checked, so everything is selected after a reload.
		/// </summary>
		void InitControls()
		{
			using (AppCursor cursor = AppCursor.Wait())
			{
				_headerNames = FLogFileTools.GetLoggedHeaderFiles();

				ListDictionary dict = GetPatientDict(_headerNames);

				treeList1.Nodes.Clear();
				foreach (DictionaryEntry de in dict)
				{
					List<TagData> t = de.Value as List<TagData>;
					if (t != null)
					{
						TagData data = t[0];
						string name = GetPatientName(data.Header);

						if (t.Count == 1)
						{
							TreeListNode node = treeList1.AppendNode(new object[] { "", name, data.Header.EndDateTimeOfLog }, null);
							node.Tag = data;
							SetCheckedNode(node);
						}
						else
						{
							TreeListNode pNode = treeList1.AppendNode(new object[] { "", name }, null);
							// The parent node carries an empty TagData, with no file name or
							// header, only so it can hold a check state. GetSelectedFiles skips it
							// through its null file-name check.
							pNode.Tag = new TagData();
							SetCheckedNode(pNode);

							foreach (TagData item in t)
							{
								// Each child's SetCheckedNode recomputes the parent from its
								// children. With every child checked, the parent ends up Checked.
								TreeListNode node = treeList1.AppendNode(new object[] { "", "", item.Header.EndDateTimeOfLog }, pNode);
								node.Tag = item;
								SetCheckedNode(node);
							}
						}
					}
				}
				SetSelectButtonsState();
			}
		}
		/// <summary>
		/// Reads each header file, adding to the list only those that read without an exception;
		/// failures are only traced. The list is sorted with TagDataComparer and then reversed,
		/// giving the opposite of FileSetHeaderComparer's order. ListDictionary keeps insertion
		/// order, so patient groups appear in the order of each patient's first entry, and entries
		/// within a group keep the reversed order.
		/// </summary>
		static ListDictionary GetPatientDict(IEnumerable<string> headerNames)
		{
			FileSetHeaderManager fih = new FileSetHeaderManager();

			List<TagData> theList = new List<TagData>();
			foreach (string headerFileName in headerNames)
			{
				try
				{
					fih.Read(headerFileName);

					theList.Add(new TagData(headerFileName, fih.FileSetHeader));
				}
				catch (Exception ex)
				{
					Trace.Write(ex.Message, "Error");
				}
			}

			theList.Sort(new TagDataComparer());
			theList.Reverse();


			ListDictionary dict = new ListDictionary();
			foreach (TagData item in theList)
			{
				string key = item.Header.PatientGUID;
				if (dict.Contains(key) == false)
				{
					dict.Add(key, new List<TagData>());
				}

				List<TagData> lifhs = dict[key] as List<TagData>;
				if (lifhs != null)
				{
					lifhs.Add(item);
				}
			}


			return dict;
		}
		/// <summary>
		/// Picks the first usable name: PatientName, then the decrypted Temp value, then last and
		/// first name from personal data. If all of these fail, it falls back to the patient
		/// number. Exceptions from decryption or lookup are swallowed, so the code just moves on to
		/// the next source.
		/// </summary>
		static string GetPatientName(FileSetHeader head)
		{
			if (head.PatientName != null && head.PatientName != "")
			{
				return head.PatientName;
			}

			if (head.Temp != null &&  head.Temp != "")
			{
				try 
				{
                    return FALogInfoHelper.LocalCryptography.Decrypt(head.Temp);
				}
				catch 
				{
				}
			}

			string theName = "";

			try
			{
				// Personal data is looked up only for logs written by this installation.
				if (FALogInfoHelper.AppInstallationID == head.AppInstallationID)
				{
					IPersonalData pd = FittingLoggingGuiWorkflow.GetPersonalData(head.PatientNumber);

					if (pd != null) { theName = pd.LastName + " " + pd.FirstName; }
				}
			}
			catch 
			{
			}

			// The fallback adds the source machine's ID when the log came from another system. For
			// example, patient number 42 from system X7 shows as "42 PC:X7".
			if (theName == "")
			{
				theName += head.PatientNumber;

				string actMachID = FALogInfoHelper.GetUniqueSystemID();
				if (head.UniqueSystemID != actMachID)
				{
					theName += " PC:" + head.UniqueSystemID;
				}
			}

			return theName;
		}

		int NrOfSelectedFiles { get { return GetSelectedFiles().Length; } }  
		/// <summary>
		/// Enables Deselect All and the transfer group only when at least one file is checked.
		/// Select All stays enabled while fewer files are checked than header names exist.
		/// </summary>
		void SetSelectButtonsState()
		{
			int selctedFiles = NrOfSelectedFiles;
			buttonDeselectAll.Enabled = groupBoxUseData.Enabled = selctedFiles > 0;
			buttonSelectAll.Enabled = selctedFiles < NrOfFiles;
		}



		private static CheckState GetCheckState(TagData tag)
		{
			return tag == null ? CheckState.Unchecked : tag.CheckState;
		}
		/// <summary>
		/// Applies the state to the node and its direct children (the tree has only two levels),
		/// then lets the parent recompute its own state.
		/// </summary>
		private static void SetCheckState(TreeListNode node, CheckState checkState)
		{
			foreach (TreeListNode child in node.Nodes)
			{
				SetCheckState(child.Tag as TagData, checkState);
			}

			SetCheckState(node.Tag as TagData, checkState);

			if (node.ParentNode != null)
			{
				UpdateCheckStateFromChildren(node.ParentNode);
			}
		}
		/// <summary>
		/// Derives a parent's state from its children. All checked gives Checked, all unchecked
		/// gives Unchecked, and anything mixed gives Indeterminate; for example, 2 checked and 1
		/// unchecked gives Indeterminate.
		/// </summary>
		private static void UpdateCheckStateFromChildren(TreeListNode node)
		{
			int nrOfChecked = 0, nrOfUnchecked = 0;

			foreach (TreeListNode child in node.Nodes)
			{
				CheckState tagCs = GetCheckState(child.Tag as TagData);

				if (tagCs == CheckState.Checked) { nrOfChecked++; }
				else if (tagCs == CheckState.Unchecked) { nrOfUnchecked++; } 
			}

			CheckState cs = (nrOfChecked == 0 && nrOfUnchecked > 0) ? CheckState.Unchecked :
				(nrOfUnchecked == 0 && nrOfChecked > 0) ? CheckState.Checked : CheckState.Indeterminate;

			SetCheckState(node.Tag as TagData, cs);
		}
		private static void SetCheckState(TagData tag, CheckState checkState)
		{
			if (tag == null) { return; }

			tag.CheckState = checkState;
		}
		/// <summary>
		/// Toggles a node: Unchecked and Indeterminate both become Checked, and Checked becomes
		/// Unchecked. Clicking a mixed parent therefore checks all its children.
		/// </summary>
		void SetCheckedNode(TreeListNode node)
		{
			CheckState cs = GetCheckState(node.Tag as TagData);

			cs = cs == CheckState.Indeterminate || cs == CheckState.Unchecked ? 
				CheckState.Checked : 
				CheckState.Unchecked;

			SetCheckState(node, cs);

			treeList1.Refresh();
		}

		void treeList1_GetStateImage(object sender, GetStateImageEventArgs e)
		{
			CheckState cs = GetCheckState(e.Node.Tag as TagData);

			// The indexes 0, 1 and 2 select images from imageList1, which InitializeComponent
			// assigns as the tree's StateImageList.
			if (cs == CheckState.Unchecked) { e.NodeImageIndex = 0; }
			else if (cs == CheckState.Checked) { e.NodeImageIndex = 1; }
			else { e.NodeImageIndex = 2; }
		}
		private void treeList1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Space)
			{
				SetCheckedNode(treeList1.FocusedNode);
				return;
			}
			if (e.KeyData == Keys.F5)
			{
				// F5 reloads the files, which also resets every node to Checked.
				InitControls();
			}
		}
		private void treeList1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				TreeListHitInfo hitInfo = treeList1.CalcHitInfo(new Point(e.X, e.Y));
				// Only a left click on the check image toggles a node; clicks elsewhere on the row
				// just move the focus.
				if (hitInfo.HitInfoType == HitInfoType.StateImage)
				{
					SetCheckedNode(hitInfo.Node);
					SetSelectButtonsState();
				}
			}
		}

		private void buttonSelectAll_Click(object sender, EventArgs e)
		{
			foreach (TreeListNode node in treeList1.Nodes)
			{
				SetCheckState(node, CheckState.Checked);
			}

			SetSelectButtonsState();
			treeList1.Refresh();
		}
		private void buttonDeselectAll_Click(object sender, EventArgs e)
		{
			foreach (TreeListNode node in treeList1.Nodes)
			{
				SetCheckState(node, CheckState.Unchecked);
			}

			SetSelectButtonsState();
			treeList1.Refresh();
		}
		private void buttonOpenLogFolder_Click(object sender, EventArgs e)
		{
			Process p = new Process();
			string logP = FLogFileTools.GetLogDir(FLogStatus.Logged);
			p.StartInfo.FileName = logP;
			p.StartInfo.Arguments = logP;
			p.Start();
		}
		private void buttonExport_Click(object sender, EventArgs e)
		{
			string zipFileName = GetZipFileName();
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Title = "Export Logging Files";
				dialog.DefaultExt = ".zip";
				dialog.Filter = "zip files (*.zip)|*.zip";
				dialog.FilterIndex = 1;
				dialog.RestoreDirectory = true;
				dialog.FileName = zipFileName;

				// If the save dialog is cancelled, the list is still reloaded before returning.
				if (dialog.ShowDialog(this) != DialogResult.OK) 
				{
					InitControls();
					return;
				}        

				zipFileName = dialog.FileName;
			}

			using (FormFLogSenderInfo sdInfo = new FormFLogSenderInfo())
			{
				sdInfo.ShowDialog ();
				if (sdInfo.DialogResult != DialogResult.OK) { return; }
			}

			using (AppCursor cursor = AppCursor.Wait())
			{
				// The export runs synchronously, so the busy popup and disabled controls last
				// until TransferData returns or throws.
				TransferEnabled = false;

				try
				{
					FittingLoggingUploadManager.TransferData (TransferOperation.Export, GetSelectedFiles(), zipFileName);
				}
				catch (Exception ex)
				{
					MsgBox.Show(ex.Message, GuiStrings.GetString("Error.CannotSendFiles"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				InitControls();
				TransferEnabled = true;
			}
		}
		/// <summary>
		/// Builds "&lt;UniqueSystemID&gt;_&lt;yyyyMMddHHmmss&gt;.zip" from the current local time.
		/// </summary>
		private static string GetZipFileName()
		{
			return FALogInfoHelper.UniqueSystemID + "_" + 
				string.Format("{0:yyyyMMddHHmmss}", DateTime.Now) + ".zip";
		}
		private static string GetUploadDirZipFileName()
		{
			return Path.Combine (FLogFileTools.GetLogDir(FLogStatus.Uploading), GetZipFileName());
		}
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (MsgBox.Show(MainFrame.Instance, 
				GuiStrings.GetString("ReallyDeleteSelectedFiles"), 
				GuiStrings.GetString("DeletingSelectedFiles"), 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) { return; }

			TransferEnabled = false;

			try
			{
				FittingLoggingUploadManager.TransferData (TransferOperation.Delete, GetSelectedFiles(), "");
			}
			catch (Exception ex)
			{
				MsgBox.Show(ex.Message, GuiStrings.GetString("Error.CannotSendFiles"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			InitControls();
			TransferEnabled = true;
		}
		int NrOfFiles { get { return _headerNames.Length; } }
		/// <summary>
		/// Collects checked file paths from top-level and child nodes. Group parents have a null
		/// HeaderFileName and are left out.
		/// </summary>
		string[] GetSelectedFiles()
		{
			List<string> theList = new List<string>();
			foreach (TreeListNode node in treeList1.Nodes)
			{
				TagData td = node.Tag as TagData;
				if (GetCheckState(td) == CheckState.Checked && td != null)
				{
                    if (td.HeaderFileName != null)
                    {
                        theList.Add(td.HeaderFileName);
                    }
				}

				foreach (TreeListNode childNode in node.Nodes)
				{
					td = childNode.Tag as TagData;
					if (GetCheckState(td) == CheckState.Checked && td != null)
					{
                        if (td.HeaderFileName != null)
                        {
                            theList.Add(td.HeaderFileName);
                        }
					}
				}
			}

			return theList.ToArray();
		}

		void buttonSend_Click(object sender, EventArgs e)
		{
			if (!InternetConnection.IsConnected())
			{
				MsgBox.Show(MainFrame.Instance, 
					GuiStrings.GetString("InternetConnection.NotConnected"), 
					GuiStrings.GetString("SendFiles"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
				return;
			}

			using (FormFLogSenderInfo sdInfo = new FormFLogSenderInfo())
			{
				sdInfo.ShowDialog ();
				if (sdInfo.DialogResult != DialogResult.OK) { return; }
			}

			TransferEnabled = false;

			// The zip is built in the Uploading log directory. Controls stay disabled until the
			// completion handler re-enables them.
			BackgroundTransferData(new TransData(TransferOperation.Send, GetSelectedFiles(), GetUploadDirZipFileName()));
		}

		/// <summary>
		/// Disposes any existing busy popup, and shows a new one when disabling. The form's
		/// controls change only while a form is loaded, and they stay disabled if there are no
		/// files. When enabling, SetSelectButtonsState runs last so that the transfer group again
		/// depends on whether anything is checked.
		/// </summary>
		bool TransferEnabled
		{
			set
			{
				bool bEnable = value;

				
				if (_busyMessage != null)
				{
					_busyMessage.Dispose();
					_busyMessage = null;
				}

				if (bEnable == false)
				{
					BusyMessage.Animation[] animations = new BusyMessage.Animation[] { BusyMessage.Animation.FlyingPages, BusyMessage.Animation.FlyingPages };
					_busyMessage = BusyMessage.Show(GuiStrings.GetString("FLog.PrepareSendFiles"), animations);
					_busyMessage.Owner = this;
					MainFrame.EnableOwner(_busyMessage, true);
				}

				if (loadedForm != null)
				{
					if (NrOfFiles == 0) { bEnable = false; }
					treeList1.Enabled = groupBoxUseData.Enabled = groupBoxSelectData.Enabled = bEnable;
					buttonExport.Enabled = buttonSend.Enabled = buttonDelete.Enabled = bEnable;

					if (bEnable) { SetSelectButtonsState(); }
				}
			}
		}

		public static bool HasPendingBackgroundTransfer { get { return pendingBackgroundTransfer > 0; } }
		/// <summary>
		/// The counter is raised before the worker starts, so HasPendingBackgroundTransfer is
		/// already true while the work is in flight.
		/// </summary>
		void BackgroundTransferData(TransData data)
		{
			SetSelectButtonsState();

			pendingBackgroundTransfer++;
			backgroundWorkerFLogTransfer.RunWorkerAsync(data);
		}
		/// <summary>
		/// Arguments for one transfer, passed to the worker through RunWorkerAsync.
		/// </summary>
		class TransData
		{
			public readonly TransferOperation Op;
			public readonly string[] HeaderNames;
			public readonly string ZipFileName;
			public TransData(TransferOperation op, string[] headerNames, string zipFileName)
			{
				Op = op; HeaderNames = headerNames; ZipFileName = zipFileName;
			}
		}

		/// <summary>
		/// Runs on a worker thread. An exception from TransferData reaches RunWorkerCompleted as
		/// e.Error instead of being caught here.
		/// </summary>
		static void backgroundWorkerFLogTransfer_DoWork(object sender, DoWorkEventArgs e)
		{
			TransData d = e.Argument as TransData;
			if (d != null)
			{
				FittingLoggingUploadManager.TransferData (d.Op, d.HeaderNames, d.ZipFileName);
			}
		}

		static void backgroundWorkerFLogTransfer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				MsgBox.Show(e.Error.Message, GuiStrings.GetString("Error.CannotSendFiles"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (e.Cancelled)
			{
				MsgBox.Show("Cancelled");
			}

			// Decremented on success, error or cancellation. The open dialog is refreshed only
			// after the last pending send ends, and it may be a different instance from the one
			// that started the send.
			pendingBackgroundTransfer--;
			if (pendingBackgroundTransfer == 0 && loadedForm != null) 
			{ 
				loadedForm.InitControls (); 
				loadedForm.TransferEnabled = true;
			}

			FittingLoggingGuiWorkflow.DoFileTransferStatusDialog();
		}
		static void backgroundWorkerFLogTransfer_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
		}
	

		private void buttonCancel_Click(object sender, EventArgs e)
		{
		}

		#region stuff we don't want here
		private void treeList1_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(string)) && e.Effect != DragDropEffects.Copy)
			{
				/* don't do anything */

			}
		}
		#endregion

		#region form design


		/// <summary>
		/// Designer-generated layout. It binds imageList1 as the tree's state images and wires the
		/// mouse, key, state-image and button handlers used above.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFLogTransferData));
			this.buttonCancel = new ZalleRo.AppPlatform.Gui.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.groupBoxUseData = new ZalleRo.AppPlatform.Gui.GroupBox();
			_lblMessage = new ZalleRo.AppPlatform.Gui.Label();
			this.buttonSend = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonDelete = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonExport = new ZalleRo.AppPlatform.Gui.Button();
			this.groupBoxSelectData = new ZalleRo.AppPlatform.Gui.GroupBox();
			this.treeList1 = new ZalleRo.AppPlatform.Gui.TreeList();
			treeListColumnSelected = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			treeListColumnPatientName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			treeListColumnSessionDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.buttonOpenLogFolder = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonSelectAll = new ZalleRo.AppPlatform.Gui.Button();
			this.buttonDeselectAll = new ZalleRo.AppPlatform.Gui.Button();
			this.panelDialogButtons.SuspendLayout();
			this.groupBoxUseData.SuspendLayout();
			this.groupBoxSelectData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
			this.SuspendLayout();

			this.panelDialogButtons.Controls.Add(this.buttonCancel);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonCancel, 0);
			// 
			// buttonCancel
			// 

			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BorderSize = 3;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// imageList1
			//
			imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			imageList1.TransparentColor = System.Drawing.Color.Magenta;
			imageList1.Images.SetKeyName(0, "");
			imageList1.Images.SetKeyName(1, "");
			imageList1.Images.SetKeyName(2, "");
			// 
			// groupBoxUseData
			//
			this.groupBoxUseData.BorderSize = 1;			
			this.groupBoxUseData.Controls.Add(_lblMessage);
			this.groupBoxUseData.Controls.Add(this.buttonSend);
			this.groupBoxUseData.Controls.Add(this.buttonDelete);
			this.groupBoxUseData.Controls.Add(this.buttonExport);
			resources.ApplyResources(this.groupBoxUseData, "groupBoxUseData");
			this.groupBoxUseData.Name = "groupBoxUseData";
			this.groupBoxUseData.TabStop = false;
			// 
			// _lblMessage
			//
			_lblMessage.BackColor = System.Drawing.Color.Gainsboro;
			resources.ApplyResources(this._lblMessage, "_lblMessage");
			this._lblMessage.Name = "_lblMessage";
			//
			// buttonSend
			//
			resources.ApplyResources(this.buttonSend, "buttonSend");
			this.buttonSend.BorderSize = 3;
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.BorderSize = 3;
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonExport
			// 
			resources.ApplyResources(this.buttonExport, "buttonExport");
			this.buttonExport.BorderSize = 3;
			this.buttonExport.Name = "buttonExport";
			this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
			// 
			// groupBoxSelectData
			//
			this.groupBoxSelectData.BorderSize = 1;			
			this.groupBoxSelectData.Controls.Add(this.treeList1);
			this.groupBoxSelectData.Controls.Add(this.buttonOpenLogFolder);
			this.groupBoxSelectData.Controls.Add(this.buttonSelectAll);
			this.groupBoxSelectData.Controls.Add(this.buttonDeselectAll);
			resources.ApplyResources(this.groupBoxSelectData, "groupBoxSelectData");
			this.groupBoxSelectData.Name = "groupBoxSelectData";
			this.groupBoxSelectData.TabStop = false;
			// 
			// treeList1
			//
			this.treeList1.AllowDrop = true;
			this.treeList1.Appearance.Empty.Options.UseBackColor = true;
			this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { treeListColumnSelected, treeListColumnPatientName, treeListColumnSessionDate });
			this.treeList1.HoverNode = null;
			this.treeList1.IndicatorWidth = 4;
			resources.ApplyResources(this.treeList1, "treeList1");
			this.treeList1.Name = "treeList1";
			this.treeList1.OptionsBehavior.Editable = false;
			this.treeList1.OptionsBehavior.ShowToolTips = false;
			this.treeList1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList1.OptionsSelection.MultiSelect = true;
			this.treeList1.StateImageList = this.imageList1;
			this.treeList1.TreeLevelWidth = 12;
			this.treeList1.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Solid;
			this.treeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDown);
			this.treeList1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList1_KeyDown);
			this.treeList1.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.treeList1_GetStateImage);
			this.treeList1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeList1_DragDrop);
			// 
			// treeListColumnSelected
			// 
			resources.ApplyResources(this.treeListColumnSelected, "treeListColumnSelected");
			this.treeListColumnSelected.FieldName = "Selected";
			this.treeListColumnSelected.Name = "treeListColumnSelected";
			// 
			// treeListColumnPatientName
			// 
			resources.ApplyResources(this.treeListColumnPatientName, "treeListColumnPatientName");
			this.treeListColumnPatientName.FieldName = "Patient";
			this.treeListColumnPatientName.Name = "treeListColumnPatientName";
			// 
			// treeListColumnSessionDate
			// 
			resources.ApplyResources(this.treeListColumnSessionDate, "treeListColumnSessionDate");
			this.treeListColumnSessionDate.FieldName = "Session";
			this.treeListColumnSessionDate.Name = "treeListColumnSessionDate";
			// 
			// buttonOpenLogFolder
			// 
			resources.ApplyResources(this.buttonOpenLogFolder, "buttonOpenLogFolder");
			this.buttonOpenLogFolder.BorderSize = 3;
			this.buttonOpenLogFolder.Name = "buttonOpenLogFolder";
			this.buttonOpenLogFolder.Click += new System.EventHandler(this.buttonOpenLogFolder_Click);
			// 
			// buttonSelectAll
			// 
			resources.ApplyResources(this.buttonSelectAll, "buttonSelectAll");
			this.buttonSelectAll.BorderSize = 3;
			this.buttonSelectAll.Name = "buttonSelectAll";
			this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
			// 
			// buttonDeselectAll
			// 
			resources.ApplyResources(this.buttonDeselectAll, "buttonDeselectAll");
			this.buttonDeselectAll.BorderSize = 3;
			this.buttonDeselectAll.Name = "buttonDeselectAll";
			this.buttonDeselectAll.Click += new System.EventHandler(this.buttonDeselectAll_Click);
			// 
			// FormFLogTransferData
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBoxSelectData);
			this.Controls.Add(this.groupBoxUseData);
			this.Name = "FormFLogTransferData";
			this.Controls.SetChildIndex(this.groupBoxUseData, 0);
			this.Controls.SetChildIndex(this.groupBoxSelectData, 0);
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.groupBoxUseData.ResumeLayout(false);
			this.groupBoxSelectData.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
			this.ResumeLayout(false);
		}
			#endregion
	
	}
	/// <summary>
	/// Per-node data. The parameterless constructor is used for group parent nodes, leaving
	/// HeaderFileName and Header null.
	/// </summary>
	class TagData
	{
		public readonly string HeaderFileName;
		public readonly FileSetHeader Header;
		public CheckState CheckState;

		public TagData()
		{
		}
		public TagData(string headerFileName, FileSetHeader header)
		{
			this.HeaderFileName = headerFileName;
			this.Header = header;
		}
	}
	class TagDataComparer : IComparer<TagData>
	{
		/// <summary>
		/// Null entries sort before non-null ones. Otherwise the order comes from
		/// FileSetHeaderComparer on the two headers.
		/// </summary>
		public int Compare(TagData x, TagData y)
		{
			if (x == null)
			{
				return y == null ? 0 : -1;
			}
			else if (y == null)
			{
				return 1;
			}

			FileSetHeaderComparer c = new FileSetHeaderComparer();
			return c.Compare(x.Header, y.Header);
		}
	}
}
