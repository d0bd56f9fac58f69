/*
 * Supplies static GUI helpers for the fitting application. Message boxes, busy messages, result
 * boxes for failed detection, window placement, embedded resources and a few system calls all go
 * through here. Modal messages pass from ShowModalMsg, ShowSynchronousModalMsg or ShowException
 * into CheckAndShowMessage. That method drops a repeat of the same text within five seconds. It
 * then either shows the box at once on the GUI thread or posts a MsgBoxCommand, which also
 * suppresses a second pending box with the same message id. Static state is shared across calls:
 * the last shown text and its time, the pending message ids, the registered dialogs and tooltips,
 * and the cached lPfg availability.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using ZalleRo.AppFramework.BusinessTypes;
using System.Diagnostics;

using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using System.ComponentModel;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.ReportingFramework;
using System.Xml.XPath;
using ZalleRo.AppPlatform.NoahIntegration;


namespace ZalleRo.FittingApp.Fentanix
{
    public class GuiTools
    {
        #region Messagebox handling

        /// <summary>
        /// Text of the last box that passed the repeat filter in CheckAndShowMessage. Together with
        /// _dtBackup and _spanBackup, the same text arriving again within five seconds is dropped.
        /// Example: a text shown at 10:00:00 is dropped at 10:00:03 and shown again at 10:00:06.
        /// </summary>
        private static string _msgBackup = "";
        /// <summary>
        /// Time at which _msgBackup was last shown. It is updated only when a box passes the
        /// filter, so dropped repeats do not extend the five-second window.
        /// </summary>
        private static DateTime _dtBackup = DateTime.MinValue;
        private static readonly TimeSpan _spanBackup = new TimeSpan(0, 0, 5);

        #region Class MsgBoxCommand

        /// <summary>
        /// Command that is posted to show an asynchronous OK box. The text and caption arrive as
        /// execute parameters. A non-empty message id takes part in a shared list, so a second
        /// command with an id that is still pending shows nothing. A null or empty id is never
        /// filtered this way.
        /// </summary>
        private class MsgBoxCommand : AppCommand
        {
            #region Fields

            private readonly string _msgId;
            private readonly bool _doShow = true;
            /// <summary>
            /// Ids of messages whose box has been queued but has not yet raised AfterShow. It is
            /// static, so it is shared by every command instance, and every access takes a lock on
            /// it.
            /// </summary>
            private static readonly List<string> _uniqueMsgIdList = new List<string>();

            #endregion Fields

            public MsgBoxCommand(string msgId)
                : base((CommandKey)"CmdMsgBox")
            {
                _msgId = msgId;

                UpdateDataWhenExecuting = false;

                if (!String.IsNullOrEmpty(_msgId))
                {
                    lock (_uniqueMsgIdList)
                    {
                        // Whether the box is shown is decided when the command is built, not when
                        // it runs. A duplicate posted while the first is still queued is therefore
                        // created with _doShow false and does nothing when executed.
                        _doShow = _uniqueMsgIdList.IndexOf(_msgId) == -1;
                        if (_doShow)
                        {
                            _uniqueMsgIdList.Add(_msgId);
                        }                
                    }
                }
            }

            #region Overrides

            /// <summary>
            /// p[0] is the message text and p[1] the caption, in the order CheckAndShowMessage
            /// passes them to Commands.Post.
            /// </summary>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                if (_doShow)
                {
                    if (!String.IsNullOrEmpty(_msgId))
                    {
                        // The handler is attached only for the duration of this Show call. That
                        // way the AfterShow event releases this command's id, and a later box with
                        // the same id can appear again.
                        MsgBox.AfterShow += OnAfterShowEvent;
                    }

                    // Shows an OK box with the asterisk icon and the first button as default.
                    MsgBox.Show(null, 
                        p[0] as string, 
                        p[1] as string, 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Asterisk, 
                        MessageBoxDefaultButton.Button1, 
                        0,
                        true);

                    if (!String.IsNullOrEmpty(_msgId))
                    {
                        // Detached after Show returns, so boxes shown later do not remove this id
                        // from the list.
                        MsgBox.AfterShow -= OnAfterShowEvent;
                    }
                }
            } 

            #endregion Overrides

            #region EventHandler

            /// <summary>
            /// Removes this command's id from the shared list, if it is still there, so the same
            /// message can be queued again. If no AfterShow is raised while the handler is
            /// attached, the id stays in the list and later commands with that id show nothing.
            /// </summary>
            private void OnAfterShowEvent(object sender, MsgBoxArgs args)
            {
                lock (_uniqueMsgIdList)
                {
                    int index = _uniqueMsgIdList.IndexOf(_msgId);
                    if (index >= 0)
                    {
                        _uniqueMsgIdList.RemoveAt(index);
                    }
                }
            }

            #endregion EventHandler
        } 

        #endregion Class MsgBoxCommand  

        /// <summary>
        /// Signature used with Control.Invoke to run DisplayModalSynchronousMsgBox on the thread
        /// that owns the main GUI container.
        /// </summary>
        private delegate void DisplayModalSynchronousMsgBoxDlgt(string text, string caption);

        #endregion Messagebox handling 

        #region Font handling

        /// <summary>
        /// creates a new GuiFont and sets it's FontName and FontSize. Other font attributes are copied
        /// from the standard system font
        /// </summary> 
        public static System.Drawing.Font GetGuiFont()
        {
            // Style, unit and character set are taken from the Windows Forms default font. Only
            // the name and size come from GuiConfig.
            Font defFont = Control.DefaultFont;

            return new Font(GuiConfig.FormsFontName, GuiConfig.FormsFontSize, 
                defFont.Style, defFont.Unit, defFont.GdiCharSet);
        }

        #endregion

        #region Modeless messages

        public static void OpenModelessMsg(string msg)
        {
            BusyMessage.Show(msg);
        }

        public static void CloseModelessMsg()
        {
            BusyMessage.Close();
        }

        /// <summary>
        /// Builds the busy text from an optional localized side line, the message resource for
        /// e.MsgName and the localized please-wait text. The side line is added only when the side
        /// is Left, Right or Both.
        /// </summary>
        public static void OpenModelessMsg(WorkflowEventArgs e)
        {
            string sidePrefix = "";
            if (e.Side == Side.Left || e.Side == Side.Right || e.Side == Side.Both)    //if side information is available: show the message with extra user information
                sidePrefix = GuiStrings.GetString("Msg.Side." + e.Side) + "\n";

            string msg = sidePrefix + GuiStrings.GetString(e.MsgName, GuiStrings.EStringExtension.Append) + GuiStrings.GetString("Msg.PleaseWait", GuiStrings.EStringExtension.Prepend);

            // These three messages use a single busy animation: BusyLeft when the side is exactly
            // Left, otherwise BusyRight (Both included). All other messages get a separate left
            // and right side animation for each side that e.Side contains, and None for the rest.
            if (e.MsgName == "Msg.CreateFitting" || e.MsgName == "Msg.CancelReadHi" || e.MsgName == "Msg.Precalculation")
                BusyMessage.Show(msg, e.Side == Side.Left ? BusyMessage.Animation.BusyLeft : BusyMessage.Animation.BusyRight);
            else
                BusyMessage.Show(msg,
                    e.Side.Contains(Side.Left) ? BusyMessage.Animation.SideLeft : BusyMessage.Animation.None,
                    e.Side.Contains(Side.Right) ? BusyMessage.Animation.SideRight : BusyMessage.Animation.None);
        }

        /// <summary>
        /// The event arguments are not used; any open busy message is closed.
        /// </summary>
        public static void CloseModelessMsg(WorkflowEventArgs e)
        {
            BusyMessage.Close();
        }

        #endregion

        #region Modal messages

        /// <summary>
        /// Asynchronous variant: the box is posted as a command, and e.MsgName (as possibly
        /// rewritten by PrepareCaptionAndTextForModalMsg) serves as the duplicate id.
        /// </summary>
        public static void ShowModalMsg(WorkflowEventArgs e)
        {
            string msg;
            string captionName;
            PrepareCaptionAndTextForModalMsg(e, out msg, out captionName);
            CheckAndShowMessage(msg, GuiStrings.GetString(captionName), e.MsgName, false);

        }

        /// <summary>
        /// The message resource name doubles as the duplicate id of the posted command.
        /// </summary>
        public static void ShowModalMsg(string msgName, string captionName)
        {
            CheckAndShowMessage(GuiStrings.GetString(msgName), GuiStrings.GetString(captionName), msgName, false);
        }

        /// <summary>
        /// Same text and caption as ShowModalMsg, but the box is shown at once and the call returns
        /// only after the box is closed.
        /// </summary>
        public static void ShowSynchronousModalMsg(WorkflowEventArgs e)
        {
            string msg;
            string captionName;
            PrepareCaptionAndTextForModalMsg(e, out msg, out captionName);
            CheckAndShowMessage(msg, GuiStrings.GetString(captionName), e.MsgName, true);
        }

        /// <summary>
        /// Resolves the message text with a newline argument. It prefixes a localized side line
        /// only for Left or Right, not Both. The caption resource name defaults to
        /// Caption.FittingError when the event carries none.
        /// </summary>
        private static void PrepareCaptionAndTextForModalMsg(WorkflowEventArgs e, out string msg, out string captionName)
        {
            msg = GuiStrings.GetString(e.MsgName, "\n");
            if (e.Side == Side.Left || e.Side == Side.Right)    //if side information is available: show the message with extra user information
            {
                msg = GuiStrings.GetString("Msg.Side." + e.Side) + "\n" + msg;
                // For Msg.HiNotSaved the event's MsgName is overwritten with the composed text.
                // The calling ShowModalMsg methods then pass that text as the message id.
                if (e.MsgName == "Msg.HiNotSaved")
                    e.MsgName = msg; //for MsgBox without HI Information 
            }

            captionName = e.CaptionName;
            if (captionName == null)
                captionName = "Caption.FittingError";
        }

        /// <summary>
        /// Turns an exception into localized text by testing its type in a fixed order. Anything
        /// not matched falls back to using the exception's Message as a resource key; Message
        /// exactly equal to Msg.HiNotSaved gets an extra newline argument.
        /// </summary>
        public static string FormatMessage(Exception caugthEx)
        {
            string msg;

            if (caugthEx is FittingDeviceConnectionLostException)
            {
                FittingDeviceConnectionLostException caughtExc = (FittingDeviceConnectionLostException)caugthEx;
                // FittingDevice is a flag set, so more than one device can be reported lost at
                // once; each flag is tested with a bitwise AND.
                bool dngHiPro = ((uint)caughtExc.FittingDevice & (uint)FittingDevice.HiPro) != 0;
                bool dngNoah = ((uint)caughtExc.FittingDevice & (uint)FittingDevice.NoahLink) != 0;
                bool dngWFD = ((uint)caughtExc.FittingDevice & (uint)FittingDevice.WFD) != 0;

                // Slot 0 collects the localized device names, slot 1 is a newline, and slot 2
                // collects hint lines for the Msg.HiDriverCommunicationLost template.
                object[] formatPara = new object[3];
                if (dngHiPro)
                    formatPara[0] = GuiStrings.GetString("HiPro");
                if (dngNoah)
                {
                    // The separator is added only when a name is already present. Example: HiPro
                    // and WFD both set give the HiPro name, then " / ", then the WFD name.
                    if (formatPara[0] != null)
                        formatPara[0] += " / ";
                    formatPara[0] += GuiStrings.GetString("NoahLink");
                }
                if (dngWFD)
                {
                    if (formatPara[0] != null)
                        formatPara[0] += " / ";
                    formatPara[0] += GuiStrings.GetString("WFD");
                }
                formatPara[1] = "\n";
                // Noah link or WFD adds the out-of-range bullet, followed by device-specific
                // bullets. Example: Noah only gives "\n- " plus the OutOfRange text, then "\n- "
                // plus the NoahLink.NotAvailable text.
                if (dngNoah || dngWFD)
                {
                    formatPara[2] = "\n- ";
                    formatPara[2] += GuiStrings.GetString("Msg.OutOfRange");
                    if (dngNoah)
                    {
                        formatPara[2] += "\n- ";
                        formatPara[2] += GuiStrings.GetString("Msg.NoahLink.NotAvailable");
                    }
                    if (dngWFD)
                    {
                        formatPara[2] += "\n- ";
                        formatPara[2] += GuiStrings.GetString("Msg.WFD.NeedPairing");
                        formatPara[2] += "\n- ";
                        formatPara[2] += GuiStrings.GetString("Msg.WFD.NotAvailable");
                    }
                }
                // HiPro appends the close-application hint on its own line after any bullets.
                // Concatenation onto a null object slot yields just the appended string.
                if (dngHiPro)
                {
                    formatPara[2] += "\n";
                    formatPara[2] += GuiStrings.GetString("Msg.CloseApplication");
                }

                msg = GuiStrings.GetString("Msg.HiDriverCommunicationLost", formatPara);
            }
            else if (caugthEx is FittingDeviceVersionMismatchException)
            {
                FittingDeviceVersionMismatchException caughtExc = (FittingDeviceVersionMismatchException)caugthEx;
                // Both version values are passed through GetString as resource keys before being
                // formatted.
                string currentVersion = GuiStrings.GetString(caughtExc.CurrentVersion);
                string expectedVersion = GuiStrings.GetString(caughtExc.ExpectedVersion);
                string fittingDevice = GuiStrings.GetString(caughtExc.FittingDevice.ToString());
                // Format arguments in order: newline, current version, expected version, device
                // name.
                object[] formatPara = new object[] {"\n", currentVersion, expectedVersion, fittingDevice};
                // Too old and too new firmware each have their own template; any other reason is
                // reported with the driver version mismatch text.
                switch (caughtExc.MismatchReasonProp)
                {
                    case FittingDeviceVersionMismatchException.MismatchReason.FWVersionTooOld:
                        msg = GuiStrings.GetString("Msg.WrongFittingDeviceFWVersion", formatPara);
                        break;
                    case FittingDeviceVersionMismatchException.MismatchReason.FWVersionTooNew:
                        msg = GuiStrings.GetString("Msg.WrongFittingDeviceFWVersionTooNew", formatPara);
                        break;
                    default:
                        msg = GuiStrings.GetString("Msg.WrongHiDriverVersion", formatPara);
                        break;
                }
            }
            else if (caugthEx is HiDriverInUseException)
                msg = GuiStrings.GetString("Msg.HiDriverInUse");
            else if (caugthEx is HipMapperReadException)
                msg = GuiStrings.GetString("Msg.UserFormattingRequired");
            else if (caugthEx is NoCommunicationInEmulationModeException)
                msg = GuiStrings.GetString("Msg.NoCommunicationInEmulationMode", "\n");
            else if (caugthEx is LabOptionException)
                msg = GetLabOptionMismatch(caugthEx as LabOptionException);
            else if (caugthEx.Message.Equals("Msg.HiNotSaved"))
                msg = GuiStrings.GetString(caugthEx.Message, "\n"); //for MsgBox without HI Information 
            else
                msg = GuiStrings.GetString(caugthEx.Message);

            return msg;
        }

        /// <summary>
        /// Shows the formatted exception with the Msg.CommError caption. A null message id means no
        /// filtering by id, but the five-second repeat filter still applies.
        /// </summary>
        public static void ShowException(WorkflowEventArgs args)
        {
            string msg;

            msg = FormatMessage(args.Exception);

            // suppresses the exception to be thrown if an exception occurres inside of an
            // exception message box. Otherwise the helper window would only be closed.
            try
            {
                CheckAndShowMessage(msg, GuiStrings.GetString("Msg.CommError"), null, false);
            }
            catch { }
        }

        /// <summary>
        /// Layout: the mismatch text, a blank line, the detected options on one line, then the
        /// fitted options on the next.
        /// </summary>
        private static string GetLabOptionMismatch(LabOptionException ex)
        {
            string ret = GuiStrings.GetString("Text.LabOptionMismatch"); ;
            ret += "\n\n";
            ret += GuiStrings.GetString("Text.DetectedOptions") + ": ";
            ret += GetLabOptionString(ex.DetectedOptions);
            ret += "\n";
            ret += GuiStrings.GetString("Text.FittedOptions") + ":  ";
            ret += GetLabOptionString(ex.FittedOptions);
            return ret;
        }

        /// <summary>
        /// Joins localized names for single-letter option codes with ", ". A code not listed adds
        /// no name but still gets its separator. Example: ["T","X","V"] gives the TCoil name, ", ,
        /// ", then the volume control name.
        /// </summary>
        private static string GetLabOptionString(string[] options)
        {
            string ret = "";
            for (int i = 0; i < options.Length; i++)
            {
                if (i > 0)
                    ret += ", ";
                switch (options[i])
                {
                    case "T":
                        ret += GuiStrings.GetString("Text.TCoilRCCoil");
                        break;
                    case "V":
                        ret += GuiStrings.GetString("Text.VolumeControl");
                        break;
                    case "P":
                        ret += GuiStrings.GetString("Text.TacTronicSwitch");
                        break;
                    case "R":
                        ret += GuiStrings.GetString("Text.EasyPhoneSwitch");
                        break;
                    case "O":
                        ret += GuiStrings.GetString("Text.Overtuned");
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Filters and dispatches every modal message. It returns without showing anything when the
        /// text or caption is null, or when the text repeats within five seconds.
        /// </summary>
        private static void CheckAndShowMessage(string text, string caption, string msgId, bool showSynchronous)
        {
            //null is caused by Threading problems within Invoke-command between GuiTools and MainFormController
            if (text == null || caption == null)
                return;

            //------------------------------------------------------------
            //Achtung: Begrenzung wegen XIPF364 (13.05.2005)
            DateTime dateFilter = DateTime.Now;

            // The repeat test needs both the identical text and an age under _spanBackup; the same
            // text after the window has passed, or any different text, is shown.
            if ((_msgBackup == text) && (dateFilter - _dtBackup < _spanBackup))
                return;

            // Only messages that pass the filter reset the stored text and time.
            _msgBackup = text;
            _dtBackup = dateFilter;
            //------------------------------------------------------------

            if (showSynchronous)
            {
                // When called off the GUI thread, Invoke blocks the caller until the box has been
                // shown and closed on the main container's thread.
                if (MainFrame.Instance.GuiContainerHost.InvokeRequired)
                {
                    MainFrame.Instance.GuiContainerHost.Invoke(
                        new DisplayModalSynchronousMsgBoxDlgt(DisplayModalSynchronousMsgBox), new object[] { text, caption });
                }
                else
                {
                    DisplayModalSynchronousMsgBox(text, caption);
                }
            }
            else
            {
                // The asynchronous path returns right away. The posted command shows the box
                // later, subject to the msgId filter.
                Commands.Post(new MsgBoxCommand(msgId), text, caption);
            }
        }

        // This method is thread safe, because it is supposed to be called from InvokeRequired = false portions only.
        // To be thread safe in the general case it would have to be called using Invoke()
        private static void DisplayModalSynchronousMsgBox(string text, string caption)
        {
            // Shows an OK box with the asterisk icon.
            MsgBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }   
         
        /// <summary>
        /// Gets a result box which displays the detection error
        /// </summary>
        /// <param name="result">The detection result.</param>
        /// <param name="side">the selected side to address the feedback needed.</param>
        /// <returns>a DialogResult</returns>           
        public static DialogResult ShowDetectionFailed(DetectionResult result, Side side)
        {
            // Check if more than two hearing instruments are in range
            if (result.DetectInfoCollection != null && result.DetectInfoCollection.Count > 2)
            {
                // Running number for the report rows. It only advances for rows actually added, so
                // skipped entries leave no gaps.
                int nCounter = 1;
                // Caches the selection info for each HIID so the lookup runs once per distinct id.
                SortedList<string, IHiSelectionInfo> hiTypes = new SortedList<string, IHiSelectionInfo>();
                List<string[]> hiConnectionReport = new List<string[]>();

                // The more-than-two test counts every entry in the collection, detected or not,
                // but only detected entries with a known HIID become rows.
                if (result.DetectInfoCollection != null)
                {
                    foreach (IDetectInfo info in result.DetectInfoCollection)
                    {
                        if (info.IsDetected)
                        {
                            var hiFamilyId = info.HIID == null ? null : info.HIID.Id;
                            if (hiFamilyId == null)
                                continue;

                            if (!hiTypes.ContainsKey(hiFamilyId))
                            {
                                // An id for which no selection info is found is skipped and not
                                // cached, so a later entry with the same id is looked up again.
                                IHiSelectionInfo hisi = CommonData.HiNode.GetHiSelectionInfoByFullHIID(hiFamilyId);
                                if (hisi == null)
                                    continue;
                                hiTypes.Add(info.HIID.Id, hisi);
                            }

                            // Each row holds the number, model name, serial number and assigned
                            // side, in that column order.
                            string[] hiInfoToReport = new string[4];
                            hiInfoToReport[0] = nCounter.ToString();
                            hiInfoToReport[1] = hiTypes[info.HIID.Id].ModelName;
                            hiInfoToReport[2] = info.SerialNumber;
                            hiInfoToReport[3] = info.AssignedSide.ToString();

                            hiConnectionReport.Add(hiInfoToReport);
                            nCounter++;
                        }
                    }
                }

                return ResultBox.Show(
                    GuiStrings.GetString("Text.DetectionFailed"),
                    "More than two hearing instruments have been detected:",
                    hiConnectionReport,
                    GuiStrings.GetString("Msg.WFD.TooManyHIInRange"),
                    ResultBoxButtons.RetryCancel);
            }
            else
            {
                // Two or fewer entries: shows one text per side, plus a confirmation line chosen
                // by the detection situation. Situations not listed leave that line empty.
                string confirmationText = "";
                DetectSituation situation = result.SituationID;
                switch (situation)
                {
                    case DetectSituation.StereoWithDifferentSerNumbers:
                    confirmationText = GuiStrings.GetString("Text.HIsIncompatible");
                    break;
                    case DetectSituation.StereoWithDifferentProductFamily:
                    confirmationText = GuiStrings.GetString("Text.HINotSupported");
                    break;
                    case DetectSituation.IdenticalSerialNumber:
                    confirmationText = GuiStrings.GetString("Msg.IdenticalSerialNumber");
                    break;
                }

                // One slot per side, indexed by the side's integer value. The slot of the side
                // that was not requested gets the not-requested text.
                string[] hiName = new string[2];
                if (side == Side.Left)
                {
                    hiName[1] = GuiStrings.GetString("Msg.NotRequested"); ;
                }
                if (side == Side.Right)
                {
                    hiName[0] = GuiStrings.GetString("Msg.NotRequested"); ;
                }
                // Fills each side contained in the requested side. Version mismatch, driver in use
                // and connection lost exceptions show their formatted message. Otherwise a null or
                // empty name shows no-HI-connected, and any other name is localized.
                foreach (Side sidNr in side)
                {
                    if (result.DetailedException[(int)sidNr] is FittingDeviceVersionMismatchException ||
                        result.DetailedException[(int)sidNr] is HiDriverInUseException ||
                        result.DetailedException[(int)sidNr] is FittingDeviceConnectionLostException)
                    {
                        hiName[(int)sidNr] = FormatMessage(result.DetailedException[(int)sidNr]);
                    }
                    else if (result.HiName[(int)sidNr] == null || result.HiName[(int)sidNr] == "")
                    {
                        hiName[(int)sidNr] = GuiStrings.GetString("Msg.NoHiConnected");
                    }
                    else
                    {
                        hiName[(int)sidNr] = GuiStrings.GetString(result.HiName[(int)sidNr]);
                    }
                }

                return ResultBox.Show(
                    GuiStrings.GetString("Text.DetectionFailed"),
                    hiName[0],
                    hiName[1],
                    ResultBoxIcon.None,
                    ResultBoxIcon.None,
                    confirmationText,
                    ResultBoxButtons.RetryCancel);
            }
        }

        /// <summary>
        /// Gets a result box which displays the detection error
        /// </summary>
        /// <param name="result">The unified detection result.</param>
        /// <returns>a DialogResult</returns>    
        public static DialogResult ShowDetectionFailed(UnifiedDetectionResult result)
        {
            // Unlike the DetectionResult overload, this version always shows the list of detected
            // instruments, whatever their count. Rows are built with the same skip and numbering
            // rules.
            int nCounter = 1;
            SortedList<string, IHiSelectionInfo> hiTypes = new SortedList<string, IHiSelectionInfo>();
            List<string[]> hiConnectionReport = new List<string[]>();

            if (result.DetectInfoList != null)
            {
                foreach (IDetectInfo info in result.DetectInfoList)
                {
                    if (info.IsDetected)
                    {
                        var hiFamilyId = info.HIID == null ? null : info.HIID.Id;
                        if (hiFamilyId == null)
                            continue;

                        if (!hiTypes.ContainsKey(hiFamilyId))
                        {
                            IHiSelectionInfo hisi = CommonData.HiNode.GetHiSelectionInfoByFullHIID(hiFamilyId);
                            if (hisi == null)
                                continue;
                            hiTypes.Add(info.HIID.Id, hisi);
                        }

                        string[] hiInfoToReport = new string[4];
                        hiInfoToReport[0] = nCounter.ToString();
                        hiInfoToReport[1] = hiTypes[info.HIID.Id].ModelName;
                        hiInfoToReport[2] = info.SerialNumber;
                        hiInfoToReport[3] = info.AssignedSide.ToString();

                        hiConnectionReport.Add(hiInfoToReport);
                        nCounter++;
                    }
                }
            }

            return ResultBox.Show(
                GuiStrings.GetString("Text.DetectionFailed"),
                "More than two hearing instruments have been detected:",
                hiConnectionReport,
                GuiStrings.GetString("Msg.WFD.TooManyHIInRange"),
                ResultBoxButtons.RetryCancel);
        }

        /// <summary>
        /// Shows a Notification by using the NotifyWindow
        /// </summary>
        /// <param name="title">Notification Text</param>
        /// <param name="message">Message Text</param>
        public static void ShowNotification(string title, string message)
        {
            // The notification is confined to the main frame's client bounds, waits 7000 in
            // WaitTime and is owned by the main frame.
            NotifyWindow notifywindow = new NotifyWindow(title, message);
            notifywindow.FrameRectangle = MainFrame.Instance.DesktopClientBounds;
            notifywindow.WaitTime = 7000;
            MainFrame.Own(notifywindow);
            notifywindow.AsyncNotify();
        }

        #endregion

        #region Form Sizing and Positioning

        /// <summary>
        /// Uses a default padding of 20.
        /// </summary>
        static public void MaximizeFormBounds(Form form, Rectangle maxBounds)
        {
            MaximizeFormBounds(form, maxBounds, 20);
        }

        static public void MaximizeFormBounds(Form form, Rectangle maxBounds, int topPadding)
        {
            // Only sizable forms are changed. The bounds are shrunk by the padding on every side,
            // then the largest rectangle with the form's aspect ratio is centered inside. Example:
            // 1000x800 bounds with padding 20 leave 960x760 to fit into.
            if (form.FormBorderStyle == FormBorderStyle.Sizable)
            {
                maxBounds.Inflate(-topPadding, -topPadding);
                Rectangle rect = FitAspect(form.Size, maxBounds);
                form.DesktopBounds = rect;
            }
        }

        static public void CenterFormBounds(Form form, Rectangle maxBounds)
        {
            // Centers the form over maxBounds, then moves it into the working area of the screen
            // that contains it. The form is pushed right and down past the left and top edges
            // first, then shifted back left and up if it overflows the right or bottom edge. A
            // form larger than the working area therefore ends aligned to the right and bottom
            // edges.
            Rectangle rect = new Rectangle(
                maxBounds.Left + (maxBounds.Width - form.Width) / 2,
                maxBounds.Top + (maxBounds.Height - form.Height) / 2,
                form.Width,
                form.Height);

            Rectangle rectWorkingArea = Screen.GetWorkingArea(rect);

            rect.X = Math.Max(rect.Left, rectWorkingArea.Left);
            rect.Y = Math.Max(rect.Top, rectWorkingArea.Top);
            if (rect.Right > rectWorkingArea.Right)
                rect.X -= rect.Right - rectWorkingArea.Right;
            if (rect.Bottom > rectWorkingArea.Bottom)
                rect.Y -= rect.Bottom - rectWorkingArea.Bottom;

            form.DesktopLocation = new Point(rect.Left, rect.Top);

        }

        static public void ShowCentered(Form form)
        {
            ShowCentered(form, MainFormDesktopBounds);
        }

        static public void ShowCentered(Form form, Rectangle rect)
        {
            // Integer division centers the form; it may land partly off-screen, since nothing here
            // clamps it.
            form.DesktopLocation = new Point(
                rect.X + (rect.Width - form.Width) / 2,
                rect.Y + (rect.Height - form.Height) / 2);
            // Manual start position keeps Show from replacing the location just set.
            form.StartPosition = FormStartPosition.Manual;
            form.Show();
        }

        static public Rectangle MainFormDesktopBounds
        {
            get
            {
                return MainFrame.Instance.DesktopClientBounds;
            }
        }

        /// <summary>
        /// used to close dialogs opened using the ShowDialog() method. Call AddToDialogsToClose() to 
        /// register a modal form to be closed by this method
        /// </summary>
        /// <param name="form"></param>
        public static void CloseOpenDialogs(Form form)
        {
            // Closes every registered dialog except the given form, which stays registered. Each
            // dialog is removed before it is closed, so the search never returns it again and the
            // loop ends.
            if (_openDialogsToClose != null)
            {
                Form open;
                while ((open = FindNextDialogToClose(form)) != null)
                {
                    _openDialogsToClose.Remove(open);
                    open.Close();
                }
            }
        }

        /// <summary>
        /// Returns the first non-null registered dialog that is not the given form. It returns from
        /// inside the loop, so the list is never changed while it is being enumerated. Null entries
        /// are passed over but stay in the list.
        /// </summary>
        private static Form FindNextDialogToClose(Form form)
        {
            if (_openDialogsToClose.Count > 0)
            {
                foreach (Form dlg in _openDialogsToClose)
                {
                    if (dlg != null && dlg != form)
                        return dlg;
                }
            }			
            return null;
        }

        public static void AddToDialogsToClose(Form form)
        {
            // The list is created on first registration; until then, the close and remove methods
            // do nothing.
            if (_openDialogsToClose == null)
                _openDialogsToClose = new ArrayList();
            _openDialogsToClose.Add(form);
        }

        public static void RemoveFromDialogsToClose(Form form)
        {
            if (_openDialogsToClose != null)
                _openDialogsToClose.Remove(form);
        }

        /// <summary>
        /// Modal dialogs that CloseOpenDialogs should close. Entries are removed either here or by
        /// RemoveFromDialogsToClose.
        /// </summary>
        private static ArrayList _openDialogsToClose = null;

        #region Tooltips

        //ArrayList containing all tooltips that need to be repainted if necessary
        private static readonly ArrayList _toolTips = new ArrayList();

        /// <summary>
        /// Registers a tooltip for a future repaint
        /// </summary>
        /// <param name="tt">Tooltip</param>
        public static void RegisterToolTip(ToolTip tt)
        {
            // The Disposed handler removes the tooltip again, so disposed tooltips are not touched
            // by ActivateToolTips.
            _toolTips.Add(tt);
            tt.Disposed += new EventHandler(tt_Disposed);
        }

        static void tt_Disposed(object sender, EventArgs e)
        {
            _toolTips.Remove(sender);
        }

        /// <summary>
        /// Activates all registered tooltips to repaint.
        /// </summary>
        public static void ActivateToolTips()
        {
            // Switching ShowAlways off and on again is the step that makes each registered tooltip
            // repaint.
            foreach (ToolTip tt in _toolTips)
            {
                tt.ShowAlways = false;
                tt.ShowAlways = true;
            } 
        }
        #endregion

        /// <summary>
        /// Sizes the control to a square inside rect and centers it along the longer axis. The
        /// padding is raised to at least 15% of the shorter side. Example: a 200x100 rect with
        /// padding 5 gives padding 15, a 70x70 square, top offset 15 and left offset 65.
        /// </summary>
        public static void CenterSquareControl(Control ctrl, Rectangle rect, int padding)
        {			
            // The asserts check the padding only in debug builds; release builds continue with
            // whatever sizes result.
            Debug.Assert(rect.Width >= 2 * padding);
            Debug.Assert(rect.Height >= 2 * padding);

            int squareSize = Math.Min(rect.Width, rect.Height);
            padding = (int)Math.Max(padding, squareSize * 0.15);
            squareSize -= 2 * padding;
            ctrl.Size = new Size(squareSize, squareSize);
            if (rect.Width > rect.Height)
            {
                ctrl.Top = rect.Top + padding;
                ctrl.Left = rect.Left + (rect.Width - ctrl.Width) / 2;
            }
            else
            {
                ctrl.Left = rect.Left + padding;
                ctrl.Top = rect.Top + (rect.Height - ctrl.Height) / 2;
            }			
        }

        public static void CenterControlInPanel(Control c, CaptionPanel panel)
        {
            // Keeps the control's size and centers it in the panel's body rectangle.
            Rectangle rect = CenterRectangle(c.Bounds, panel.BodyRectangle);
            c.SetBounds(rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static void CenterControlInParent(Control c)
        {
            // A control without a parent is left where it is.
            if (c.Parent == null)
                return;

            Rectangle rect = CenterRectangle(c.Bounds, c.Parent.ClientRectangle);
            c.SetBounds(rect.X, rect.Y, rect.Width, rect.Height);
        }

        /// <summary>
        /// Keeps the size of rectToCenter and centers it with integer division. When it is larger
        /// than rectWithin the offsets turn negative, so it overhangs on both sides.
        /// </summary>
        public static Rectangle CenterRectangle(Rectangle rectToCenter, Rectangle rectWithin)
        {
            return new Rectangle(
                rectWithin.X + (rectWithin.Width - rectToCenter.Width) / 2,
                rectWithin.Y + (rectWithin.Height - rectToCenter.Height) / 2,
                rectToCenter.Width,
                rectToCenter.Height);
        }

        /// <summary>
        /// Scales sz to the largest size that fits inside rectangle while keeping its aspect ratio,
        /// then centers it. Example: sz 400x300 in 1000x600 gives w 800 and h 750. Since h is over
        /// 600, h becomes 600 and w stays 800, and the result is offset by 100 horizontally and 0
        /// vertically.
        /// </summary>
        public static Rectangle FitAspect(Size sz, Rectangle rectangle)
        {
            int w = (int)((float)rectangle.Height * (float)sz.Width / (float)sz.Height);
            int h = (int)((float)rectangle.Width * (float)sz.Height / (float)sz.Width);

            if (h > rectangle.Height)
            {
                h = rectangle.Height;
                w = (int)((float)h * (float)sz.Width / (float)sz.Height);
            }

            if (w > rectangle.Width)
            {
                w = rectangle.Width;
                h = (int)((float)w * (float)sz.Height / (float)sz.Width);
            }

            return new Rectangle(
                rectangle.Left + (rectangle.Width - w) / 2,
                rectangle.Top + (rectangle.Height - h) / 2,
                w,
                h);
        }

        #endregion        

        #region image loading
        /// <summary>
        /// Builds a manifest resource name from this class's namespace, the IpfgForms.Resources
        /// folder and the given file name.
        /// </summary>
        public static string GetResourcePath(string name)
        {
            Type t = typeof(GuiTools);
            return t.Namespace + ".IpfgForms.Resources." + name;
        }

        public static Image GetImage(string imageName)
        {
            string url = GetResourcePath(imageName);
            // GetManifestResourceStream returns null for a name that is not embedded, and building
            // the bitmap from that fails.
            Stream stream = typeof(GuiTools).Assembly.GetManifestResourceStream(url);
            return new Bitmap(stream);
        }

        public static Icon GetIcon(string iconName)
        {
            string url = GetResourcePath(iconName);
            Icon res = new Icon(typeof(GuiTools).Assembly.GetManifestResourceStream(url));
            return res;
        }

        public static Icon AppIcon
        {
            get
            {
                // Loads a new icon from the resources of the assembly that holds SplashScreen on
                // every read; each caller owns the icon it gets.
                return new Icon(typeof(SplashScreen).Assembly.GetManifestResourceStream(typeof(SplashScreen).Namespace + ".App.ico"));
            }
        }

        public static System.Windows.Forms.Cursor GetCursor(string cursorName)
        {
            string url = GetResourcePath(cursorName);
            // The cursor is built from the stream inside the using block, which disposes the
            // stream afterwards.
            using (Stream stream = typeof(GuiTools).Assembly.GetManifestResourceStream(url))
            {
                return new Cursor(stream);
            }
        }
        #endregion

        /// <summary>
        /// Registry update Method
        /// </summary>
        /// <param name="keyPath">path to create,example: @"software\Vendor\Product\Component\"</param>
        /// <param name="keyName">name of key</param>
        /// <param name="keyValue">the value to write</param>
        public static void WriteRegistryKey(string keyPath, string keyName, object keyValue)
        {
            try
            {
                // CreateSubKey opens the path under the current user hive, or creates it if
                // missing, and SetValue then writes the named value there.
                RegistryKey userKey = Registry.CurrentUser;
                RegistryKey skey = userKey.CreateSubKey(keyPath);
                skey.SetValue(keyName, keyValue);
            }
            catch (Exception e)
            {
                object[] args = { keyName, keyPath };
                new ChinookBaseException("Unable to write the key name {0} in the registry key {1}.", e.InnerException, args);
            }
        }

        /// <summary>
        /// Processes the pending messages, optionally removing pending input messages
        /// </summary>
        public static void ProcessPendingMessages(bool bRemoveInput)
        {
            // Delegates to the WinAPI helper, which processes pending window messages, optionally
            // removing input messages.
            ZalleRo.AppPlatform.NoahIntegration.WinAPI.ProcessPendingMessages(bRemoveInput);
        }

        /// <summary>
        /// Removes the pending input messages (Mouse and Keyboard input)
        /// </summary>
        public static void RemovePendingInputMessages()
        {
            ZalleRo.AppPlatform.NoahIntegration.WinAPI.RemovePendingInputMessages();
        }       

        #region Pfg HIs

        /// <summary>
        /// Gets or sets wether the Pfg HIs have to be shown or not (user.config settings)
        /// </summary>
        public static bool ShowPfgHIs
        {
            get
            {
                // True only when lPfg is available and the user setting is on. The setter stores
                // the flag even when lPfg is unavailable.
                return IsLPfgAvailable && GuiConfig.GetBoolValue("HISelection.ShowPfgHIs", false);
            }
            set
            {
                GuiConfig.SetValue("HISelection.ShowPfgHIs", value);
            }
        }
        #endregion       

        #region lPfg

        /// <summary>
        /// Cached availability: 0 means not yet checked, 1 available, -1 not available. Once set,
        /// it is never reset, so the check runs once per process.
        /// </summary>
        private static int _nLPfgAvailable = 0;

        public static bool IsLPfgAvailable
        {
            get
            {
                if (_nLPfgAvailable == 0)
                {
                    bool bAvailable = false;
                    // Outside Noah 3, lPfg counts as available when a legacy path is configured.
                    // Under Noah 3 the context node's module info request decides. Without a
                    // request handler the result stays false and is cached as such.
                    if (!CommonData.IsNoah3)
                    {
                        bAvailable = LegacyPfgHandler.PfgPath.Length > 0;
                    }
                    else if (FittingUtils.FacadeRoot.GetContextNode().OnNoahModuleInfoRequest != null)
                    {
                        short moduleInfo = 5;
                        // The same value is passed as both constructor arguments; the request's
                        // Success flag gives the answer.
                        NoahModuleInfoRequestArgs args = new NoahModuleInfoRequestArgs(moduleInfo, moduleInfo);
                        FittingUtils.FacadeRoot.GetContextNode().OnNoahModuleInfoRequest(args);
                        bAvailable = args.Success;
                    }

                    _nLPfgAvailable = bAvailable ? 1 : -1;
                }

                return _nLPfgAvailable > 0;
            }
        }       

        #endregion lPfg

        #region PaintControl

        /// <summary>
        /// WM_PRINT asks a window to draw itself into a supplied device context. The flags request
        /// its non-client area, client area and child windows.
        /// </summary>
        const int WM_PRINT = 0x0317;
        const int PRF_CLIENT = 0x00000004;
        const int PRF_CHILDREN = 0x00000010;
        const int PRF_NON_CLIENT = 0x00000002;
        const int COMBINED_PRINTFLAGS = PRF_NON_CLIENT | PRF_CLIENT | PRF_CHILDREN;

        [DllImport("USER32.DLL")]
        static extern int SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, int lParam);

        /// <summary>
        /// Force immediate painting of a control
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="control"></param>
        public static void PaintControl(Graphics graphics, Control control)
        {
            // The control's window handle receives WM_PRINT, while the Graphics' device context is
            // the drawing target. ReleaseHdc must follow GetHdc before the Graphics object is used
            // again.
            IntPtr hDC = control.Handle;
            IntPtr formg = graphics.GetHdc();
            SendMessage(hDC, WM_PRINT, formg, COMBINED_PRINTFLAGS);
            graphics.ReleaseHdc(formg);
        }
        #endregion PaintControl
    }
}
