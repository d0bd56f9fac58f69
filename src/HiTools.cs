/*
 * Wraps Hi operations of the facade (CommonData.FacadeRoot) into static helpers that also drive
 * the dialogs around them: mute, emulation checks, detection, firmware-upgrade prompts, reading
 * the fitting from the Hi and the Insight workflow. DetectHI hands over to DoDetectHI, which loops
 * over detection, upgrade checks and result dialogs. ShowDetectionResult then branches into
 * AcceptHi or a ReadHi retry loop, and both can reset detection on failure. Per-side data sits in
 * two-element arrays indexed by Side.HorizontalIndex. The static _isAnyHiConnected flag is shared:
 * DoDetectHI sets it and IsAnyHiConnected reads it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.BusinessTypes.Feature;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Gui;

using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using Hipi = ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.FittingApp.Fentanix
{
	// Declared inside the namespace so that it is found before the namespace ZalleRo.FittingApp.SoundScenes.
	using SoundScenes = global::ZalleRo.AppPlatform.SoundScenes;

    /// <summary>
    /// Tools for Hi operation (Detect, Save, Read, and other status related features)
    /// </summary>
    public class HiTools
    {
        public static int WFDUpdateStatusTimeout = 6000;
        /// <summary>
        /// Checks if the current Side is muted
        /// </summary>
        /// <returns>True if Side is muted</returns>
        public static bool IsHiMuted(Side side)
        {
            // Delegates to the Hi node of the facade, and nothing is cached here, so each call
            // asks the node again.
            return CommonData.FacadeRoot.GetHiNode().IsHiMuted(side);
        }

        /// <summary>
        /// Mute current sides
        /// </summary>
        public static void MuteHi(IWorkflowContext workflowContext, Side side, bool bMute)
        {
            // The wait cursor and the Mute timing measurement both wrap the call, so both end even
            // when Mute throws.
            using (AppCursor.Wait())
            {
                using (new MeasureTime(MeasureTime.Types.Mute))
                {
                    try
                    {
                        CommonData.FacadeRoot.GetHiNode().Mute(ref workflowContext, side, bMute);
                    }
                    catch (Exception ex)
                    {
                        // Any failure is shown to the user and not rethrown, with a message key
                        // chosen by direction; a failed unmute reports "Msg.HiUnmuteFailed". The
                        // void return gives the caller no sign of success.
                        FittingTools.ShowResult(ex, side, bMute ? "Msg.HiMuteFailed" : "Msg.HiUnmuteFailed");
                    }
                }
            }
        }

        /// <summary>
        /// Checks if any Hi is in emulation mode
        /// </summary>
        public static bool IsEmulation(bool bDisplay)
        {
            // Returns true whenever the Hi node is in emulation mode; bDisplay only decides
            // whether the user is also shown the message.
            if (CommonData.FacadeRoot.GetHiNode().EmulationMode)
            {
                if (bDisplay)
                {
                    string sMessage = GuiStrings.GetString("Msg.NoCommunicationInEmulationMode",
                            "\n");

                    MsgBox.Show(sMessage, GuiStrings.GetString("Msg.CommError"),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Detect the Hi(s)
        /// Used for detection where target sides are not known yet
        /// </summary>
        public static DialogResult DetectHI(FittingDevice device)
        {
            try
            {
                return DoDetectHI(device);
            }
            catch (ChinookBaseException ex)
            {
                // Only ChinookBaseException is caught and turned into Abort after it is displayed;
                // other exception types propagate to the caller.
                FormException.Display(ex, String.Format("Detect did not work"));
                return DialogResult.Abort;
            }
        }

        /// <summary>
        /// Checks if any Hi should be upgraded during automatic detection
        /// </summary>
        public static bool IsFWUpgrade(DetectionResult detection, out bool bIsFWUpgradeDlgShown)
        {
            // Both arrays are indexed by Side.HorizontalIndex. A null entry in detectionResult
            // means nothing is reported for that side, and bUpgrade is set only for recommended
            // upgrades, never for mandatory ones.
            bool[] bUpgrade = new bool[2];
            FittingResult[] detectionResult = new FittingResult[2];
            bool isUpgradeMessageRequired = false;
            bool bUpgradeRequired = false;

            // Suppression of recommended upgrades is looked up per serial number on the current
            // patient's Hi node.
            ICurrentHiNode hiNode = CommonData.FacadeRoot.GetPatientNode().GetCurrentPatient().GetCurrentHiNode();
            bIsFWUpgradeDlgShown = false;

            foreach (Side side in Side.Sides)
            {
                // Mandatory takes precedence: a side flagged both mandatory and recommended gets
                // the mandatory text and forces a true result.
                if (detection.IsUpgradeMandatory[side.HorizontalIndex])
                {
                    string sText = GuiStrings.GetString(detection.HiName[side.HorizontalIndex]) + "\n\n" + GuiStrings.GetString("FirmwareUpgrade.MandatoryText");
                    detectionResult[side.HorizontalIndex] = new FittingResult(false, sText);
                    isUpgradeMessageRequired = true;
                    bUpgradeRequired = true;
                }
                else if ((detection.IsUpgradeRecommended[side.HorizontalIndex]) && !hiNode.IsRecommendedUpgradeSuppressed(detection.SerialNumber[side.HorizontalIndex]))
                {
                    // A recommended upgrade counts only if it is not suppressed for this serial
                    // number; a suppressed one falls through to the null entry.
                    bUpgrade[side.HorizontalIndex] = true;
                    string sText = GuiStrings.GetString(detection.HiName[side.HorizontalIndex]) + "\n\n" + GuiStrings.GetString("FirmwareUpgrade.RecommendedText");
                    detectionResult[side.HorizontalIndex] = new
                        FittingResult(true, sText);
                    isUpgradeMessageRequired = true;
                }
                else
                {
                    detectionResult[side.HorizontalIndex] = null;
                }
            }
            // Traced: left mandatory and right recommended shows the dialog and returns true; only
            // a recommended side returns whatever DisplayUpgradeStatus reports; no flagged side
            // shows nothing and returns false.
            if (isUpgradeMessageRequired)
            {
                string sCaptionText = GuiStrings.GetString("FirmwareUpgrade.Caption");
                bIsFWUpgradeDlgShown = FittingTools.DisplayUpgradeStatus(sCaptionText,detection, detectionResult, bUpgrade);
                if (bUpgradeRequired)
                {
                    return true;
                }
            
                return bIsFWUpgradeDlgShown;
            }

            // Reached only when no message was needed, which also means bUpgradeRequired is still
            // false here.
            return bUpgradeRequired;
        }

        private static DialogResult DoDetectHI(FittingDevice device)
        {
            // Starting at Retry makes the first pass detect. Retry reruns detection, while Yes
            // skips detection and shows the dialogs again with the previous detectionResult; any
            // other value ends the loop.
            DialogResult eRetCode = DialogResult.Retry;
            DetectionResult detectionResult = null;
            // Detection always targets both sides because the target sides are not known yet.
            Side sidesToDetect = new Side(Side.Both);

            IWorkflowContext workflowContext;
            List<TraceParam> traceCmdParam;

            while (eRetCode == DialogResult.Retry || eRetCode == DialogResult.Yes)
            {
                if (eRetCode == DialogResult.Retry)
                {
                    using (AppCursor.Wait())
                    {
                        using (new MeasureTime(MeasureTime.Types.DetectHi))
                        {
                            // Detect fills workflowContext through ref, so it is cleared before
                            // each attempt; the code below reads it for remaining sides and for
                            // the error result.
                            workflowContext = null;
                            detectionResult = CommonData.FacadeRoot.GetHiNode().Detect(ref workflowContext, device, sidesToDetect, true);
                            if (GuiConfig.LogAllFittingActions)
                            {
                                traceCmdParam = new List<IpfgFittingLogging.TraceParam>();
                                foreach (Side side in detectionResult.Side)
                                {
                                    traceCmdParam.Add(new IpfgFittingLogging.TraceParam("FittingDevice." + side.ToString(), new string[]{(detectionResult.DetectInfos[side.HorizontalIndex].FittingDevice).ToString()}));
                                    traceCmdParam.Add(new IpfgFittingLogging.TraceParam("HILabel." + side.ToString(), new string[]{(detectionResult.HiName[side.HorizontalIndex])}));
                                    IpfgFittingLogging.FALogHelper.TraceCommand("DetectionResult", null, traceCmdParam);
                                }
                            }

                            bool bIsFWUpgradeDlgShown = false;
                            // A true result ends detection with Ignore at once, skipping the
                            // result dialogs and the HiTypeChanged notification after the loop.
                            if (IsFWUpgrade(detectionResult, out bIsFWUpgradeDlgShown))
                            {
                                return DialogResult.Ignore;
                            }

                            // When the node asks for an action but no side remains in the
                            // workflow, the error is shown and the loop ends; eRetCode is still
                            // Retry then, so that is what the caller receives.
                            if (detectionResult.Action != DetectAction.None &&
                              !workflowContext.HasRemainingSides(sidesToDetect))
                            {
                                FittingTools.ShowResult(workflowContext.Result, sidesToDetect, "Msg.CommError");
                                break;
                            }

                            // If either side carries the legacy label and the legacy handler
                            // launches, detection ends with eRetCode still Retry; if the launch
                            // returns false, the normal dialogs follow.
                            if ((detectionResult.HiName[0] == "Msg.LegacyHi" || detectionResult.HiName[1] == "Msg.LegacyHi"))
                            {
                                if (CommonData.LPfgHandler.LaunchPfg())
                                    break;
                            }
                            
                        }
                    } // cursor end
                }

                // The failure dialog is used for an emulation mismatch or an empty detect-info
                // collection; a null collection does not count as empty and goes to
                // ShowDetectionResult.
                if((detectionResult.SituationID == DetectSituation.EmulationNotEqual) || 
                    ((detectionResult.DetectInfoCollection != null)
                    && (((ICollection)detectionResult.DetectInfoCollection).Count == 0)))
                {
                    eRetCode = GuiTools.ShowDetectionFailed(detectionResult,sidesToDetect);
                }
                else
                {
                    eRetCode = ShowDetectionResult(detectionResult, sidesToDetect);
                }

                // The flag is set only on OK with a Success situation; nothing in this class sets
                // it back to false.
                if ((DialogResult.OK == eRetCode) && (detectionResult.SituationID == DetectSituation.Success))
                    _isAnyHiConnected = true;
            }

            // Reached on every exit from the loop except the Ignore return.
            CommonData.NotifyUpdateScreens(Command.HiTypeChanged);
            return eRetCode;
        }

        public static DialogResult ShowDetectionResult(DetectionResult detectionResult, Side side)
        {
            // The return value steers DoDetectHI: Retry makes it detect again, Yes shows the
            // dialogs again without detecting, and any other value ends it.
            DialogResult eRetCode = DialogResult.None;
            DetectAction action = detectionResult.Action;

            // The result dialog is shown on success or when the node requests no action; any other
            // combination goes straight to the failure dialog at the end.
            if ((detectionResult.SituationID == DetectSituation.Success) || (action == DetectAction.None))
            {
                using (FormUnifiedDetectionOk frmDetecOk = new FormUnifiedDetectionOk())
                {
                    frmDetecOk.IsAvailableDataLoggingValid = detectionResult.IsAvailableDataLoggingValid;
                    // Without a detect-info collection the dialog is initialized from the whole
                    // detection result, otherwise from the collection.
                    if (detectionResult.DetectInfoCollection == null)
                        frmDetecOk.InitializeForm(detectionResult);
                    else
                        frmDetecOk.InitializeForm(detectionResult.DetectInfoCollection);

                    frmDetecOk.ShowDialog();

                    // From here on the user's choice in the dialog, not the node's action, decides
                    // the branch.
                    action = frmDetecOk.Action;

                    // there may be a new pair assigned
                    if ((action == DetectAction.Accept) || (action == DetectAction.ReadFromHi))
                    {
                        // For Accept and ReadFromHi the pair chosen in the dialog is assigned, and
                        // the returned result replaces the original, so the steps below work on
                        // the assigned pair.
                        detectionResult =
                            CommonData.FacadeRoot.GetHiNode().AssignHiPair(frmDetecOk.FinalDetectInfoArray,
                                null,
                                action);
                    }
                }

                switch (action)
                {
                    case DetectAction.Accept:
                        // AcceptHi returns Retry when a new Hi is connected, which makes
                        // DoDetectHI detect again.
                        return AcceptHi(detectionResult);

                    case DetectAction.ReadFromHi:
                        ReadNvmResult readNvmResult = null;
                        // Loops only to repeat a read that failed because formatting is required.
                        while (true)
                        {
                            using (new MeasureTime(MeasureTime.Types.ReadFittngFromHi))
                            {
                                // For an unsupported Hi the pair is accepted first, and a
                                // cancelled accept ends the whole method with Cancel.
                                bool bLegacyHI = IsLegacyHI(detectionResult);
                                if (bLegacyHI)
                                {
                                    if (AcceptHi(detectionResult) == DialogResult.Cancel)
                                        return DialogResult.Cancel;
                                }
                                readNvmResult = ReadHi(detectionResult);
                                if (bLegacyHI && readNvmResult.SituationID == ReadNvmSituation.Success)
                                    return DialogResult.OK;
                            }

                            // Shows the read outcome; Cancel leaves the loop, and the method still
                            // returns OK after it.
                            eRetCode = FittingTools.ShowResult(readNvmResult);
                            if (eRetCode == DialogResult.Cancel)
                                break;

                            // retry required for the formatting
                            if ((readNvmResult.Exception[0] != null) && (readNvmResult.Exception[0].Message.Equals("Msg.FormattingRequired")))
                                continue;

                            // As with index 0 above, a "Msg.FormattingRequired" message on index 1
                            // reruns the read and shows the result again; any other outcome ends
                            // the loop.
                            if ((readNvmResult.Exception[1] != null) && (readNvmResult.Exception[1].Message.Equals("Msg.FormattingRequired")))
                                continue;

                            break;
                        }

                        return DialogResult.OK;

                    case DetectAction.Cancel:
                        return DialogResult.Cancel;

                    case DetectAction.Redetect:
                        return DialogResult.Retry;

                    default: // detect canceled                            
                        // Any other action, for example the dialog closed without a choice,
                        // releases both sides in the coordinator and resets detection before
                        // returning Cancel.
                        Hipi.IHipCoordinator hipCoordinator = Hipi.HipCoordinatorAccess.HipCoordinatorIf;
                        hipCoordinator.DeassignSide(Side.Both);
                        CommonData.HiNode.ResetDetection(Side.Both);
                        return DialogResult.Cancel;
                }
            }

            // Reached when detection did not succeed and an action other than None is pending.
            DialogResult eWarningResult = GuiTools.ShowDetectionFailed(detectionResult, side);
            return eWarningResult;
        }

        public static DialogResult AcceptHi(DetectionResult detectionResult)
        {
            using (AppCursor.Wait())
            {
                try
                {
                    // Stores the detected product IDs as the current ones; a false return counts
                    // as cancelled with no further message.
                    bool succeeded = CommonData.SetCurrentHiProductIDs(null, detectionResult.Side, detectionResult.HiProductID, CommonData.CurrentHiProductIDs, true);
                    if (!succeeded)
                    {
                        return DialogResult.Cancel;
                    }
                }
                catch (BiException p_ex)
                {
                    // A BiException resets detection for both sides, then shows the error under
                    // "Msg.Cancelled".
                    CommonData.HiNode.ResetDetection(Side.Both);
                    FittingTools.ShowResult(p_ex.Result, detectionResult.Side, "Msg.Cancelled");
                    return DialogResult.Cancel;
                }
                catch (Hipi.NewHiConnectedException)
                {
                    // A newly connected Hi yields Retry, which ShowDetectionResult passes back to
                    // DoDetectHI for a new detection.
                    return DialogResult.Retry;
                }

                // An unsupported Hi returns OK without opening the fitting popup.
                if (IsLegacyHI(detectionResult))
                    return DialogResult.OK;
            }

            // Runs after the wait cursor scope has ended.
            HiTools.OpenFittingPopup(false);
            return DialogResult.OK;
        }

        private static ReadNvmResult ReadHi(DetectionResult detectionResult)
        {
            ReadNvmResult readNvmResult = null;

            using (AppCursor.Wait())
            {
                // A supported Hi has its fitting read for the detected sides. An unsupported one
                // launches the legacy handler instead, and its result is None after a launch or
                // AccessDenied otherwise, never Success.
                if (!IsLegacyHI(detectionResult))
                {
                    readNvmResult = FittingTools.ReadFitting(null, MainFrame.Instance, detectionResult.Side);
                }
                else
                {
                    readNvmResult = new ReadNvmResult();
                    if (CommonData.LPfgHandler.LaunchPfg())
                        readNvmResult.SituationID = ReadNvmSituation.None;
                    else
                        readNvmResult.SituationID = ReadNvmSituation.AccessDenied;
                }

                // Only a successful read applies the compatibility fix and refreshes selection and
                // screens; any other outcome, including a null result, resets detection for both
                // sides.
                if ((readNvmResult != null) && (readNvmResult.SituationID == ReadNvmSituation.Success))
                {
                    ResolveCompatiblityOldAppVersions();

                    CommonData.RefreshHiSelection();
                    CommonData.NotifyUpdateScreens(Command.PatientChange);
                }
                else
                {
                    CommonData.HiNode.ResetDetection(Side.Both);
                }
            }
            return readNvmResult;
        }

        /// <summary>
        /// This Method checks if one of the devices is not configurable but was
        /// configured using an older application version that had this behaviour
        /// 
        /// Limitation: ExtendedRangeEnabled is only ModelFamily based. 
        /// It is not (yet) Side based.
        /// 
        /// Action: The extended range is disabled
        /// </summary>
        private static void ResolveCompatiblityOldAppVersions()
        {
            Side currentSide;

            foreach (Side p_side in Side.Sides)
            {
                currentSide = p_side as Side;
                // Sides without a current fitting are skipped.
                IFittingNode currentFitting = FittingUtils.CurrentPatient.GetCurrentFitting(currentSide);

                if (currentFitting != null)
                {
                    //Check if the version is lower then 1.1.6.0
                    CommonTools.VersionInt version = new CommonTools.VersionInt(1, 1, 6, 0);

                    if (currentFitting.IsHiFittedWithOldAppVersion(version))
                    {
                        // Note: this is not an exact solution because the RangEnabled is only
                        // ModelFamily based but not Side base
                        currentFitting.ExtendedRangeEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if any of the detected Hi is not supported by this application version
        /// </summary>
        private static bool IsLegacyHI(DetectionResult detectionResult)
        {
            // One unsupported side is enough to treat the whole pair as legacy.
            return (IsLegacyHIID(detectionResult.HiProductID[0]) || IsLegacyHIID(detectionResult.HiProductID[1]));
        }

        /// <summary>
        /// Checks if the given Hi is not supported by this application version
        /// </summary>
        private static bool IsLegacyHIID(string HiProductID)
        {
            // Empty IDs and IDs unknown to the selection node count as supported, so only a known
            // product flagged as unsupported returns true.
            if (HiProductID == null || HiProductID.Length == 0)
                return false;

            IHiSelectionInfo hiSelectionSpecifier = CommonData.FacadeRoot.GetSelectionNode().GetHiSelection().QueryHISelectionInfo(HiProductID);

            if (hiSelectionSpecifier == null)
                return false;

            return (!hiSelectionSpecifier.IsHISupportedInFENTANIX);
        }

        #region TryDetect

        /// <summary>
        /// returns true if a Hi is available
        /// </summary>
        /// <returns></returns>
        public static bool IsAnyHiConnected()
        {
            // Starts false and becomes true only through DoDetectHI.
            return _isAnyHiConnected;
        }

        private static bool _isAnyHiConnected = false;

        #endregion TryDetect

        #region toolbar and menu buttons
        /// <summary>
        /// Opens the fitting popup menu
        /// </summary>
        public static void OpenFittingPopup(bool openSelected)
        {
        }

        /// <summary>
        /// Starts Savia Insight
        /// </summary>
        public static void SaviaInsight()
        {
            //Start insight without opening a screen
            bool[] enableFlags = new bool[2];
            // enableFlags marks sides with a current fitting; a fitting only on the left gives a
            // Side with just the left set, and Insight is prepared for that side alone.
            foreach (Side side in new Side(Side.Both))
                enableFlags[side.HorizontalIndex] = (FittingUtils.CurrentPatient.GetCurrentFitting(side) != null);

            Side sides = new Side(enableFlags);
            // A cancelled workflow ends here without a message; otherwise EnterInsight decides
            // between showing Insight and reporting the result.
            IWorkflowContext workflowContext = CommonData.FacadeRoot.PrepareWorkflow(TaskGroupDefinition.Insight, sides, false, true);

            if (!workflowContext.IsCancelled)
            {
                if (EnterInsight(workflowContext, sides))
                {
                    DoInsight(workflowContext);
                    MainFormManager.Instance.CurrentForm.Reload();
                }
                else
                    FittingTools.ShowResult(workflowContext.Result, sides, "Insight.ApplicationTitle");
            }
        }

        private static bool EnterInsight(IWorkflowContext workflowContext, Side sides)
        {
            bool bOK = false;

            // A non-success result still lets Insight open unless some side failed for a reason
            // other than no Hi connected or lost driver communication.
            if (workflowContext.Result.SituationID == BiResult.Situation.Success)
                bOK = true;  // everything is okay. This is the normal success situation
            else
            {
                bool[] bFailedSides = new bool[2];

                foreach (Side side in sides)
                {
                    if (workflowContext.Result.ex[side.HorizontalIndex] != null)
                    {
                        // A side counts as failed only when its exception has a non-empty message
                        // containing neither key; a null exception or empty message is ignored.
                        // Left "Msg.NoHiConnected" with right null gives true.
                        if (!string.IsNullOrEmpty(
                            workflowContext.Result.ex[side.HorizontalIndex].Message) &&
                            (!workflowContext.Result.ex[side.HorizontalIndex].Message.Contains("Msg.NoHiConnected")) &&
                            (!workflowContext.Result.ex[side.HorizontalIndex].Message.Contains("Msg.HiDriverCommunicationLost")))
                        {
                            bFailedSides[side.HorizontalIndex] = true;
                        }
                    }
                }
                bOK = !(bFailedSides[0] || bFailedSides[1]);
            }
            return bOK;
        }

        private static void DoInsight(IWorkflowContext workflowContext)
        {
            // a save maybe required
            CheckSaveToHi(workflowContext);

            // show it
            ShowInsight(workflowContext);
        }

        private static void CheckSaveToHi(IWorkflowContext workflowContext)
        {
            // Only sides still remaining in the workflow for the context side are considered, and
            // of those only the ones the patient reports as needing a save to the Hi.
            Side insightSides = workflowContext.RemainingSides(workflowContext.ContextSide);
            Save saveRequired = FittingUtils.CurrentPatient.QuerySave();

            bool[] enable = new bool[2];
            foreach (Side side in insightSides)
            {
                enable[side.HorizontalIndex] = saveRequired.Hi[side.HorizontalIndex];
            }

            Side saveSides = new Side(enable);

            // With no side needing a save, nothing is written.
            if (saveSides != Side.NotSet)
            {
                try
                {
                    // The volume correction check runs first and SaveNvm second, both inside the
                    // SaveAndReadHi command scope, which is disposed after them.
                    using (CommonData.FacadeRoot.Command(Command.SaveAndReadHi, saveSides, false))
                    {
                        DataLoggingTools.CheckForApplyLearntAverageVolCorr(workflowContext, saveSides, true);

                        FittingUtils.CurrentPatient.GetCurrentHiNode().SaveNvm(ref workflowContext, saveSides);
                    }
                }
                catch (BiException exception)
                {
                    // Save failures are recorded per side on the workflow context and not
                    // rethrown, so DoInsight still goes on to show Insight.
                    foreach (Side side in saveSides)
                    {
                        if (exception.Result.ex[side.HorizontalIndex] != null)
                            workflowContext.RememberProblem(exception.Result.ex[side.HorizontalIndex], side);
                    }
                }
            }
        }

        private static void CheckAccessories()
        {
            // Returns early when IsHongkongLike is set.
            if (GuiOption.IsHongkongLike)
                return;

            // Any exception in this check is swallowed, so the caller never sees it.
            try
            {
                Hipi.IWirelessB wireless =
                    FittingUtils.CurrentFitting.GetFeature(typeof(Hipi.IWirelessB)) as Hipi.IWirelessB;
                // The reminder needs a wireless feature whose mode differs from the localized
                // "Text.Off" string and directional listening support; then any MyPilot accessory
                // needing a save triggers one message.
                if (
                    (wireless != null) &&
                    (wireless.Mode.Value != GuiStrings.GetString("Text.Off")) &&
                    (Insight.Utilities.IsDirectionalListeningSupported))
                {
                    bool isSet = false;
                    foreach (IAccessoryNode accessory in CommonData.AccessoryManagerNode.GetAccessories("MyPilot"))
                    {
                        if (accessory.NeedsToBeSaved())
                            isSet = true;
                    }
                    if (isSet)
                    {
                        MsgBox.Show(GuiStrings.GetString("Insight.ErrorInsightAccessory"),
                            GuiStrings.GetString("Insight.ApplicationTitle"),
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch
            {
            }
        }

        private static void ShowInsight(IWorkflowContext workflowContext)
        {
            string currentScene = null;
            SoundScenes.CategoryItem currentCategory = null;

            // Scene and category are remembered and playback stopped before Insight opens; without
            // a scene manager nothing is captured and nothing is restored.
            if (SoundScenes.SceneManager.Instance != null)
            {
                currentScene = SoundScenes.SceneManager.Instance.SceneSelector.SelectedSceneName;
                currentCategory = SoundScenes.SceneManager.Instance.SceneSelector.SelectedCategory;
                SoundScenes.SceneManager.Instance.ScenePlayer.Stop();
            }

            Side contextSide = workflowContext.ContextSide;

            WinHelper.ProcessPendingMessages(true);

            using (AppCursor.Wait())
            {
                try
                {
                    using (FormInsight insight = new FormInsight(contextSide, workflowContext))
                    {
                        // The form is shown only when it reports being initialized, and it is
                        // disposed either way.
                        if (insight.Initialized)
                        {
                            insight.ShowDialog(MainFrame.Instance);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors while creating or showing the form go to a message box, and the scene
                    // restore and logging below still run.
                    MsgBox.Show(GuiTools.FormatMessage(ex), "Insight", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Restore is skipped when no scene name was captured; the category is set before the
            // scene name.
            if (currentScene != null)
            {
                SoundScenes.SceneManager.Instance.SceneSelector.SelectedCategory = currentCategory;
                SoundScenes.SceneManager.Instance.SceneSelector.SelectedSceneName = currentScene;
            }

            FALogShowInsight();
        }
        #endregion

        /// <summary>
        /// Hi may be in emulation mode
        /// </summary>
        public static bool EmulationMode
        {
            get
            {
                // Same check as IsEmulation(false), without any message.
                return CommonData.FacadeRoot.GetHiNode().EmulationMode;
            }
        }

        /// <summary>
        /// Display the firmware upgrade not initialized message
        /// </summary>
        public static DialogResult ShowFirmwareUpgradeMsg()
        {
            //Show message with OK and Cancel Button
            string sMsg = GuiStrings.GetString("FirmwareUpgrade.RequiredForFeature") + "\n" +
                      GuiStrings.GetString("FirmwareUpgrade.UpgradeFromInstrumentScreen") + "\n\n" +
                      GuiStrings.GetString("FirmwareUpgrade.UpgradeStartText");

            // The "ask next time" choice from the box is discarded; only the dialog result is
            // returned.
            bool nextTimeAsk = false;
            return ResultBox.ShowUpgradeResult(GuiStrings.GetString("FirmwareUpgrade.Caption"), sMsg,
                   ResultBoxUpgradeButtons.UpgradeRequiredForFeature,
                   ResultBoxDefaultButton.Button1, out nextTimeAsk);

        }

        /// <summary>
        /// Do the firmware upgrade for the feature
        /// </summary>
        public static void DoFirmwareUpgrade4Feature()
        {
            // A fresh two-element array is passed, so both entries are false, unlike DoFormatHi,
            // which forwards the caller's flags.
            bool[] bFormat = new bool[2];
            //First select the instrument form
            Commands.Execute(Commands.CmdSelectForm, typeof(FormInstrument));

            //Start the Firmware upgrade
            Commands.Execute(Commands.CmdFirmwareUpgrade, typeof(FormFirmwareUpgrade), bFormat);
        }

        /// <summary>
        /// Do the firmware upgrade for the hi if needed (format without question)
        /// </summary>
        public static void DoFormatHi(bool[] bFormat)
        {
            //First select the instrument form
            Commands.Execute(Commands.CmdSelectForm, typeof(FormInstrument));

            //Start the Firmware upgrade
            Commands.Execute(Commands.CmdFirmwareUpgrade, typeof(FormFirmwareUpgrade), bFormat);
        }
        
        /// <summary>
        /// Do the firmware upgrade for the hi if needed (ask before continue the operation) 
        /// </summary>
        public static DialogResult DoAutoFormatHi(ReadNvmResult biResult, bool[] bFormat, bool isSaveOperation)
        {
            // The single-element array is an output slot the command fills; left untouched, the
            // method returns DialogResult.None, the array's default.
            DialogResult[] eAutoFormatResult = new DialogResult[1];
            Commands.Execute(Commands.CmdAutoFirmwareUpgrade, typeof(FormFirmwareUpgrade), bFormat, biResult, isSaveOperation, eAutoFormatResult);

            return eAutoFormatResult[0];
            
        }

        /// <summary>
        /// Return the battery level of the fitting device
        /// </summary>
        public static BatteryLevel GetFitDevBatteryLevel(FittingDevice fittingDevice)
        {
            return CommonData.FacadeRoot.GetHiDriverNode().GetFitDevBatteryLevel(fittingDevice);
        }

        /// <summary>
        /// get if fitting device connected 
        /// </summary>
        public static bool IsDeviceConnected(FittingDevice fittingDevice)
        {
            return CommonData.FacadeRoot.GetHiDriverNode().IsDeviceConnected(fittingDevice);
        }

        public static void BeepHI(string serialNumber)
        {
            CommonData.FacadeRoot.GetHiNode().BeepHI(serialNumber);
        }

        /// <summary>
        /// Gets the connection quality of the given side
        /// </summary>
        public static ConnectionQoL GetHIConnectionQuality(Side side)
        {
            // Stays UNDEFINED without a detection result, for devices other than HI_WA01, or when
            // no channel reports a value.
            ConnectionQoL quality = ConnectionQoL.UNDEFINED;

            DetectionResult detectResult = CommonData.HiNode.GetDetectionResult();
            if (detectResult != null)
            {
                if (detectResult.Device == FittingDevice.HI_WA01)
                {
                    // Exceptions are swallowed and the minimum found so far is returned.
                    try
                    {
                        foreach (Side sd in side)
                        {
                            ConnectionQoL tmpQuality = ConnectionQoL.UNDEFINED;
                            // Any side other than Left maps to the right component.
                            string componentName = sd == Side.Left ? ComponentInstanceName.HipLeft : ComponentInstanceName.HipRight;
                            if (ComponentManager.TheManager.ComponentExists(componentName))
                            {
                                ZalleRo.AppFramework.Utils.ComponentManagement.IComponent component = ComponentManager.TheManager.GetComponent(componentName);
                                Hipi.IHI ihi = component.GetInterface("IHI") as Hipi.IHI;
                                tmpQuality = ihi.ConnectionQuality;
                            }

                            // Use "min" quality of 2 channels
                            if (tmpQuality > ConnectionQoL.UNDEFINED)
                            {
                                // Values at or below UNDEFINED are ignored, so a channel without
                                // data never lowers the result; if only one channel reports, its
                                // value is returned. The comparison follows the enum's numeric
                                // order.
                                if (quality == ConnectionQoL.UNDEFINED || tmpQuality < quality)
                                {
                                    quality = tmpQuality;
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return quality;
        }

        private static void FALogShowInsight()
        {
            try
            {
                // Logging failures are swallowed so they cannot interrupt the Insight flow.
                if (GuiConfig.LogAllFittingActions)
                    IpfgFittingLogging.FittingLoggingGuiWorkflow.TriggerAssessmentFirstOnly("Insight");
            }
            catch { }
        }
    }

    #region FeatureEnabled on Instrument statustip

    /// <summary>
    /// feature enabled event arguments
    /// </summary>
    public class FeatureEnabledChangedEventArgs : EventArgs
    {
        /// <summary>
        /// feature enabled value
        /// </summary>
        public readonly bool Enabled;

        /// <summary>
        /// class constructore
        /// </summary>
        public FeatureEnabledChangedEventArgs(bool enabled)
        {
            // Enabled is readonly and set only here, so an instance does not change after
            // construction.
            this.Enabled = enabled;
        }
    }

    #endregion
}
