/*
 * Runs a dialog that detects a single connected HI on one side, lists the replacement versions the
 * upgrade service offers for its identifier, takes a display serial number and writes the chosen
 * replacement setup to that HI. Its state is the detection result, the current side and two
 * per-side updated flags. EnableControls recomputes every control's state from these after each
 * step. Detection runs through DetectHi and then DisplayAllowedUpdates and FillComboBox. Edits to
 * the text box or combo box re-evaluate the controls, and the save button runs SaveDataToHI, which
 * maps the service's progress events onto the progress bar.
 */
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// This form handles the exchange of an AMM by a replacement HI.
	/// </summary>
	public class FormExchangeAMM : FormToolsDialogBase
	{
		#region Class data

		/// <summary>
		/// Null means nothing is detected; the properties below then report false, null or an empty
		/// string instead of reading per-side data.
		/// </summary>
		private DetectionResult _DetectionResult = null;

		private System.ComponentModel.Container components;

		#endregion Class data

		public FormExchangeAMM()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// When WFD is selected, the label shows a red warning icon; otherwise the label is
			// hidden and the form shrinks by its height so no empty gap is left.
			if (IsWFDSelected())
			{
				labelNoWFDSupport.Image = Images.GetImage(16, Images.Names.WarningRed);
			}
			else
			{
				labelNoWFDSupport.Hide();
				Height -= labelNoWFDSupport.Height;
			}


			// Reset clears the detection result and recomputes the control states, so it runs only
			// at runtime and not in the designer.
			if(!DesignMode)
			{
				// no need to store layout
				RestoreSnapshotOnClose = false;

				Reset();
			}
		}

// private functions

		/// <summary>
		/// Closes the dialog
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// detects all fitted amm's
		/// </summary>
		/// <returns>detection result</returns>
		private DetectionResult DetectHi(AppFramework.Side side)
		{
			// Shows the result dialog only when neither side returned an HIID or either side
			// reports a missing identifier or serial number. Retry detects again, Cancel returns
			// null, and any other answer leaves the loop with the incomplete result. For example,
			// an empty result answered with OK returns a result in which neither side counts as
			// detected.
			DialogResult retryDetect = DialogResult.OK;
			DetectionResult detectionResult;
			do
			{
				// default
				retryDetect = DialogResult.OK;

				// detect
				IWorkflowContext workflowContext = null;
				// A fresh null context is passed on each pass, and the value that comes back is
				// not used afterwards.
				detectionResult = NonFittingTools.Detect(ref workflowContext, side);

				if ((detectionResult.HIID[Side.Left] == null && detectionResult.HIID[Side.Right] == null)
					|| (detectionResult.DetectInfos[Side.Left].DetectionErrorState  == ErrorState.HiDisplaysNoIdentifier
						|| detectionResult.DetectInfos[Side.Right].DetectionErrorState == ErrorState.HiDisplaysNoIdentifier
						|| detectionResult.DetectInfos[Side.Left].DetectionErrorState  == ErrorState.HiDisplaysNoSerialNumber
						|| detectionResult.DetectInfos[Side.Right].DetectionErrorState == ErrorState.HiDisplaysNoSerialNumber))
				{
					retryDetect = HiTools.ShowDetectionResult(detectionResult, side);
					if (retryDetect == DialogResult.Cancel)
					{
						return null;
					}
				}
			}while(retryDetect == DialogResult.Retry);

			return detectionResult;
		}


		/// <summary>
		/// Disable all controls
		/// </summary>
		private void DisableControls()
		{
			buttonClose.Enabled = false;
			buttonDetectHI.Enabled = false;
			buttonSaveToHI.Enabled = false;

			textBoxDisplaySerialNumber.Enabled = false;
			comboBoxUpgradeSelection.Enabled = false;
		}


		/// <summary>
		/// Enables/disables buttons
		/// </summary>
		private void EnableControls()
		{
			// Any side other than Right, such as Both, becomes Left, so every per-side lookup
			// below uses exactly one side and exactly one radio button ends up checked.
			if(Side != AppFramework.Side.Right)
			{
				Side = AppFramework.Side.Left;
			}
			buttonClose.Enabled = true;
			buttonDetectHI.Enabled = true;
			// Save is possible only when the current side is detected, not yet updated, has a
			// valid serial number and has a replacement selected in the combo box.
			buttonSaveToHI.Enabled	= (HIDetected() && !HiUpdated[Side] && IsValidSerialNumber(DisplaySerialNumber)
				&& comboBoxUpgradeSelection.SelectedItem != null );

			radioButtonLeft.Enabled	= (HIDetected(AppFramework.Side.Left) && !HiUpdated[AppFramework.Side.Left]);
			radioButtonRight.Enabled	= (HIDetected(AppFramework.Side.Right) && !HiUpdated[AppFramework.Side.Right]);

			radioButtonLeft.Checked	= (AppFramework.Side.Left == Side);
			radioButtonRight.Checked	= (AppFramework.Side.Right == Side);

			pictureBoxSaveOK.Visible	= HiUpdated[Side];

			// detection result labels
			pictureDetectDone.Visible = (HIDetected(AppFramework.Side.Left)
				|| HIDetected(AppFramework.Side.Right));


			textBoxDisplaySerialNumber.Enabled = HIDetected() && !HiUpdated[Side];

			// set serial number
			DisplaySerialNumber = HiDisplaySerialNumber;
			if(!HIDetected())
			{
				DisplaySerialNumber = string.Empty;
				labelAmmFamily.Text = string.Empty;
			}

			if(radioButtonLeft.Checked)
			{
				buttonSaveToHI.BackColor = SideColor.Get(AppFramework.Side.Left);
				progressBarUpgrade.BarColor = SideColor.Get(AppFramework.Side.Left);
			}
			else if(radioButtonRight.Checked)
			{
				buttonSaveToHI.BackColor = SideColor.Get(AppFramework.Side.Right);
				progressBarUpgrade.BarColor = SideColor.Get(AppFramework.Side.Right);
			}
			else
			{
				buttonSaveToHI.BackColor = Color.LightGray;
				progressBarUpgrade.BarColor = Color.LightGray;
			}
			// Flushes pending window messages so the new enabled states and colors are painted
			// before any long-running work that follows.
			GuiTools.ProcessPendingMessages(true);
		}

		private bool IsValidSerialNumber(string sn)
		{
			// Accepts 1 to 10 characters in which every character is a letter, digit or
			// underscore, because \W matches any other character. For example, "AB12_3" passes,
			// while "AB-12" fails on the dash and an 11-character string fails on length.
			return sn != null && sn != string.Empty && sn.Length >= 1 && sn.Length <= 10
				&& !Regex.IsMatch(sn, @"\W");
		}

		/// <summary>
		/// Button click: Detect HI
		/// </summary>
		private void buttonDetectHI_Click(object sender, EventArgs e)
		{
			// Clears any earlier detection first so that stale per-side data cannot drive the
			// controls if detection fails or is cancelled.
			Reset();
			GuiTools.ProcessPendingMessages(true);
			using (AppCursor.Wait())
			{
				try
				{
					// set up
					DisableControls();
					HiUpdated[AppFramework.Side.Left] = false;
					HiUpdated[AppFramework.Side.Right] = false;

					// detect
					DetectionResult = DetectHi(AppFramework.Side.Both);
					if(DetectionResult == null)
					{
						return;
					}
					// Only one HI may be exchanged at a time. Clearing the result makes the
					// EnableControls call in finally treat both sides as undetected.
					if(HIDetected(AppFramework.Side.Left) && HIDetected(AppFramework.Side.Right))
					{
						// only one allowed
						MsgBox.Show(GuiStrings.GetString("ExchangeAmm.OnlyOneHiAllowed"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						DetectionResult = null;
						return;
					}

					// set side
					if(HIDetected(AppFramework.Side.Left))
					{
						Side = AppFramework.Side.Left;
					}
					else if(HIDetected(AppFramework.Side.Right))
					{
						Side = AppFramework.Side.Right;
					}
					else
					{
						Side = AppFramework.Side.Left;
					}

					// display upgrade versions
					if(!DisplayAllowedUpdates())
					{
						MsgBox.Show(GuiStrings.GetString("ExchangeAmm.NoExchangesAvailable"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						DetectionResult = null;
						return;
					}
				}
				catch(Exception ex)
				{
					// The exception message is used as a string key for the localized text.
					MsgBox.Show(GuiStrings.GetString(ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				finally
				{
					// Finally also runs on the early returns above, so the controls are re-enabled
					// on every path out of this handler.
					EnableControls();
				}
			}
		}


		/// <summary>
		/// Displays upgradeable HI versions
		/// </summary>
		/// <returns></returns>
		private bool DisplayAllowedUpdates()
		{
			IUpgrade upgradeService = NonFittingTools.GetUpgrade(Side);
			// Asks the current side's upgrade service which replacement versions exist for the
			// detected identifier.
			string[] upgradeList = upgradeService.GetReplacementHIVersions(CurrentHIID /* amm name */, true);
			return FillComboBox(upgradeList, CurrentHIID);
		}

		/// <summary>
		/// Fills the combobox with the specified values.
		/// </summary>
		/// <param name="updateList">Update list</param>
		/// <param name="currentHiid">The currently (fully qualified) hiid</param>
		/// <returns>true if at least one entry was added</returns>
		private bool FillComboBox(string[] updateList, string currentHiid)
		{
			// prepare combobox
			comboBoxUpgradeSelection.DataSource = null;
			// Clearing the binding and disabling the box first means an early false return leaves
			// an empty, locked selection.
			comboBoxUpgradeSelection.Enabled = false;
			labelAmmFamily.Text = string.Empty;

			if(updateList == null || updateList.Length == 0)
			{
				return false;
			}

			// fill with update list
			ArrayList list = new ArrayList(updateList.Length);

			int indexCurrentHiid = -1;
			string baseCurrentHiid = null;
			// get current fitting node
			IFittingNode fittingNode = GetFitting(this.Side);
			// Without a fitting node the base id stays null, so no list entry is matched and
			// preselected as the current one.
			if(fittingNode != null)
			{
				// get base id
				baseCurrentHiid = IdInterpreter.GetBaseId(fittingNode.ComposedHiid.Id);
			}

			// start with id
			foreach(string fullHiid in updateList)
			{
				// get hi selection info
				IHiSelectionInfo hiInfo = HiNode.GetHiSelectionInfoByFullHIID(fullHiid);
				if(hiInfo != null)
				{
					// The family label comes from the first entry that has selection info.
					if(labelAmmFamily.Text == string.Empty)
					{
						labelAmmFamily.Text = GuiStrings.GetString(hiInfo.Family.ToString());
					}

					// The model name is what the user sees, and the full HIID is the value that
					// SaveDataToHI passes to the service.
					list.Add(new ListEntry(hiInfo.ModelName, fullHiid));

					// compare base id
					if(IdInterpreter.GetBaseId(fullHiid) == baseCurrentHiid)
					{
						// If several entries share the current base id, the last one wins.
						indexCurrentHiid = list.Count - 1;
					}

				}
			}

			if(list.Count == 0)
			{
				// nothing found
				return false;
			}

			// bind to combo
			comboBoxUpgradeSelection.Enabled = (indexCurrentHiid == -1);
			comboBoxUpgradeSelection.DisplayMember = "Key";
			comboBoxUpgradeSelection.ValueMember = "Value";
			comboBoxUpgradeSelection.DataSource = list;
			comboBoxUpgradeSelection.SelectedIndex = indexCurrentHiid;
			comboBoxUpgradeSelection.EndUpdate();
			return true;
		}

		/// <summary>
		/// Returns the Hi node
		/// </summary>
		private IHiNode HiNode
		{
			get
			{
				// return facade root
				return CommonData.FacadeRoot.GetHiNode();
			}
		}


		/// <summary>
		/// Stores the entered display serial number
		/// </summary>
		private void textBoxDisplaySerialNumber_TextChanged(object sender, System.EventArgs e)
		{
			// Stores the typed text as the current side's label, which is ignored when nothing is
			// detected, and then re-evaluates the controls.
			HiDisplaySerialNumber = (sender as AppPlatform.Gui.TextBox).Text;
			EnableControls();
		}

		/// <summary>
		/// Button click: Save upgrade to HI
		/// </summary>
		private void buttonSaveToHI_Click(object sender, System.EventArgs e)
		{
			// The confirmation defaults to the second button, Cancel, so pressing Enter does not
			// start the write.
			if(MsgBox.Show(GuiStrings.GetString("Msg.LoadFirmwareToHi", Environment.NewLine), buttonSaveToHI.Text,
				MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
			{
				GuiTools.ProcessPendingMessages(true);
				using (AppCursor.Wait())
				{
					try
					{
						DisableControls();

						// save data to HIDriver
						SaveDataToHI();
					}
					catch(Exception ex)
					{
						MsgBox.Show(GuiStrings.GetString(CommonData.FacadeRoot.GetExceptionString(ex)), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					finally
					{
						EnableControls();
					}
				}
			}
		}

		/// <summary>
		/// Sets up the selected replacement HI with the entered serial number
		/// </summary>
		private void SaveDataToHI()
		{
			// The handler is attached before any work and detached in finally, so repeated saves
			// do not stack progress handlers on the service.
			IUpgrade upgradeService = NonFittingTools.GetUpgrade(Side);

			UpgradeProgressEventHandler onUpgradeProgress = new UpgradeProgressEventHandler(OnUpgradeProgress);
			upgradeService.UpgradeProgress += onUpgradeProgress;

			try
			{

				// set up progress bar
				UpgradeProgress(5, "Preparing for upgrade");

				// ensure that HIPI is still connected
				IWorkflowContext workflowContext = null;
				// Runs the connection check again right before writing. The returned context is
				// not used.
				NonFittingTools.CheckConnection(out workflowContext, Side);

				UpgradeProgress(10, "Upgrading AMM");
				ListEntry listEntry = comboBoxUpgradeSelection.SelectedItem as ListEntry;
				// Writes the text box serial number and the detected HIID using the full HIID of
				// the selected combo entry.
				upgradeService.SetupReplacementHI(DisplaySerialNumber, DetectionResult.HIID[Side], (string)listEntry.Value);

				UpgradeProgress(100, "done");

				// Once a side is marked updated, EnableControls disables saving, the serial box
				// and that side's radio button, and shows the OK picture.
				HiUpdated[Side] = true;
			}
			catch
			{
				// After a failure the result is dropped, so the user must detect again; the
				// exception is rethrown for the click handler to display.
				DetectionResult = null;
				UpgradeProgress(0, "failed");
				throw;
			}
			finally
			{
				upgradeService.UpgradeProgress -= onUpgradeProgress;
			}

		}




		/// <summary>
		/// Gets the current HIID or null if there is no hi
		/// </summary>
		private string CurrentHIID
		{
			get
			{
				if(DetectionResult == null)
				{
					return null;
				}
				return DetectionResult.HIID[Side];
			}
		}

		/// <summary>
		/// Gets the current HiName or null if there is no hi
		/// </summary>
		private string HiName
		{
			get
			{
				if(DetectionResult == null)
				{
					return null;
				}
				return DetectionResult.HiName[Side];
			}
		}

		/// <summary>
		/// Determines whether the HI is connected
		/// </summary>
		private bool HIDetected(AppFramework.Side side)
		{
			if(DetectionResult == null)
			{
				return false;
			}
			// A side counts as detected exactly when its HIID entry is non-null.
			return (DetectionResult.HIID[side] != null);
		}

		/// <summary>
		/// Determines whether the HI is connected
		/// </summary>
		private bool HIDetected()
		{
			return HIDetected(Side);
		}



		/// <summary>
		/// Gets and sets the HI's original serial number
		/// </summary>
		private string HiSerialNumber
		{
			get
			{
				// Returns an empty string when nothing is detected, and the setter is a no-op in
				// that case.
				if(!HIDetected())
				{
					return String.Empty;
				}
				return DetectionResult.SerialNumber[Side];
			}
			set
			{
				if(HIDetected())
				{
					DetectionResult.SerialNumber[Side] = value;
				}
			}

		}

		/// <summary>
		/// Gets and sets the display serial number
		/// </summary>
		private string HiDisplaySerialNumber
		{
			get
			{
				// Returns null rather than an empty string when undetected; EnableControls relies
				// on its own clearing step for that case.
				if(!HIDetected())
				{
					return null;
				}
				return DetectionResult.HILabel[Side];
			}
			set
			{
				if(HIDetected())
				{
					DetectionResult.HILabel[Side] = value;
				}
			}
		}

		/// <summary>
		/// Gets and sets the display serial number
		/// </summary>
		private string DisplaySerialNumber
		{
			get
			{
				return textBoxDisplaySerialNumber.Text;
			}
			set
			{
				textBoxDisplaySerialNumber.Text = value;
			}
		}

		private DetectionResult DetectionResult
		{
			get
			{
				return _DetectionResult;
			}
			set
			{
				_DetectionResult = value;
			}
		}

		/// <summary>
		/// Gets and sets the HI's side.
		/// </summary>
		AppFramework.Side Side
		{
			get
			{
				return _Side;
			}
			set
			{
				_Side = value;
			}
		}

		/// <summary>
		/// Defaults to Left until a detection or radio click changes it.
		/// </summary>
		private ZalleRo.AppFramework.Side _Side = Side.Left;

		/// <summary>
		/// Gets the per-side flags telling whether the HI was updated
		/// </summary>
		bool[] HiUpdated
		{
			get
			{
				return _HiUpdated;
			}
		}

		/// <summary>
		/// Holds one flag per side. Both flags are cleared at the start of each detection.
		/// </summary>
		private bool[] _HiUpdated = new bool[2];




		private void OnUpgradeProgress(object sender, UpgradeProgressEventArgs eventArgs)
		{
			if( eventArgs.PercentComplete >= 0 )
			{
				// Maps the service's 0–100 onto 10–90 of the bar, between the fixed 10 and 100
				// steps in SaveDataToHI. For example, 50 gives 10 + 40 = 50, 33 gives 10 + 26
				// (26.4 truncated) = 36, and negative values are ignored.
				UpgradeProgress( 10 + (int) (eventArgs.PercentComplete * 0.80), eventArgs.text );
			}
		}


		private void UpgradeProgress(int progress, string txt)
		{
			// A negative progress value leaves the bar unchanged.
			if(progress >= 0)
				this.progressBarUpgrade.Value = progress;

			// Processes queued messages so the bar repaints while the upgrade call is still
			// blocking the UI thread.
			Application.DoEvents();
		}

		private void comboBoxUpgradeSelection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selecting a replacement can make the save button available.
			EnableControls();
		}

		/// <summary>
		/// Resets the dialog
		/// </summary>
		private void Reset()
		{
			// disable combobox
			comboBoxUpgradeSelection.Enabled = false;
			// reset progress bar
			UpgradeProgress(0, "");

			// With the result cleared, HIDetected is false for both sides, so EnableControls
			// empties the serial box and disables saving and both radio buttons.
			DetectionResult = null;
			labelAmmFamily.Text = string.Empty;
			EnableControls();
		}

		private void radioButtonLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			// reset progress bar
			UpgradeProgress(0, "");
			// Refills the combo box with the replacement versions for the newly chosen side. The
			// return value is ignored here, so an empty list just leaves the box empty and
			// disabled.
			Side = AppFramework.Side.Left;
			EnableControls();
			DisplayAllowedUpdates();
		}

		private void radioButtonRight_CheckedChanged(object sender, System.EventArgs e)
		{
			// reset progress bar
			UpgradeProgress(0, "");
			Side = AppFramework.Side.Right;
			EnableControls();
			DisplayAllowedUpdates();
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form-Designer generated code
		/// <summary>
		/// The radio buttons are wired to Click rather than CheckedChanged, so setting Checked in
		/// code, as EnableControls does, does not re-enter the side handlers. The combo box uses
		/// DropDownList style, so only listed entries can be chosen.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExchangeAMM));
			this.buttonClose = new AppPlatform.Gui.Button();
			this.groupBox2 = new AppPlatform.Gui.GroupBox();
			this.panel1 = new AppPlatform.Gui.Panel();
			this.captionPanel5 = new AppPlatform.Gui.CaptionPanel();
			this.buttonDetectHI = new AppPlatform.Gui.Button();
			this.pictureDetectDone = new AppPlatform.Gui.PictureBox();
			this.captionPanel7 = new AppPlatform.Gui.CaptionPanel();
			this.radioButtonLeft = new AppPlatform.Gui.RadioButton();
			this.radioButtonRight = new AppPlatform.Gui.RadioButton();
			this.captionPanel6 = new AppPlatform.Gui.CaptionPanel();
			this.labelAmmFamily = new AppPlatform.Gui.Label();
			this.label3 = new AppPlatform.Gui.Label();
			this.comboBoxUpgradeSelection = new AppPlatform.Gui.ComboBox();
			this.label2 = new AppPlatform.Gui.Label();
			this.captionPanel1 = new AppPlatform.Gui.CaptionPanel();
			this.labelSN = new AppPlatform.Gui.Label();
			this.textBoxDisplaySerialNumber = new AppPlatform.Gui.TextBox();
			this.captionPanelSaveToHi = new AppPlatform.Gui.CaptionPanel();
			this.progressBarUpgrade = new AppPlatform.Gui.ProgressBar();
			this.buttonSaveToHI = new AppPlatform.Gui.Button();
			this.pictureBoxSaveOK = new AppPlatform.Gui.PictureBox();
			this.labelNoWFDSupport = new AppPlatform.Gui.Label();
			this.panelDialogButtons.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel5)).BeginInit();
			this.captionPanel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureDetectDone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel7)).BeginInit();
			this.captionPanel7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel6)).BeginInit();
			this.captionPanel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxUpgradeSelection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).BeginInit();
			this.captionPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelSaveToHi)).BeginInit();
			this.captionPanelSaveToHi.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSaveOK)).BeginInit();
			this.SuspendLayout();
			// 
			// panelDialogButtons
			// 
			this.panelDialogButtons.Controls.Add(this.buttonClose);
			resources.ApplyResources(this.panelDialogButtons, "panelDialogButtons");
			this.panelDialogButtons.Controls.SetChildIndex(this.buttonClose, 0);
			// 
			// buttonClose
			// 
			this.buttonClose.BorderSize = 3;
			resources.ApplyResources(this.buttonClose, "buttonClose");
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.BorderSize = 2;
			this.groupBox2.Controls.Add(this.panel1);
			this.groupBox2.Controls.Add(this.labelNoWFDSupport);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.captionPanel5);
			this.panel1.Controls.Add(this.captionPanel7);
			this.panel1.Controls.Add(this.captionPanel6);
			this.panel1.Controls.Add(this.captionPanel1);
			this.panel1.Controls.Add(this.captionPanelSaveToHi);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.panel1.RoundEdges = AppPlatform.Gui.RoundEdgeStyles.None;
			// 
			// captionPanel5
			// 
			this.captionPanel5.ButtonImage = null;
			this.captionPanel5.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel5.Controls.Add(this.buttonDetectHI);
			this.captionPanel5.Controls.Add(this.pictureDetectDone);
			this.captionPanel5.EnableNumbering = true;
			resources.ApplyResources(this.captionPanel5, "captionPanel5");
			this.captionPanel5.Name = "captionPanel5";
			this.captionPanel5.TextHeight = 20;
			// 
			// buttonDetectHI
			// 
			this.buttonDetectHI.BorderSize = 3;
			resources.ApplyResources(this.buttonDetectHI, "buttonDetectHI");
			this.buttonDetectHI.Name = "buttonDetectHI";
			this.buttonDetectHI.Click += new System.EventHandler(this.buttonDetectHI_Click);
			// 
			// pictureDetectDone
			// 
			this.pictureDetectDone.BackColor = System.Drawing.Color.Gray;
			resources.ApplyResources(this.pictureDetectDone, "pictureDetectDone");
			this.pictureDetectDone.Name = "pictureDetectDone";
			this.pictureDetectDone.TabStop = false;
			// 
			// captionPanel7
			// 
			this.captionPanel7.ButtonImage = null;
			this.captionPanel7.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel7.Controls.Add(this.radioButtonLeft);
			this.captionPanel7.Controls.Add(this.radioButtonRight);
			this.captionPanel7.EnableNumbering = true;
			resources.ApplyResources(this.captionPanel7, "captionPanel7");
			this.captionPanel7.Name = "captionPanel7";
			this.captionPanel7.TextHeight = 20;
			// 
			// radioButtonLeft
			// 
			this.radioButtonLeft.Checked = true;
			this.radioButtonLeft.ForeColor = System.Drawing.Color.Blue;
			resources.ApplyResources(this.radioButtonLeft, "radioButtonLeft");
			this.radioButtonLeft.Name = "radioButtonLeft";
			this.radioButtonLeft.TabStop = true;
			this.radioButtonLeft.Click += new System.EventHandler(this.radioButtonLeft_CheckedChanged);
			// 
			// radioButtonRight
			// 
			this.radioButtonRight.Checked = true;
			this.radioButtonRight.ForeColor = System.Drawing.Color.Red;
			resources.ApplyResources(this.radioButtonRight, "radioButtonRight");
			this.radioButtonRight.Name = "radioButtonRight";
			this.radioButtonRight.TabStop = true;
			this.radioButtonRight.Click += new System.EventHandler(this.radioButtonRight_CheckedChanged);
			// 
			// captionPanel6
			// 
			this.captionPanel6.ButtonImage = null;
			this.captionPanel6.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel6.Controls.Add(this.labelAmmFamily);
			this.captionPanel6.Controls.Add(this.label3);
			this.captionPanel6.Controls.Add(this.comboBoxUpgradeSelection);
			this.captionPanel6.Controls.Add(this.label2);
			this.captionPanel6.EnableNumbering = true;
			resources.ApplyResources(this.captionPanel6, "captionPanel6");
			this.captionPanel6.Name = "captionPanel6";
			this.captionPanel6.TextHeight = 20;
			// 
			// labelAmmFamily
			// 
			resources.ApplyResources(this.labelAmmFamily, "labelAmmFamily");
			this.labelAmmFamily.Name = "labelAmmFamily";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// comboBoxUpgradeSelection
			// 
			this.comboBoxUpgradeSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxUpgradeSelection, "comboBoxUpgradeSelection");
			this.comboBoxUpgradeSelection.Name = "comboBoxUpgradeSelection";
			this.comboBoxUpgradeSelection.SelectedIndexChanged += new System.EventHandler(this.comboBoxUpgradeSelection_SelectedIndexChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// captionPanel1
			// 
			this.captionPanel1.ButtonImage = null;
			this.captionPanel1.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanel1.Controls.Add(this.labelSN);
			this.captionPanel1.Controls.Add(this.textBoxDisplaySerialNumber);
			this.captionPanel1.EnableNumbering = true;
			resources.ApplyResources(this.captionPanel1, "captionPanel1");
			this.captionPanel1.Name = "captionPanel1";
			this.captionPanel1.TextHeight = 20;
			// 
			// labelSN
			// 
			this.labelSN.BackColor = System.Drawing.Color.LightGray;
			resources.ApplyResources(this.labelSN, "labelSN");
			this.labelSN.Name = "labelSN";
			// 
			// textBoxDisplaySerialNumber
			// 
			resources.ApplyResources(this.textBoxDisplaySerialNumber, "textBoxDisplaySerialNumber");
			this.textBoxDisplaySerialNumber.Name = "textBoxDisplaySerialNumber";
			this.textBoxDisplaySerialNumber.TextChanged += new System.EventHandler(this.textBoxDisplaySerialNumber_TextChanged);
			// 
			// captionPanelSaveToHi
			// 
			this.captionPanelSaveToHi.ButtonImage = null;
			this.captionPanelSaveToHi.CaptionInflateSize = new System.Drawing.Size(2, 2);
			this.captionPanelSaveToHi.Controls.Add(this.progressBarUpgrade);
			this.captionPanelSaveToHi.Controls.Add(this.buttonSaveToHI);
			this.captionPanelSaveToHi.Controls.Add(this.pictureBoxSaveOK);
			this.captionPanelSaveToHi.EnableNumbering = true;
			resources.ApplyResources(this.captionPanelSaveToHi, "captionPanelSaveToHi");
			this.captionPanelSaveToHi.Name = "captionPanelSaveToHi";
			this.captionPanelSaveToHi.TabStop = false;
			this.captionPanelSaveToHi.TextHeight = 20;
			// 
			// progressBarUpgrade
			// 
			resources.ApplyResources(this.progressBarUpgrade, "progressBarUpgrade");
			this.progressBarUpgrade.Name = "progressBarUpgrade";
			// 
			// buttonSaveToHI
			// 
			resources.ApplyResources(this.buttonSaveToHI, "buttonSaveToHI");
			this.buttonSaveToHI.BorderSize = 3;
			this.buttonSaveToHI.Name = "buttonSaveToHI";
			this.buttonSaveToHI.Click += new System.EventHandler(this.buttonSaveToHI_Click);
			// 
			// pictureBoxSaveOK
			// 
			this.pictureBoxSaveOK.BackColor = System.Drawing.Color.Gray;
			resources.ApplyResources(this.pictureBoxSaveOK, "pictureBoxSaveOK");
			this.pictureBoxSaveOK.Name = "pictureBoxSaveOK";
			this.pictureBoxSaveOK.TabStop = false;
			// 
			// labelNoWFDSupport
			// 
			resources.ApplyResources(this.labelNoWFDSupport, "labelNoWFDSupport");
			this.labelNoWFDSupport.FontStyle = System.Drawing.FontStyle.Bold;
			this.labelNoWFDSupport.Name = "labelNoWFDSupport";
			// 
			// FormExchangeAMM
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.groupBox2);
			this.Name = "FormExchangeAMM";
			this.Controls.SetChildIndex(this.panelDialogButtons, 0);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.panelDialogButtons.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel5)).EndInit();
			this.captionPanel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureDetectDone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel7)).EndInit();
			this.captionPanel7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.captionPanel6)).EndInit();
			this.captionPanel6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxUpgradeSelection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.captionPanel1)).EndInit();
			this.captionPanel1.ResumeLayout(false);
			this.captionPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.captionPanelSaveToHi)).EndInit();
			this.captionPanelSaveToHi.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSaveOK)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel5;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel6;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel7;
		/// <summary>
		/// Bound to an ArrayList of ListEntry items, displayed by Key and read back by Value.
		/// </summary>
		private ZalleRo.AppPlatform.Gui.ComboBox comboBoxUpgradeSelection;
		private ZalleRo.AppPlatform.Gui.ProgressBar progressBarUpgrade;
		private ZalleRo.AppPlatform.Gui.PictureBox pictureDetectDone;
		private ZalleRo.AppPlatform.Gui.Button buttonSaveToHI;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanelSaveToHi;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonLeft;
		private ZalleRo.AppPlatform.Gui.Button buttonDetectHI;
		private ZalleRo.AppPlatform.Gui.RadioButton radioButtonRight;
		private ZalleRo.AppPlatform.Gui.Label label2;
		private ZalleRo.AppPlatform.Gui.Label label3;
		private ZalleRo.AppPlatform.Gui.CaptionPanel captionPanel1;
		private ZalleRo.AppPlatform.Gui.TextBox textBoxDisplaySerialNumber;
		private ZalleRo.AppPlatform.Gui.GroupBox groupBox2;
		private ZalleRo.AppPlatform.Gui.Label labelAmmFamily;
		private ZalleRo.AppPlatform.Gui.PictureBox pictureBoxSaveOK;
		private ZalleRo.AppPlatform.Gui.Label labelSN;
		private ZalleRo.AppPlatform.Gui.Button buttonClose;
		private ZalleRo.AppPlatform.Gui.Panel panel1;
		private AppPlatform.Gui.Label labelNoWFDSupport;
	}
}
