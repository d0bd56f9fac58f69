/*
 * Lists the hearing-system accessories that still need configuring and runs a background save
 * session that groups the connected ones, showing progress, results and firmware-upgrade advice.
 * StartSynchronization subscribes to a new SaveAccessoriesSessionWorker, puts the form into its
 * synchronizing state and starts the worker. Each result event shows a message for its result type
 * and adds the result to a list guarded by lock(this). The Completed, Cancelled and Failed events
 * all go through SetPostSynchronizationConditions, which summarizes that list. The upgrade button
 * runs the upgrade command, then detects accessories again and restarts grouping when a firmware
 * recommendation has changed.
 */
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.IAcP;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;

namespace ZalleRo.FittingApp.Fentanix {
  public class FormAccessorySynchronization : FormBase 
  {
    private IContainer components;
    private ZalleRo.AppPlatform.Gui.GroupBox groupBoxPicture;
    private ZalleRo.AppPlatform.Gui.Button buttonStartSynchronization;
    private ZalleRo.AppPlatform.Gui.TreeList treeListAccessory;
    private TreeListColumn treeListColumnAccessory;
    private TreeListColumn treeListColumnSerialNb;
    private TreeListColumn treeListColumnStatus;
    private ZalleRo.AppPlatform.Gui.Label labelSynchInstructionOk;
    private System.Windows.Forms.ToolTip toolTip;
    private AnimationControl animationControl;
    private ZalleRo.AppPlatform.Gui.Label labelSynchResult;
    private ZalleRo.AppPlatform.Gui.Panel panelSynchInstruction;
    private ZalleRo.AppPlatform.Gui.Label labelUpgradeRecommendation;
    private ZalleRo.AppPlatform.Gui.Button buttonAccessoryUpgrade;
    private ZalleRo.AppPlatform.Gui.GroupBox groupBoxUpdateRecommendation;
    internal const int DeviceBootWaitTime = 10000;
    /// <summary>
    /// Results received during the current session; StartSynchronization clears it through
    /// SetPreSynchronizationConditions, and every access in the display and clear paths goes
    /// through lock(this).
    /// </summary>
    private List<ISaveConnectedAccessoryResult> _cumulatedResults = new List<ISaveConnectedAccessoryResult>(4);
    /// <summary>
    /// Set when a session ends; the upgrade button measures its 16-second boot wait from this time,
    /// and it keeps its 1920 start value until a first session has ended.
    /// </summary>
    DateTime _latestSynchronizationEnd = new DateTime(1920, 1, 1);
    /// <summary>
    /// Worker of the most recent session; StartSynchronization replaces it and attaches the four
    /// handlers to each new instance.
    /// </summary>
    private SaveAccessoriesSessionWorker _saveAccessoriesSessionWorker;
    /// <summary>
    /// Limits the NewAccessory message to once per session; StartSynchronization resets it before
    /// the worker starts.
    /// </summary>
    private bool _newAccessoryNotSupportedMessageShown;
    /// <summary>
    /// While true, DisplayCumulatedResults shows the grouping-in-progress text instead of a
    /// summary, so it must be set before that call in both the pre and post steps.
    /// </summary>
    private bool _isSynchronizing;
    /// <summary>
    /// Set by a FirmwareUpdateSucceeded result and read at session end to decide whether to ask the
    /// user to upgrade.
    /// </summary>
    private bool _isUpgradeRequired;
    /// <summary>
    /// Read in OnLoad; when true, grouping starts as soon as the form has loaded.
    /// </summary>
    private bool _autostart;

    #region [ Constructor ]
    public FormAccessorySynchronization()
    {
      InitializeComponent();
      // These animation settings come after InitializeComponent, because the designer code sets
      // FileName to null and would otherwise overwrite them; the animation stays hidden until a
      // session starts.
      animationControl.Transparent = true;
      animationControl.Visible = false;
      animationControl.AVIFileType = AVIFileType.WmvFile;
      animationControl.FileName = @"IpfgAnimationResources.dll";
      animationControl.AutoPlay = true;
    }
    #endregion

    #region [ Initialization ]
    /// <summary>
    /// Fills the list and instructions, then clears the results so the result label shows the
    /// no-accessory-found text, because the list is empty and no session is running.
    /// </summary>
    internal void Initialize()
    {
      InitControls();
      treeListAccessory.MouseMove += new MouseEventHandler(treeListAccessory_MouseMove);
      // Enable button if WLAN transceiver present
      buttonStartSynchronization.Enabled = FittingTools.IsWirelessHiEnabled;
      ClearCumulatedResults();
      DisplayCumulatedResults();
    }
    //IPFGFF-FA-84395: Migrate from IPFG
    internal void InitializeFromWiz()
    {
      // Trims duplicates before the normal setup, so the list built by Initialize already holds at
      // most one MyPilot and one CommButton.
      RemoveUnusedAccessories();
      this.Initialize();
    }
    //IPFGFF-FA-96310
    //Remove all except the first MyPilot and CommButton
    private void RemoveUnusedAccessories()
    {
      RemoveUnusedAccessories("MyPilot");
      RemoveUnusedAccessories("CommButton");
    }
    //IPFGFF-FA-84395
    private void RemoveUnusedAccessories(string accType)
    {
      // The removal command is registered only for the time of the loop and removed again
      // afterwards. Indexes run from last to 1, so index 0 stays; with three accessories, index 2
      // is removed and then index 1.
      ICollection acc = CommonData.AccessoryManagerNode.GetAccessories(accType);
      if (acc.Count > 1)
      {
        CommandKey migrationOverviewActivateKey = Commands.CmdRemoveAccessory(accType);
        Commands.Manager.AddCommand(new Commands.RemoveAccessoryCommand(migrationOverviewActivateKey, accType));
        //when removing the accessory, the accessory list scrolls so that invalid accessories are at top
        //removing from bottom to top ensures the first accessories stays visible
        for (int index = (acc.Count - 1);index >= 1;index--)
        {
          Commands.Execute(Commands.CmdRemoveAccessory(accType), index);
        }
        Commands.Manager.RemoveCommand(migrationOverviewActivateKey);
      }
    }
    //IPFGFF-FA-84395: Migrate from IPFG
    [Browsable(false)]
    public bool Autostart
    {
      get
      {
        return _autostart;
      }
      set
      {
        _autostart = value;
      }
    }
    void InitControls()
    {
      UpdateAccessoryList();
      UpdateInstructions();
    }

    void UpdateAccessoryList()
    {
      // Starts false and turns true once any listed accessory no longer needs saving; this running
      // value is logged as Saved for each row.
      bool isAllAccessoriesUpToDate = false;
      // Init
      treeListAccessory.ClearNodes();
      // Fill in
      int index = 0;
      // Each row shows the localized type name, the serial number and a status image, and carries
      // the accessory node in Tag for the tooltip code.
      foreach (IAccessoryNode acc in CommonData.AccessoryManagerNode.GetAccessoriesThatNeedToBeConfigured())
      {
        TreeListNode node;
        node = treeListAccessory.AppendNode(new object[] 
          { GuiStrings.GetString("Accessories." + acc.AccessoryTypeVersion.Type),
            acc.SerialNumber,
            GetSynchronizedImage(!acc.NeedsToBeSaved()) },
            -1);
        node.Tag = acc;
        isAllAccessoriesUpToDate |= !acc.NeedsToBeSaved();
        IDictionary<string, object> logParameters = new Dictionary<string, object>();
        logParameters.Add("Index", index);
        logParameters.Add("Type", acc.AccessoryTypeVersion.Type);
        logParameters.Add("SerialNumber", acc.SerialNumber);
        logParameters.Add("Saved", isAllAccessoriesUpToDate);
        FALogHelper.TraceCommand(this, "UpdateAccessoryList", null, logParameters);
        index++;
      }
      //Setting focusedNode to null will fire beforeFocusNode which then rejects focus,
      //which unfortunately resets the scroll position to the root node.
      //We need this setting to null to paint the unselected panel without selection color.
      treeListAccessory.FocusedNode = null;

      //Detach the event first to make sure only one instance of the beforeFocusNode event handler is attached.
      treeListAccessory.BeforeFocusNode -= new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(treeListAccessory_BeforeFocusNode);
      // Removing the handler before adding it keeps a single subscription however often the list
      // is rebuilt; the handler refuses focus to every row.
      treeListAccessory.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(treeListAccessory_BeforeFocusNode);
      //IPFG-6149 auto set WirelessHiMode to On if Wizard is activated and Accessory is HiBan
      if (CommonData.IsWizard && AccessoriesHelper.IsAccessoryHibanSelected)
      {
        FittingTools.SetWirelessHiMode(true);
      }
    }

    void UpdateInstructions()
    {
      IDictionary<string, object> logParameters = new Dictionary<string, object>();
      // When wireless is enabled, the text reads up to date only if at least one accessory is
      // listed and all of them are saved. For example, two listed with one saved, or none listed,
      // gives the connect instruction with the start button's caption in quotes. When wireless is
      // off, a warning image and text are shown instead.
      if (FittingTools.IsWirelessHiEnabled)
      {
        labelSynchInstructionOk.Image = null;
        int accesoriesThatNeedToBeConfiguredCount = 0;
        int accesoriesThatNeedToBeConfiguredSuccessCount = 0;
        foreach (IAccessoryNode acc in CommonData.AccessoryManagerNode.GetAccessoriesThatNeedToBeConfigured())
        {
          accesoriesThatNeedToBeConfiguredCount++;
          if (!acc.NeedsToBeSaved())
          {
            accesoriesThatNeedToBeConfiguredSuccessCount++;
          }
        }
        if ((accesoriesThatNeedToBeConfiguredCount > 0)
          && (accesoriesThatNeedToBeConfiguredSuccessCount == accesoriesThatNeedToBeConfiguredCount))
        {
          labelSynchInstructionOk.Text = GuiStrings.GetString("Accessories.Msg.AccessoryUpToDate");
          logParameters.Add("Message", "AccessoryUpToDate");
        }
        else
        {
          labelSynchInstructionOk.Text = GuiStrings.GetString("Accessories.Msg.InformConnectAccessories") + " \"" + buttonStartSynchronization.Text + "\".";
          logParameters.Add("Message", "InformConnectAccessories");
          logParameters.Add("MessageDetail", buttonStartSynchronization.Text);
        }
      }
      else
      {
        labelSynchInstructionOk.Image = GetWarningImage();
        labelSynchInstructionOk.Text = GuiStrings.GetString("Accessories.Msg.WirelessWarningOneLine");
        logParameters.Add("Message", "WirelessWarningOneLine");
      }
      FALogHelper.TraceCommand(this, "UpdateInstructions.SynchInstruction", null, logParameters);
    }

    void CumulateResult(ISaveConnectedAccessoryResult saveResult)
    {
      lock (this)
      {
        _cumulatedResults.Add(saveResult);
      }
    }

    void ClearCumulatedResults()
    {
      lock (this)
      {
        _cumulatedResults.Clear();
      }
    }

    /// <summary>
    /// A running session shows the grouping text, and an empty result list shows the no-accessory
    /// text. Otherwise Success results are counted, and Success or FirmwareUpdateRequired results
    /// with a recommend or request flag mark MyPilot or CommButton for upgrade. Example: a
    /// successful MyPilot with RecommendUpdate plus a CommButton FirmwareUpdateRequired with
    /// RequestUpdate gives the one-accessory text, both reasons joined by a line break, a visible
    /// warning box and an enabled upgrade button. Results that hold no Success leave the result
    /// label empty.
    /// </summary>
    private void DisplayCumulatedResults()
    {
      lock (this)
      {
        IDictionary<string, object> logParameters = new Dictionary<string, object>();

        string resultText = string.Empty;
        bool isMyPilotUpgradeRequired = false;
        bool isCommButtonUpgradeRequired = false;

        if (_isSynchronizing)
        {
          resultText = GuiStrings.GetString("Accessories.Msg.Grouping");
          logParameters.Add("Message", "Grouping");
        }
        else if (_cumulatedResults.Count == 0)
        {
          resultText = GuiStrings.GetString("Accessories.Msg.NoAccessoryFound");
          logParameters.Add("Message", "NoAccessoryFound");
        }
        else
        {
          // Count and detect the successful results

          // One separated for just that we need the reference of successful result later
          ISaveConnectedAccessoryResult successResult = null;

          int successCount = 0;
          foreach (ISaveConnectedAccessoryResult result in _cumulatedResults)
          {
            switch (result.ResultType)
            {
              case SaveConnectedAccessoryResultType.Success:
                successCount++;
                // With exactly one success this is that result; with more than one, only the count
                // is displayed, so which one is kept does not matter.
                successResult = result; // don't care which one

                if ((result.FirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.RecommendUpdate)
                  || (result.FirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.RequestUpdate))
                {
                  if (result.AccTypeVersion.Type == AccessoryManager.HiBanAccessoryType.MyPilot.ToString())
                  {
                    isMyPilotUpgradeRequired = true;
                  }
                  else if (result.AccTypeVersion.Type == AccessoryManager.HiBanAccessoryType.CommButton.ToString())
                  {
                    isCommButtonUpgradeRequired = true;
                  }
                } // isUpgradeRequired
                break;
              // A FirmwareUpdateRequired result can flag MyPilot or CommButton.
              case SaveConnectedAccessoryResultType.FirmwareUpdateRequired:
                if ((result.FirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.RecommendUpdate)
                  || (result.FirmwareUpdateRecommendation == AcPFirmwareUpdateRecommendation.RequestUpdate))
                {
                  if (result.AccTypeVersion.Type == AccessoryManager.HiBanAccessoryType.MyPilot.ToString())
                  {
                    isMyPilotUpgradeRequired = true;
                  }
                  else if (result.AccTypeVersion.Type == AccessoryManager.HiBanAccessoryType.CommButton.ToString())
                  {
                    isCommButtonUpgradeRequired = true;
                  }
                }
                break;
            }
          }

          if (successCount == 1)
          {
            // Plural not relevant
            string friendlyTypeName = GuiStrings.GetString("Accessories." + successResult.AccTypeVersion.Type);

            resultText = GuiStrings.GetString("Accessories.Msg.OneAccessoryGrouped", friendlyTypeName, successResult.SerialNumber);
            logParameters.Add("Message", "OneAccessoryGrouped");
            logParameters.Add("Type", successResult.AccTypeVersion.Type);
            logParameters.Add("SerialNumber", successResult.SerialNumber);
          }
          else if (successCount > 1)
          {
            resultText = GuiStrings.GetString("Accessories.Msg.ManyAccessoriesGrouped", successCount);
            logParameters.Add("Message", "ManyAccessoriesGrouped");
            logParameters.Add("SuccessCount", successCount.ToString());
          }
        }

        labelSynchResult.Text = resultText;
        FALogHelper.TraceCommand(this, "CumulatedResults.SynchResult", null, logParameters);

        // The reason keys are added to the same dictionary that was traced above, so the second
        // trace repeats the message keys as well.
        string recommendation = string.Empty;
        if (isMyPilotUpgradeRequired)
        {
          string resourceIdMyPilot = "Accessories.UpgradeReason.MyPilot";
          recommendation += GuiStrings.GetString(resourceIdMyPilot);
          logParameters.Add("MyPilotUpgradeReason", resourceIdMyPilot);
        }
        if (isCommButtonUpgradeRequired)
        {
          string resourceIdCommButton = "Accessories.UpgradeReason.CommButton";
          recommendation += (recommendation == string.Empty) ? string.Empty : "\n\r";
          recommendation += GuiStrings.GetString(resourceIdCommButton);
          logParameters.Add("CommButtonUpgradeReason", resourceIdCommButton);
        }
        labelUpgradeRecommendation.Text = recommendation;
        if (recommendation == string.Empty)
        {
          labelUpgradeRecommendation.Image = null;
          groupBoxUpdateRecommendation.Visible = false;
        }
        else
        {
          labelUpgradeRecommendation.Image = ZalleRo.AppPlatform.Gui.Images.GetImage(16, ZalleRo.AppPlatform.Gui.Images.Names.WarningInline);
          groupBoxUpdateRecommendation.Visible = true;
        }

        buttonAccessoryUpgrade.Enabled = (isMyPilotUpgradeRequired ? true : isCommButtonUpgradeRequired);     // Enable upgrade button based on CommButton as well
        FALogHelper.TraceCommand(this, "CumulatedResults.UpgradeRecommendation", null, logParameters);
      }
    }

    Image GetSynchronizedImage(bool synchronized)
    {
      // True selects the synchronized image, false the unsynchronized one.
      return GuiTools.GetImage("ImagesMisc." + (synchronized ? "synchronized.png" : "unsynchronized.png"));
    }

    Image GetWarningImage()
    {
      return ZalleRo.AppPlatform.Gui.Images.GetImage(24, ZalleRo.AppPlatform.Gui.Images.Names.WarningGiga);
    }
    #endregion

    #region [ Synchronization events processing]
    /// <summary>
    /// The handlers are attached and the UI is switched to its synchronizing state before Start, so
    /// no worker event can arrive before the form is prepared for it.
    /// </summary>
    void StartSynchronization()
    {
      _newAccessoryNotSupportedMessageShown = false;
      ISaveAccessoriesSession saveAccessoriesSession = CommonData.AccessoryManagerNode.GetNewSaveAccessoriesSession();
      _saveAccessoriesSessionWorker = new SaveAccessoriesSessionWorker(this, saveAccessoriesSession);
      _saveAccessoriesSessionWorker.Cancelled += new EventHandler(_saveAccessoriesSessionWorker_Cancelled);
      _saveAccessoriesSessionWorker.Completed += new EventHandler(_saveAccessoriesSessionWorker_Completed);
      _saveAccessoriesSessionWorker.SynchronizationResultChanged += new SaveAccessoriesSessionWorker.SynchronizationHandler(_saveAccessoriesSessionWorker_SynchronizationResultChanged);
      _saveAccessoriesSessionWorker.Failed += new ThreadExceptionEventHandler(_saveAccessoriesSessionWorker_Failed);

      SetPreSynchronizationConditions();

      _saveAccessoriesSessionWorker.Start();
    }

    #region [ Delegate for Synchonization started/completed events]
    /// <summary>
    /// Indicates that a synchronization has been started.
    /// </summary>
    /// <remarks>
    /// Only for internal notifications.
    /// </remarks>
    internal event EventHandler SynchronizationStart;
    /// <summary>
    /// Indicates that a synchronization has been completed.
    /// </summary>
    /// <remarks>
    /// Only for internal notifications.
    /// </remarks>
    internal event EventHandler SynchronizationEnd;
    #endregion
    #region [ Synchoronization start/completed processing ]
    /// <summary>
    /// Clearing the results before DisplayCumulatedResults, with _isSynchronizing already true,
    /// shows the grouping text; idle command processing stays off until the post step turns it back
    /// on.
    /// </summary>
    void SetPreSynchronizationConditions()
    {
      _isSynchronizing = true;
      _isUpgradeRequired = false;
      animationControl.ResourceId = 117;
      animationControl.Visible = true;
      buttonStartSynchronization.Enabled = false;
      ClearCumulatedResults();
      DisplayCumulatedResults();
      UpdateInstructions();
      Commands.Manager.IdleProcessingEnabled = false;

      if (SynchronizationStart != null)
        SynchronizationStart(this, new EventArgs());
    }
    /// <summary>
    /// _isSynchronizing is reset before the results are displayed so that the summary replaces the
    /// grouping text. Idle processing is re-enabled and kicked, an upgrade prompt follows if a
    /// firmware update succeeded, and then listeners are notified.
    /// </summary>
    void SetPostSynchronizationConditions()
    {
      buttonStartSynchronization.Enabled = true;
      _isSynchronizing = false;
      _latestSynchronizationEnd = System.DateTime.Now;
      animationControl.Visible = false;
      animationControl.ResourceId = -1;
      DisplayCumulatedResults();
      UpdateInstructions();
      Commands.Manager.IdleProcessingEnabled = true;
      Commands.Manager.KickIdle();

      if (_isUpgradeRequired)
      {
        DisplayUpgradeMsg();
      }

      if (SynchronizationEnd != null)
      {
        SynchronizationEnd(this, new EventArgs());
      }

      AccessoriesHelper.NotifyAccessoryChanged(null, null);
    }
    #endregion

    private void DisplayUpgradeMsg()
    {
      string msgTxt = GuiStrings.GetString("Accessories.Msg.AskForUpgrade");
      string title = GuiStrings.GetString("Accessories.Caption.AccessoryGrouping");
      DialogResult result = MsgBox.Show(
        msgTxt,
        title,
        MessageBoxButtons.YesNo,
        MessageBoxIcon.Hand);

      if (result == DialogResult.Yes)
      {
        // Runs the upgrade command only when the user answers Yes.
        Commands.Execute(Commands.CmdAccessoriesUpgrade);
      }
    }

    /// <summary>
    /// Shows a message that depends on the result type. Unknown accessories may be added after a
    /// Yes answer, which also refreshes the list; NewAccessory is announced once per session;
    /// FirmwareUpdateSucceeded only sets the flag for the end-of-session prompt; Success and any
    /// unlisted type rebuild the list. Every result is then added to the list used for the summary.
    /// </summary>
    void _saveAccessoriesSessionWorker_SynchronizationResultChanged(object sender, SynchronizationResultEventArgs e)
    {
      // Do not update account in session worker, since it is a separate thread
      switch (e.SaveResult.ResultType)
      {
        case SaveConnectedAccessoryResultType.Unknown:
          if (e.SaveResult.MayAddThisAccessoryType())
          {
            DialogResult answer = MsgBox.Show(
              GuiStrings.GetString(e.SaveResult),
              GuiStrings.GetCaptionString(e.SaveResult),
              MessageBoxButtons.YesNo,
              MessageBoxIcon.Question);

            if (answer == DialogResult.Yes)
            {
              e.SaveResult.AddAndSynchonizeAccessory();
              AccessoriesHelper.NotifyAccessoryChanged(null, null);
              UpdateAccessoryList();
            }
          }
          else
          {
            MsgBox.Show(
              GuiStrings.GetString(e.SaveResult),
              GuiStrings.GetCaptionString(e.SaveResult),
              MessageBoxButtons.OK,
              MessageBoxIcon.Information);
          }
          break;
        case SaveConnectedAccessoryResultType.FirmwareUpdateRequired:
          MsgBox.Show(
            GuiStrings.GetString(e.SaveResult),
            GuiStrings.GetCaptionString(e.SaveResult),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand);
          break;
        case SaveConnectedAccessoryResultType.IllegalLicense:
          MsgBox.Show(
            GuiStrings.GetString(e.SaveResult),
            GuiStrings.GetCaptionString(e.SaveResult),
            MessageBoxButtons.OK,
            MessageBoxIcon.Hand);
          break;
        case SaveConnectedAccessoryResultType.NewAccessory:
          if (!_newAccessoryNotSupportedMessageShown)
          {
            _newAccessoryNotSupportedMessageShown = true;
            // we're ignoring the return code here on purpose
            MsgBox.Show(
              GuiStrings.GetString(e.SaveResult),
              GuiStrings.GetCaptionString(e.SaveResult),
              MessageBoxButtons.OK,
              MessageBoxIcon.Information);
          }
          break;
        case SaveConnectedAccessoryResultType.WrongState:
        case SaveConnectedAccessoryResultType.DatabaseError:
          MsgBox.Show(
            GuiStrings.GetString(e.SaveResult),
            GuiStrings.GetCaptionString(e.SaveResult),
            MessageBoxButtons.OK,
            MessageBoxIcon.Information);
          break;
        case SaveConnectedAccessoryResultType.FirmwareUpdateSucceeded:
          _isUpgradeRequired = true;
          break;
        case SaveConnectedAccessoryResultType.Success:
        default:
          UpdateAccessoryList();
          break;
      }

      // Only the first program-name-truncated warning is shown; the loop stops after it, and other
      // warning IDs are ignored.
      if (e.SaveResult.Warnings.Count > 0)
      {
        bool programNameTruncated = false;
        foreach (Warning warning in e.SaveResult.Warnings)
        {
          switch (warning.ID)
          {
            case "Accessories.Msg.ProgramNameTruncated":
              programNameTruncated = true;
              MsgBox.Show(
                ExpandMnemonics(GuiStrings.GetString(warning.ID, warning.Arguments)),
                GuiStrings.GetString("Accessories.Caption.AccessoryGrouping"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
              break;
            default:
              break;
          }
          if (programNameTruncated)
            break;
        }
      }
      CumulateResult(e.SaveResult);
    }
    /// <summary>
    /// This will duplicate ampersand mnemonics so the GDI displays them and does not remove them.
    /// </summary>
    /// <param name="candString"></param>
    /// <returns>Expanded mnemonics</returns>
    static string ExpandMnemonics(string candString)
    {
      // Example: "A&B" becomes "A&&B", which a label draws as "A&B" instead of underlining B.
      return candString.Replace("&", "&&");
    }

    void _saveAccessoriesSessionWorker_SynchronizationChanged(object sender, SynchronizationResultEventArgs e)
    {
      UpdateAccessoryList();
    }
    void _saveAccessoriesSessionWorker_Failed(object sender, ThreadExceptionEventArgs e)
    {
      // Post conditions come first so the form leaves its synchronizing state before the exception
      // dialog appears.
      SetPostSynchronizationConditions();

      AccessoriesHelper.ShowAccessoryExceptionInfo(e.Exception, "Accessories.Caption.AccessoryGrouping");
    }

    void _saveAccessoriesSessionWorker_Completed(object sender, EventArgs e)
    {
      SetPostSynchronizationConditions();
    }

    void _saveAccessoriesSessionWorker_Cancelled(object sender, EventArgs e)
    {
      SetPostSynchronizationConditions();
    }
    #endregion

    #region [ Event handlers ]
    private void treeListAccessory_BeforeFocusNode(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
    {
      // Refusing focus keeps rows from ever being drawn as selected.
      e.CanFocus = false;
    }

    private void buttonStartSynchronization_Click(object sender, EventArgs e)
    {
      StartSynchronization();
    }

    private void buttonAccessoryUpgrade_Click(object sender, EventArgs e)
    {
      System.TimeSpan timeSinceLastSynchronizationEnded = System.DateTime.Now.Subtract(this._latestSynchronizationEnd);
      // The wait is 16000 ms minus the time since the last session ended; ending 4000 ms ago gives
      // 12000 ms passed to the upgrade command, and 16000 ms or more gives a call without a wait.
      int waitMillisecondsThisWay = 16000 - (int)(timeSinceLastSynchronizationEnded.TotalMilliseconds);
      if (waitMillisecondsThisWay > 0)
      {
        // Give accessory some time to boot HiBan
        Commands.Execute(Commands.CmdAccessoriesUpgrade, waitMillisecondsThisWay);
      }
      else
      {
        Commands.Execute(Commands.CmdAccessoriesUpgrade);
      }
      // After the upgrade command, the controls are refreshed and the accessories are detected
      // again to see whether grouping must run once more.
      InitControls();
      CheckForNewSynchronization();
    }

    /// <summary>
    /// Detects the connected accessories and compares each Success result's serial number and
    /// firmware recommendation against them. The first mismatch clicks the start button, which
    /// starts a new session, and the method returns, so at most one session is started. A failure
    /// is shown with the detect-failed message.
    /// </summary>
    void CheckForNewSynchronization()
    {
      try
      {
        //To see if the there is a accessory upgrade, we has to connect to the accessory firstly
        IAccessoryLinkIdCollection<AcPAccessoryLinkId> accessoryIds = CommonData.AccessoryManagerNode.DetectAccessories();

        //Semantics of _cumulatedResults: For "Success result" all accessories with firmware which require upgrade before Upgrade operation.
        foreach (ISaveConnectedAccessoryResult successResult in _cumulatedResults)
        {
          if (successResult.ResultType == SaveConnectedAccessoryResultType.Success)
          {
            foreach (AcPAccessoryLinkId accessoryId in accessoryIds)
            {
              if (string.Equals(successResult.SerialNumber, accessoryId.SerialNumber) &&
                (successResult.UpdateRecommendation != accessoryId.AcPFirmwareUpdateRecommendation))
              {
                // check for correct firmware version
                buttonStartSynchronization.PerformClick();  // Fake click to finalize previous synchronization:
                // basically does the same as SetPostSynchronizationConditions();
                return;
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        AccessoriesHelper.ShowAccessoryExceptionInfo(e, "Accessories.Caption.AccessoryUpgrade", "Accessories.Msg.DetectFailed");
      }
    }

    private void treeListAccessory_MouseMove(object sender, MouseEventArgs e)
    {
      string toolTipString = "";   // <- if string is empty, then no tooltip will be shown (doesn't seem to work for this type (?)
      // A tooltip text is set only over the status cell of a row that carries an accessory;
      // everywhere else the text is empty. The text is assigned only when it changes, so the
      // tooltip is not reset on every mouse move.
      DevExpress.XtraTreeList.TreeListHitInfo hitInfo = treeListAccessory.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
      if ((hitInfo.Node != null)
        && (hitInfo.Column == treeListColumnStatus)
        && (hitInfo.Node.GetValue(treeListColumnStatus) != null)
        && (hitInfo.Node.Tag != null))
      {
        IAccessoryNode tag = (IAccessoryNode)hitInfo.Node.Tag;
        toolTipString = tag.NeedsToBeSaved() ? GuiStrings.GetString("Accessories.Msg.NotGrouped") : GuiStrings.GetString("Accessories.Msg.Grouped");
      }
      if (toolTip.GetToolTip(treeListAccessory) != toolTipString)
      {
        toolTip.SetToolTip(treeListAccessory, toolTipString);
      }
    }
    #endregion   

    #region Overrides
    protected override void OnLoad(System.EventArgs e)
    {
      base.OnLoad(e);
      // Runs after the base load so the form is set up before the session begins.
      if (this.Autostart)
      {
        this.StartSynchronization();
      }
    }
    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);
    }
    protected override void OnReloading(EventArgs e)
    {
      base.OnReloading(e);
      // Rebuilds the list and the instructions whenever the form is reloaded.
      InitControls();
    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    /// <summary>
    /// Designer-generated layout; the constructor changes the animation settings after this runs,
    /// and the list handlers for focus and mouse moves are attached at runtime rather than here.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAccessorySynchronization));
      this.groupBoxPicture = new ZalleRo.AppPlatform.Gui.GroupBox();
      this.buttonStartSynchronization = new ZalleRo.AppPlatform.Gui.Button();
      this.treeListAccessory = new ZalleRo.AppPlatform.Gui.TreeList();
      this.treeListColumnAccessory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumnSerialNb = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.treeListColumnStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
      this.labelSynchInstructionOk = new ZalleRo.AppPlatform.Gui.Label();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.animationControl = new ZalleRo.AppPlatform.Gui.AnimationControl();
      this.labelSynchResult = new ZalleRo.AppPlatform.Gui.Label();
      this.panelSynchInstruction = new ZalleRo.AppPlatform.Gui.Panel();
      this.groupBoxUpdateRecommendation = new ZalleRo.AppPlatform.Gui.GroupBox();
      this.labelUpgradeRecommendation = new ZalleRo.AppPlatform.Gui.Label();
      this.buttonAccessoryUpgrade = new ZalleRo.AppPlatform.Gui.Button();
      ((System.ComponentModel.ISupportInitialize)(this.treeListAccessory)).BeginInit();
      this.panelSynchInstruction.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxPicture
      // 
      resources.ApplyResources(this.groupBoxPicture, "groupBoxPicture");
      this.groupBoxPicture.BorderColor = System.Drawing.Color.Transparent;
      this.groupBoxPicture.BorderSize = 1;
      this.groupBoxPicture.Name = "groupBoxPicture";
      this.groupBoxPicture.TabStop = false;
      // 
      // buttonStartSynchronization
      // 
      resources.ApplyResources(this.buttonStartSynchronization, "buttonStartSynchronization");
      this.buttonStartSynchronization.BorderSize = 3;
      this.buttonStartSynchronization.Name = "buttonStartSynchronization";
      this.buttonStartSynchronization.Click += new System.EventHandler(this.buttonStartSynchronization_Click);
      // 
      // treeListAccessory
      // 
      resources.ApplyResources(this.treeListAccessory, "treeListAccessory");
      this.treeListAccessory.Appearance.Empty.Options.UseBackColor = true;
      this.treeListAccessory.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(24)))), ((int)(((byte)(60)))), ((int)(((byte)(220)))));
      this.treeListAccessory.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
      this.treeListAccessory.Appearance.FocusedRow.Options.UseBackColor = true;
      this.treeListAccessory.Appearance.FocusedRow.Options.UseForeColor = true;
      this.treeListAccessory.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.treeListAccessory.Appearance.HeaderPanel.Options.UseFont = true;
      this.treeListAccessory.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnAccessory,
            this.treeListColumnSerialNb,
            this.treeListColumnStatus});
      this.treeListAccessory.HeaderFontStyle = System.Drawing.FontStyle.Bold;
      this.treeListAccessory.HoverNode = null;
      this.treeListAccessory.IndicatorWidth = 4;
      this.treeListAccessory.Name = "treeListAccessory";
      this.treeListAccessory.OptionsBehavior.Editable = false;
      this.treeListAccessory.OptionsBehavior.ShowToolTips = false;
      this.treeListAccessory.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.treeListAccessory.OptionsView.ShowFocusedFrame = false;
      this.treeListAccessory.OptionsView.ShowHorzLines = false;
      this.treeListAccessory.OptionsView.ShowIndicator = false;
      this.treeListAccessory.OptionsView.ShowRoot = false;
      this.treeListAccessory.OptionsView.ShowVertLines = false;
      // 
      // treeListColumnAccessory
      // 
      resources.ApplyResources(this.treeListColumnAccessory, "treeListColumnAccessory");
      this.treeListColumnAccessory.FieldName = "treeListColumn1";
      this.treeListColumnAccessory.Name = "treeListColumnAccessory";
      this.treeListColumnAccessory.OptionsColumn.AllowEdit = false;
      this.treeListColumnAccessory.OptionsColumn.AllowFocus = false;
      this.treeListColumnAccessory.OptionsColumn.AllowMove = false;
      this.treeListColumnAccessory.OptionsColumn.AllowMoveToCustomizationForm = false;
      // 
      // treeListColumnSerialNb
      // 
      resources.ApplyResources(this.treeListColumnSerialNb, "treeListColumnSerialNb");
      this.treeListColumnSerialNb.FieldName = "treeListColumn2";
      this.treeListColumnSerialNb.Name = "treeListColumnSerialNb";
      this.treeListColumnSerialNb.OptionsColumn.AllowEdit = false;
      this.treeListColumnSerialNb.OptionsColumn.AllowFocus = false;
      this.treeListColumnSerialNb.OptionsColumn.AllowMove = false;
      this.treeListColumnSerialNb.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.treeListColumnSerialNb.OptionsColumn.FixedWidth = true;
      // 
      // treeListColumnStatus
      // 
      this.treeListColumnStatus.AppearanceHeader.Options.UseTextOptions = true;
      this.treeListColumnStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      resources.ApplyResources(this.treeListColumnStatus, "treeListColumnStatus");
      this.treeListColumnStatus.FieldName = "treeListColumn3";
      this.treeListColumnStatus.Name = "treeListColumnStatus";
      this.treeListColumnStatus.OptionsColumn.AllowEdit = false;
      this.treeListColumnStatus.OptionsColumn.AllowFocus = false;
      this.treeListColumnStatus.OptionsColumn.AllowMove = false;
      this.treeListColumnStatus.OptionsColumn.AllowMoveToCustomizationForm = false;
      this.treeListColumnStatus.OptionsColumn.FixedWidth = true;
      // 
      // labelSynchInstructionOk
      // 
      resources.ApplyResources(this.labelSynchInstructionOk, "labelSynchInstructionOk");
      this.labelSynchInstructionOk.BackColor = System.Drawing.Color.Transparent;
      this.labelSynchInstructionOk.BorderSize = 1;
      this.labelSynchInstructionOk.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
      this.labelSynchInstructionOk.Image = null;
      this.labelSynchInstructionOk.Name = "labelSynchInstructionOk";
      // 
      // animationControl
      // 
      resources.ApplyResources(this.animationControl, "animationControl");
      this.animationControl.FileName = null;
      this.animationControl.Name = "animationControl";
      this.animationControl.TabStop = false;
      // 
      // labelSynchResult
      // 
      resources.ApplyResources(this.labelSynchResult, "labelSynchResult");
      this.labelSynchResult.BackColor = System.Drawing.Color.Transparent;
      this.labelSynchResult.BorderSize = 1;
      this.labelSynchResult.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
      this.labelSynchResult.Image = null;
      this.labelSynchResult.Name = "labelSynchResult";
      // 
      // panelSynchInstruction
      // 
      resources.ApplyResources(this.panelSynchInstruction, "panelSynchInstruction");
      this.panelSynchInstruction.BackColor = System.Drawing.SystemColors.ActiveBorder;
      this.panelSynchInstruction.BorderColor = System.Drawing.Color.Black;
      this.panelSynchInstruction.Controls.Add(this.groupBoxUpdateRecommendation);
      this.panelSynchInstruction.Controls.Add(this.labelUpgradeRecommendation);
      this.panelSynchInstruction.Controls.Add(this.labelSynchResult);
      this.panelSynchInstruction.Controls.Add(this.labelSynchInstructionOk);
      this.panelSynchInstruction.Name = "panelSynchInstruction";
      // 
      // groupBoxUpdateRecommendation
      // 
      resources.ApplyResources(this.groupBoxUpdateRecommendation, "groupBoxUpdateRecommendation");
      this.groupBoxUpdateRecommendation.BorderSize = 1;
      this.groupBoxUpdateRecommendation.Name = "groupBoxUpdateRecommendation";
      this.groupBoxUpdateRecommendation.TabStop = false;
      // 
      // labelUpgradeRecommendation
      // 
      resources.ApplyResources(this.labelUpgradeRecommendation, "labelUpgradeRecommendation");
      this.labelUpgradeRecommendation.BackColor = System.Drawing.Color.Transparent;
      this.labelUpgradeRecommendation.BorderSize = 1;
      this.labelUpgradeRecommendation.FontSize = ZalleRo.AppPlatform.Gui.FontSize.Small;
      this.labelUpgradeRecommendation.Image = null;
      this.labelUpgradeRecommendation.Name = "labelUpgradeRecommendation";
      // 
      // buttonAccessoryUpgrade
      // 
      resources.ApplyResources(this.buttonAccessoryUpgrade, "buttonAccessoryUpgrade");
      this.buttonAccessoryUpgrade.BorderSize = 3;
      this.buttonAccessoryUpgrade.Name = "buttonAccessoryUpgrade";
      this.buttonAccessoryUpgrade.Click += new System.EventHandler(this.buttonAccessoryUpgrade_Click);
      // 
      // FormAccessorySynchronization
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.buttonAccessoryUpgrade);
      this.Controls.Add(this.panelSynchInstruction);
      this.Controls.Add(this.animationControl);
      this.Controls.Add(this.groupBoxPicture);
      this.Controls.Add(this.buttonStartSynchronization);
      this.Controls.Add(this.treeListAccessory);
      this.Name = "FormAccessorySynchronization";
      resources.ApplyResources(this, "$this");
      ((System.ComponentModel.ISupportInitialize)(this.treeListAccessory)).EndInit();
      this.panelSynchInstruction.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
