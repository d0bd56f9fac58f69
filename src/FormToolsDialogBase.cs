using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
  /// <summary>
  /// Base class for non fitting tool dialogs, based on the FormDialogBase
  /// </summary>
  public class FormToolsDialogBase : FormDialogBase
  {
    // Online Activation of a window is only meant for firmware upgrade to make sure that
    // no online activation blocks a firmware upgrade.
    bool m_OnlineActivation = false;

    bool m_DetectOnClose = false;

    INonFittingToolsNode m_NonFittingToolsNode = null;
    bool m_RestoreSnapshotOnClose = true;
    System.Guid m_SnapshotGuid = Guid.Empty;
    private DetectionResult m_prevDetectionResult;
    private string[] m_hiProductIDs;   // product ID of the HIs we expect to be connected
    private string[] m_serialNumbers;  // serial number of the HIs we expect to be connected

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Timer timerFirstActivate;

    /// <summary>
    /// Constructor.
    /// </summary>
    public FormToolsDialogBase()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Constructor, possibility for initializing m_prevDetectionResult.
    /// </summary>
    public FormToolsDialogBase(DetectionResult result, string[] hiProductIDs, string[] serialNumbers)
    {
      // The expected product IDs and serial numbers are indexed by (int)side. Null disables the
      // matching check in IsConnectedHICorrect.
      m_hiProductIDs = hiProductIDs;
      m_serialNumbers = serialNumbers;
      // The detection result is saved to CommonData when the tool opens.
      m_prevDetectionResult = result;
      InitializeComponent();
    }

    /// <summary>
    /// Check if the connected hear instrument (HI) is the expected one.
    /// </summary>
    protected DetectionResult IsHiConnected(Side side, bool displayMsg)
    {
      DetectionResult detectionResult;

      detectionResult = DoDetect(side);
      if (detectionResult != null) {
        // A result from the Gui device, or one without an HIID for this side, counts as no hearing
        // aid connected.
        if (detectionResult.Device == FittingDevice.Gui || detectionResult.HIID[(int)side] == null) {
          detectionResult = null;
        }
      }
      // Only a null result shows a message here, so a present but unexpected HI passes silently.
      DoDisplayMsg(detectionResult, displayMsg, side);
      return detectionResult;
    }

    /// <summary>
    /// Check if the connected hear instrument (HI) is allowed for the tool.
    /// </summary>
    protected bool IsHiDetectionAllowed(Side side, DetectionResult detectionResult, bool displayMsg)
    {
      bool isDetectionAllowed = false;

      // only HIs supporting the tool should be detected
      if (detectionResult.HIID[(int)side] != null)
      {
        IHiSelectionInfo hiSelectionInfo = FittingUtils.HiSelectionNode.QueryHISelectionInfoByHIID(detectionResult.HIID[(int)side]);
        // An HI with no selection info is accepted. It is rejected only when its info is known and
        // the HI node disallows it.
        if ((hiSelectionInfo != null) && !FittingUtils.FacadeRoot.GetHiNode().IsHiDetectionAllowed(hiSelectionInfo))
        {
          if (displayMsg)
          {
            string resStr = side == Side.Left ? GuiStrings.GetString("Msg.Side.Left") : GuiStrings.GetString("Msg.Side.Right");
            MsgBox.Show(GuiStrings.GetString("Text.HINotSupported"), GuiStrings.GetString(resStr), MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
        else
        {
          isDetectionAllowed = true;
        }
      }
      return isDetectionAllowed;
    }

    /// <summary>
    /// Check if the connected hear instrument (HI) is the expected one.
    /// </summary>
    protected bool IsConnectedHICorrect(Side side, DetectionResult detectionResult, bool displayMsg)
    {
      // first: check if product ID is correct
      // only check the product ID if HIID is different from NULL, if called by the ConnectionHandler,
      // we don't detect the serial number. As a result, also the HIID is NULL
      
      if (detectionResult.HIID[(int)side] != null && m_hiProductIDs != null && m_hiProductIDs[(int)side] != null && m_hiProductIDs[(int)side] != "" &&
        detectionResult.HiProductID[(int)side] != m_hiProductIDs[(int)side])
      {
        if (displayMsg)
        {
          string resStr = side == Side.Left ? GuiStrings.GetString("Msg.Side.Left") : GuiStrings.GetString("Msg.Side.Right");
          MsgBox.Show(GuiStrings.GetString("Msg.ConnectedHidoesntMatchSelectedHi"), GuiStrings.GetString(resStr), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        return false;
      }

      // second: check if serial number is correct
      if (detectionResult.HIID[(int)side] != null && m_serialNumbers != null && m_serialNumbers[(int)side] != null && m_serialNumbers[(int)side] != "" &&
        detectionResult.SerialNumber[(int)side] != m_serialNumbers[(int)side])
      {
        if (displayMsg)
        {
          string resStr = side == Side.Left ? GuiStrings.GetString("Msg.Side.Left") : GuiStrings.GetString("Msg.Side.Right");
          // The arguments are the expected serial number, the detected one, and a line break for
          // the message text.
          object[] args = {m_serialNumbers[(int)side], detectionResult.SerialNumber[(int)side], "\n"};
          MsgBox.Show(GuiStrings.GetString("Msg.WrongSerialNumber", args), resStr, MessageBoxButtons.OK, MessageBoxIcon.Error);                          
        }
        return false;
      }

      // all checks successfully performed, if allowed HIs are specified: is the connected HI among the allowed ones?
      return (m_hiProductIDs == null || m_hiProductIDs[(int)side] == null || (m_hiProductIDs != null && m_hiProductIDs[(int)side] != ""));
    }

    /// <summary>
    /// OnLoad
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      // The designer has no facade, so the non-fitting node and tool setup are skipped in design
      // mode.
      if (!DesignMode)
      {
        this.NonFittingTools = CommonData.FacadeRoot.GetNonFittingNode();

        ToolOpen();
      }

      base.OnLoad(e);
    }

    protected override void OnActivated(System.EventArgs e)
    {
      base.OnActivated(e);
    }

    private void timerFirstActivate_Tick(object sender, System.EventArgs e)
    {
      // delay detaching until the tool form is really active (tool form load and activate, main form load and activate)
      timerFirstActivate.Stop ();

      using (AppCursor.Wait ()) {
        NonFittingTools.ConnectHI();

        // register hi coordinator events (like fitting device battery low events)
        // can be done only after tool is successfully opened (and therefore the HI coordinator has been created)
        HipCoordinatorRegisterEvents();
      }
    }

    #region Hi Coordinator Handling

    private void HipCoordinatorRegisterEvents()
    {
      // The null guard skips a second subscription when RegisterToolsForEvents has already set the
      // coordinator.
      if (m_hipCoordinator == null)
      {
        m_hipCoordinator = HipCoordinatorAccess.HipCoordinatorIf;

        m_hipCoordinator.FittingDeviceBatteryLow += new EventHandler(FittingDeviceBatteryLowCallback);
      }
    }

    private void FittingDeviceBatteryLowCallback (object sender, System.EventArgs e)
    {
      if (e is ZalleRo.AppFramework.FittingDeviceEventArgs)
      {
        ZalleRo.AppFramework.FittingDeviceEventArgs args = (ZalleRo.AppFramework.FittingDeviceEventArgs)e;
        // Only NoahLink battery-low events produce a message. Other fitting devices are ignored.
        if (args.FittingDevice == FittingDevice.NoahLink)
        {
          GuiTools.ShowModalMsg("Msg.NoahLink.LowBattery", "Msg.CommError");
        }
      }
    }
    #endregion

    // core measuring algorithm events coming in here
    // (all tool operations with HI side access, e.g. Detect(), HiRead() & HiWrite())
    protected override void FacadeRoot_OnWorkflowEvent(object sender, WorkflowEventArgs e)
    {
      switch (e.Action)
      {
        case WorkflowEventArgs.EAction.SnapshotRestored:
        case WorkflowEventArgs.EAction.VolumeChanged:
        case WorkflowEventArgs.EAction.ExecutionResumed:
          // These actions change HI or fitting state, so the tool reloads its view.
          Reload();
          break;

        case WorkflowEventArgs.EAction.ModelessMsg:
          GuiTools.OpenModelessMsg(e);
          break;

        case WorkflowEventArgs.EAction.SuppressMsg:
          GuiTools.CloseModelessMsg(e);
          break;

        case WorkflowEventArgs.EAction.ModalMsg:
          // Subclasses can set _suppressMsgBox to suppress modal workflow messages. Modeless
          // messages and exceptions are still shown.
          if (!_suppressMsgBox)
            GuiTools.ShowModalMsg(e);
          break;

        case WorkflowEventArgs.EAction.Exception:
          GuiTools.ShowException(e);
          break;

        case WorkflowEventArgs.EAction.HiSelectedBeginRead:
          FittingTools.HiSelected(e);
          break;

        case WorkflowEventArgs.EAction.HiSelectedEndRead:
          FittingTools.HiRead(e);
          break;

        default:
          break;
      }
    }

    void OnClosed(object sender, EventArgs e)
    {
      ToolClose();
    }

    private void ToolOpen()
    {
      using (AppCursor.Wait())
      {
        // Form selection, freezing and event registration all run while the HI is detached. The
        // detacher is disposed at the end of this block.
        using (NonFittingTools.HiDetatcher())
        {
          CommonData.Save (m_prevDetectionResult);

          // Pending messages are processed before the instrument form is selected.
          GuiTools.ProcessPendingMessages(true);
          Commands.Execute(Commands.CmdSelectForm, typeof(FormInstrument));
          ConnectionsFreeze();
          RegisterToolsForEvents();
        }
      }
    }

    private void ToolClose()
    {
      using (AppCursor.Wait())
      { 
        NonFittingTools.CleanUp() ;
        // Freezing right before thawing makes sure the saved setting has been captured, so the
        // thaw restores the value from before the tool opened rather than the forced false.
        ConnectionsFreeze();
        ConnectionsThaw();
        DeregisterToolsFromEvents ();
        // Re-detection runs last, after monitoring is thawed and tool events are deregistered. It
        // does nothing unless DetectOnClose is set.
        Detect();
      }
         
    }

    private void Detect()
    {
      if(!DetectOnClose) return ;

      // Only sides that have a current fitting are detected. For example, with a left fitting
      // only, the mask is { true, false }.
      Side side = new Side( new bool[] { GetFitting(Side.Left) != null , GetFitting( Side.Right) != null } );
      IWorkflowContext c = null;
      DetectionResult result = FacadeRoot.GetHiNode().Detect(ref c, side);
      if( result != null )
        HiTools.AcceptHi( result );
    }

    private void RegisterToolsForEvents()
    {
      FacadeRoot.OnWorkflowToolEvent += new WorkflowDelegate(this.FacadeRoot_OnWorkflowEvent);

      // register hi coordinator events (like fitting device battery low events)
      m_hipCoordinator = HipCoordinatorAccess.HipCoordinatorIf;
      // The coordinator may be unavailable. The battery-low event is then not subscribed, and
      // deregistration skips it as well.
      if (m_hipCoordinator != null)
      {
        m_hipCoordinator.FittingDeviceBatteryLow += new EventHandler(FittingDeviceBatteryLowCallback);
      }
    }

    private void DeregisterToolsFromEvents()
    {
      // Removes the handler subscribed in RegisterToolsForEvents. A new delegate for the same
      // method and target matches the subscribed one.
      FacadeRoot.OnWorkflowToolEvent -= new WorkflowDelegate(this.FacadeRoot_OnWorkflowEvent);

      if (m_hipCoordinator != null)
      {
        m_hipCoordinator.FittingDeviceBatteryLow -= new EventHandler(FittingDeviceBatteryLowCallback);
      }
    }

    /// <summary>
    /// Restores the online-activation setting saved by ConnectionsFreeze and resumes monitoring.
    /// Call it only after a freeze, or it writes back whatever m_OnlineActivation held before.
    /// </summary>
    private void ConnectionsThaw()
    {
      GuiConfig.OnlineActivation = m_OnlineActivation;
      HiNode.MonitoringThaw();
    }

    private void ConnectionsFreeze()
    {
      if (!m_OnlineActivation)
      {
        m_OnlineActivation = GuiConfig.OnlineActivation;
      }

      GuiConfig.OnlineActivation = false;
      HiNode.MonitoringFreeze();
    }

    #region properties

      protected bool DetectOnClose
      {
        get { return m_DetectOnClose; }
        set { m_DetectOnClose = value; }
      }

      protected bool RestoreSnapshotOnClose
      {
        get { return m_RestoreSnapshotOnClose; }
        set { m_RestoreSnapshotOnClose = value; }
      }

      protected INonFittingToolsNode NonFittingTools
      {
        get { return m_NonFittingToolsNode; }
        set { m_NonFittingToolsNode = value; }
      }

      protected IFittingNode GetFitting(Side side)
      {
        return FittingTools.GetCurrentFitting(side);
      }

      private IHiNode HiNode
      {
        get { return FacadeRoot.GetHiNode(); }
      }

      private IHistoryNode HistoryNode
      {
        get { return FacadeRoot.GetHistoryNode(); }
      }

      private IFacadeRoot FacadeRoot
      {
        get { return CommonData.FacadeRoot; }
      }

    #endregion

    /// <summary>
    /// Handle the side dependent HiVersionConflicts
    /// </summary>
    /// <param name="side">The side for which the conflicts are checked</param>
    /// <param name="hiid">The HiId that is being checked</param>
    /// <param name="conflictMsgResKey">The language resource key of the message displayed for conflicts</param>
    protected void CheckHiVersionConflicts(Side side, ComposedHiid hiid, string conflictMsgResKey)
    {
      try 
      {
        // only check hi version conflicts for hi specific fittings
        if (FittingTools.GetCurrentFitting(side) == null)
          return;
        // The array has one slot per side. Only the checked side is filled and the other stays
        // null.
        ComposedHiid[] hiIds = new ComposedHiid[2];
        hiIds[(int)side] = hiid;
        ICurrentHiNode currentHi = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient().GetCurrentHiNode();
        currentHi.CheckModelConversion(hiIds, true, false);
      }
      catch (HiVersionConflictException version)
      {
        // FormHiVersionMismatch.ShowDialog() may also throw an exception and therefore it must not be located in this try-catch-section;
        //  otherwise the exception HiVersionConflictException will misleadingly also be thrown as ExchangeException
        FormHiVersionMismatch dlg;
        if (conflictMsgResKey == null || conflictMsgResKey == "")
        {
          dlg = new FormHiVersionMismatch(version, true, false);
        }
        else
        {
          dlg = new FormHiVersionMismatch(version, true, false, conflictMsgResKey);
        }
        // The dialog is shown inside the catch block, so an exception it throws propagates
        // unchanged.
        dlg.ShowDialog();

        // Any result other than OK aborts the caller with a ChinookBaseException.
        if (dlg.DialogResult != DialogResult.OK)
          throw new ChinookBaseException("FirmwareUpgrade.HiVersionConflict") { DisplayMessageKey = "FirmwareUpgrade.HiVersionConflict" };
      }
    }

    protected string[] HiProductIDs
    {
      get { return m_hiProductIDs; }
      set { m_hiProductIDs = value; }
    }

    /// <summary>
    /// Check if the select wired version is supported.
    /// </summary>
    /// <returns></returns>
    protected bool IsWFDSelected()
    {
      foreach (string link in ChinookConfig.CommunicationAvailableLinks)
      {
        // Compares against the enum name, so the configured link strings must match FittingDevice
        // names exactly.
        if (link == FittingDevice.WFD.ToString())
          return true;
      }
      return false;
    }

    /// <summary>
    /// Returns null when the side has no fitting. Detection always covers both sides, and the
    /// result is dropped if it does not contain the requested side.
    /// </summary>
    private DetectionResult DoDetect(Side side)
    {
      DetectionResult detectionResult = null;
      IFittingNode node = this.GetFitting(side);
      IWorkflowContext context = null;
      if (node != null)
      {
        detectionResult = NonFittingTools.Detect(ref context, Side.Both);
        if (detectionResult != null && !detectionResult.Side.Contains(side))
          detectionResult = null;
      }
      return detectionResult;
    }

    private void DoDisplayMsg(DetectionResult detection, bool displayMsg, Side side)
    {
      if (detection == null)
      {
        // HI not connected
        if (displayMsg)
        {
          string resStr = side == Side.Left ? GuiStrings.GetString("Msg.Side.Left") : GuiStrings.GetString("Msg.Side.Right");
          MsgBox.Show(GuiStrings.GetString("Msg.NoHiConnected"), GuiStrings.GetString(resStr), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    protected bool _suppressMsgBox = false;
    private ZalleRo.AppPlatform.Hipi.IHipCoordinator m_hipCoordinator = null;

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.timerFirstActivate = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // timerFirstActivate
      // 
      this.timerFirstActivate.Tick += new System.EventHandler(this.timerFirstActivate_Tick);
      // 
      // FormToolsDialogBase
      // 
      this.ClientSize = new System.Drawing.Size (528, 253);
      this.Name = "FormToolsDialogBase";
      this.Closed += new System.EventHandler(this.OnClosed);
      this.ResumeLayout (false);

    }
    #endregion
  }
}
