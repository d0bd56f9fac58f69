using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.AppEnvironment;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.NoahIntegration;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
    /// <summary>
    /// Static coordinator of one fitting-logging session at a time: it opens the action trace,
    /// writes patient and device dumps, shows the start and end questionnaires and, on session end,
    /// moves the session's files from the logging folder to the completed folder. All state is
    /// static, so only one session, patient and header can exist per process.
    /// </summary>
    public class FittingLoggingGuiWorkflow
    {
        private static bool _IsSessionRunning = false;
        private static bool _IsAssessmentStarted = false;
        private static bool _IsFALogRunning = false;
        private static bool _LogFittingStatus = false;
        private static bool _LogAllFittingActions = false;
        private static bool _WasLogAllFittingActions = false;
        private const string _verifyLegal = "ZIP_PASSWORD_PLACEHOLDER";

        private static string _CurrentPatientNumber;
        private static string _CurrentPatientName;
        private static DateTime _sessionStart;
        private static string _sessionId;

        private static FileSetHeaderManager _FileSetHeaderManger;
        // just to prevent it from being garbage collected
        private static FileTransferStatusDialog _FileTransferStatusDialog;

        // just to suppress unnecessary log messages
        private static WFDStatusEventArgs _WFDStatusEventArgsPrev = null;

        /// <summary>
        /// Deletes all files from temp-logging-dir
        /// (usually leftovers from crashes etc.)
        /// </summary>
        private static void DeleteAllTempLogFiles()
        {
            DeleteLogFiles(FLogFileTools.GetLogDir(FLogStatus.Logging));
        }

        /// <summary>
        /// Deletes all files from logging- and completed-dir
        /// </summary>
        private static void DeleteAllLogFiles()
        {
            DeleteLogFiles(FLogFileTools.GetLogDir(FLogStatus.Logging));
            DeleteLogFiles(FLogFileTools.GetLogDir(FLogStatus.Logged));
        }

        private static void DeleteLogFiles(string dir)
        {
            string[] files = System.IO.Directory.GetFiles(dir);
            for (int idx = 0; idx < files.Length; ++idx)
            {
                try
                {
                    System.IO.File.Delete(files[idx]);
                }
                catch (Exception ex)
                {
                    ExceptionMsgBuilder.LogExceptionMessage("File.Delete failed", ex);
                }
            }
        }

        private static void MoveFiles(string srcDir, string destDir, string fnameSubstring)
        {
            string[] files = System.IO.Directory.GetFiles(srcDir);

            foreach (string f in files)
            {
                if (f.Contains(fnameSubstring))
                {
                    string fname = Path.GetFileName(f);
                    try
                    {
                        if (!Directory.Exists(destDir))
                            Directory.CreateDirectory(destDir);
                        string newPath = Path.Combine(destDir, fname);
                        if (File.Exists(newPath))
                            File.Delete(newPath);
                        System.IO.File.Move(Path.Combine(srcDir, fname), Path.Combine(destDir, fname));
                    }
                    catch (Exception ex)
                    {
                        ExceptionMsgBuilder.LogExceptionMessage("MoveFile failed", ex);
                    }
                }
            }
        }

        public static string GetLogFileName(FLogFileType flogType) 
        {
            return GetLogFileName(flogType, Trigger.None.ToString());
        }

        private static string GetLogFileName(FLogFileType flogType, Trigger trigger, string patientFilePrefix)
        {
            return GetLogFileName(flogType, trigger, null, patientFilePrefix);
        }

        private static string GetLogFileName(FLogFileType flogType, Trigger trigger, string extraTrigger, string patientFilePrefix)
        {
            return GetLogFileName(flogType, trigger.ToString(), extraTrigger, patientFilePrefix, Side.NotSet);
        }

        private static string GetLogFileName(FLogFileType flogType, string trigger) 
        {
            return GetLogFileName(flogType, trigger, null, null, Side.NotSet);
        }

        private static string GetLogFileName(FLogFileType flogType, string trigger, string extraTrigger, string patientFilePrefix, Side side)
        {
            string postfix;
            switch (flogType)
            {
                case FLogFileType.FSLog:
                    postfix = ".iPFG";
                    break;
                case FLogFileType.DumpPat:
                case FLogFileType.DumpHi:
                    postfix = ".txt";
                    break;
                case FLogFileType.Undef:
                    // Undef produces the bare base name with no type and no extension.
                    // HasFiles(Undef) relies on this so that its wildcard matches every file of
                    // the current set.
                    postfix = ""; // without postfix!
                    break;
                default:
                    postfix = ".xml";
                    break;
            }

            // prepare trigger ID
            string triggerID = "";
            if (trigger != Trigger.None.ToString())
            {
                triggerID = "_" + trigger;
                if (!String.IsNullOrEmpty(extraTrigger))
                    triggerID += extraTrigger;
            }

            // prepare side ID
            string sideID = "";
            if (side == Side.Left || side == Side.Right)
                sideID = "_" + side;

            // prepare FLog type string
            string flogTypeStr = "";
            if (flogType != FLogFileType.Undef)
                flogTypeStr = flogType.ToString();

            // Name layout is base + type + "_" trigger + extra + "_" side + extension. For
            // example, DumpPat with trigger Precalc and extra "2" gives
            // "..._DumpPat_Precalc2.txt". The trigger part is added only when the trigger is not
            // None, and the side part only for Left or Right.
            return GetLogFileNameCommonBase(patientFilePrefix) + flogTypeStr + triggerID + sideID + postfix;
        }

        private static string GetSetFileName()
        {
            return GetSetFileName(null);
        }

        private static string GetSetFileName(string patientFilePrefix)
        {
            if (!String.IsNullOrEmpty(patientFilePrefix))
                return patientFilePrefix;

            // Both parts must be non-empty. Otherwise the base name is empty, and every file of
            // the set shares only the "_" start.
            if (!String.IsNullOrEmpty(FALogInfoHelper.UniqueSystemID) && !String.IsNullOrEmpty(_sessionId))
                return FALogInfoHelper.UniqueSystemID + '_' + _sessionId;

            return String.Empty;
        }

        private static string GetLogFileNameCommonBase(string patientFilePrefix)
        {
            string commonBaseFName = GetSetFileName(patientFilePrefix);
            // '_' separates the type from a session-based base name, and '&' separates it from a
            // caller-supplied prefix. For example, system ID "ABC" and session "20100114131245"
            // give "ABC_20100114131245_FALog.xml", while prefix "P1" gives "P1&FSLog_Start.iPFG".
            // If neither the prefix nor the system ID and session ID are set, the name starts with
            // just "_".
            if (String.IsNullOrEmpty(patientFilePrefix))
                commonBaseFName += '_';
            else
                commonBaseFName += '&';

            return Path.Combine(FLogFileTools.GetLogDir(FLogStatus.Logging), commonBaseFName);
        }

        /// <summary>
        /// returns name of fitting assessment config file for current trigger;
        /// if an active FA (sub)set is configured, the file is looked up in that set;
        /// if the specific file is not found, the function returns an empty string
        /// </summary>
        private static string GetAssessementConfigFileName(string trigger)
        {
            string cfgFileBase = GuiConfig.GetValue("FittingLogging.AssessmentConfigFile", "FittingAssessmentConfig.xml");

            // The trigger goes directly before ".xml": "FittingAssessmentConfig.xml" with trigger
            // "End" becomes "FittingAssessmentConfigEnd.xml". The configured name must contain
            // ".xml", because IndexOf returns -1 otherwise and Insert then throws.
            cfgFileBase = cfgFileBase.Insert(cfgFileBase.IndexOf(".xml"), trigger);

            string faCfgFile = "";
            
            // if it's an FA (sub)set, try to find the config file in that dir
            string activeFAset = GuiConfig.GetValue("FittingLogging.ActiveAssessmentSet", "");
            // A configured set name is used only if its folder exists. Otherwise the lookup falls
            // back to the standard config directory. If no file exists in the chosen place, the
            // result is "" and no questionnaire is shown.
            if (activeFAset != "")
            {
                // .....Config\Customizable config\FLog\FAS\
                string configDir = ApplicationEnvironment.Instance.CustomizableConfigDirectory;
                string assSetDir = configDir + @"\FLog\FAS\" + activeFAset;
                if (Directory.Exists(assSetDir))
                    faCfgFile = Path.Combine(assSetDir, cfgFileBase);
            }


            // "normal" standard config dir
            if (faCfgFile == "")
                faCfgFile = Path.Combine(ApplicationEnvironment.Instance.ConfigDirectory, cfgFileBase);
            
            // if the file (no matter in which dir) does not exist -> return ""
            if (!File.Exists(faCfgFile)) 
                return "";

            return faCfgFile;
        }

        private static void SuperviseFolderSize()
        {
            // check for "Completed" dir only
            long maxLogSizeByte = GuiConfig.FittingLoggingMaxLogSizeMB * 1024L * 1024L;
            if (FLogFileTools.GetLoggedFilesSize() > maxLogSizeByte)
            {
                using (FormFLogSizeLimit dlg = new FormFLogSizeLimit())
                {
                    dlg.ShowDialog();
                }
            }
        }

        private static bool IsClientSelection(IFormBase form)
        {
            return form is FormClientData || form is FormClientList || form is FormClientEntry;
        }

        private static bool IsClientSelection(System.Type type)
        {
            return type == typeof(FormClientData) || type == typeof(FormClientList) || type == typeof(FormClientEntry);
        }

        // Step 1 (open evt. previous session!)
        //    LogAllFittingActions config option!
        //    Client-data or front page?
        //    CurrentPatientNumber != null -> StartSession
        // 
        public static void StartSession()
        {
            StartSession2(null);
        }
        public static void StartSession2(string patientFilePrefix)
        {
            // as long as there is no patient, there is no session
            if (FittingUtils.CurrentPatient == null)
                return;

            IPersonalData pd = FittingUtils.CurrentPatient.GetPersonalData();

            StartSession(pd.PatientNumber, pd.LastName + " " + pd.FirstName, patientFilePrefix);
        }

        public static void StartSession(string patientNumber, string patientName)
        {
            StartSession(patientNumber, patientName, null);
        }
        public static void StartSession(string patientNumber, string patientName, string patientFilePrefix)
        {
            // if there should not be any logging, do nothing
            // (3 new config options)
            if (!CurPatFLogConfig.LogAllFittingActions)
                return;
            
            SuperviseFolderSize();

            // if there is already a session running but the Current patient has changed (we are not editing a patient file), 
            // so we must first finish the current session (e.g. for writing out consecutive numbers on 
            // iPFG-file names in a session)
            if (_IsSessionRunning && _CurrentPatientNumber != patientNumber) 
                EndSession(_CurrentPatientNumber, _CurrentPatientName);

            // if there is no running session, start one
            // (if there is a previous session, end it before!)
            if (!_IsSessionRunning)
            {
                _CurrentPatientNumber = patientNumber;
                _CurrentPatientName = patientName;
                _sessionStart = DateTime.Now;
                // The ID has second resolution, for example 20100114131245. It becomes part of
                // every file name and is the substring MoveFiles uses to pick this session's
                // files. Two sessions started within the same second would share it.
                _sessionId = String.Format("{0:yyyyMMddHHmmss}", DateTime.Now); // 20100114131245

                _LogAllFittingActions = CurPatFLogConfig.LogAllFittingActions;
                _LogFittingStatus = CurPatFLogConfig.LogFittingStatus;

                OpenFALog();
                
                InitFileSetHeader(patientFilePrefix);

                if (Commands.Initialized)
                    Commands.Post(new Commands.FittingLoggingCommand(Commands.CmdDumpPatientToFile), _CurrentPatientNumber, Trigger.Start);

                // hook into availebility event of communication states
                CommonData.FacadeRoot.OnWorkflowEvent += new WorkflowDelegate(FacadeRoot_OnWorkflowEvent);

                // This flag is set only after the start dump has been posted and the handlers
                // attached. StartSession calls made in between still see no running session.
                _IsSessionRunning = true;
            }

            // This runs even when a session was already running, so returning from the client
            // forms can still show the start questionnaire.
            TriggerAssessmentStartConditional();
        }

        private static bool IsClientChangeEvent(GEC_EventInfo ei)
        {
            return IsClientSelection(MainFormManager.Instance.CurrentForm) && ei.control is TreeList;
        }

        private static void OpenFALog()
        {
            if (CurPatFLogConfig.LogFittingActions && !_IsFALogRunning)
            {
                // FALog - EventTrace including UI XML
                string faLogFname = GetLogFileName(FLogFileType.FALog);
                FALogHelper.CreateWriter(faLogFname);
                FALogHelper.TraceIPFGEnvironmentSettings(); // present as FALog_Environment file
                FALogHelper.TraceAllConfigSettings();       // verification of config settings
                FALogHelper.StartCapture();
                _IsFALogRunning = true;
            }
        }
        
        private static void CloseFALog()
        {
            if (_IsFALogRunning)
            {
                FALogHelper.TraceAllConfigSettings();       // verification of config settings
                FALogHelper.CloseWriter();
                _IsFALogRunning = false;
            }
        }


        // two methods:
        // 1) TriggerAssessmentStart (internal-> no check for running session, always trigger)
        // 2) TriggerAssessmentStartConditional (external-> check, if necessary)

        public static void TriggerAssessmentStartConditional()
        {
            // While a client form is shown, no questionnaire is triggered. The flag is reset so
            // the start questionnaire comes once the user leaves the client forms.
            if (IsClientSelection(MainFormManager.Instance.CurrentForm))
            {
                // If PickupPatFile is executed in client dialog, the Fitting Assessment Start would be skipped 
                _IsAssessmentStarted = false;
            }
            else
                TriggerAssessmentStart();
        }

        public static void TriggerAssessmentStart()
        {
            // if there is no running session, start one
            if (!_IsSessionRunning)
                StartSession();

            // do Trigger Assessment "Start" only once
            // if the Session was interrupted by the <File New> command, FA has to be triggered again 
            if (CurPatFLogConfig.EnableFittingAssessment && !_IsAssessmentStarted)
            {
                _IsAssessmentStarted = true;
                TriggerAssessment(Trigger.Start);
                // the first-only check has to be newly done in new sessons/triggers (last param = session:<p>)
                FALogHelper.AlreadyTriggeredAssessments.Clear();
                FALogHelper.StartCapture();
            }
        }
        public static void TriggerAssessment(Trigger trigger)
        {
            TriggerAssessment(trigger.ToString());
        }
        public static void TriggerAssessment(string trigger)
        {
            if (CurPatFLogConfig.EnableFittingAssessment)
            {
                // check for file existance (end without REF!)
                Trace.WriteLine("FittingLoggingGuiWorkflow: TriggerAssessment " + trigger, "FLogTransferProtocol");
                string faLogFname = GetLogFileName(FLogFileType.FAS, trigger);
                // A questionnaire's answers are stored under a name built from its trigger. An
                // existing file means this trigger was already answered in this session, so it is
                // not asked again.
                if (File.Exists(faLogFname)) 
                    return; // prevents multiple assessment forms for the same assessment log!

                string faCfgFname = GetAssessementConfigFileName(trigger);
                if (faCfgFname != "")
                {
                    using (AssessmentWizardDialog faWiz = new AssessmentWizardDialog(faCfgFname, faLogFname))
                    {
                        // The wizard can abort during construction, for example on bad config. It
                        // is then disposed without being shown.
                        if (faWiz.DialogResult != DialogResult.Abort)
                        {
                            // set title adding current patient name
                            faWiz.Text = ProductInfo.GetProduct() + " - " + GuiStrings.GetString("FLog.AssessmentTitle") + " " + _CurrentPatientName;
                            faWiz.ShowDialog();
                        }
                    }
                }
            }
        }



        public static void TriggerAssessmentFirstOnly(string trigger)
        {
            if (!_IsAssessmentStarted || !CurPatFLogConfig.EnableFittingAssessment)
                return;

            // The prefix keeps first-only triggers apart from plain triggers of the same name, for
            // example "Save" and "First@Save".
            trigger = String.Format("First@{0}", trigger);

            if (!FALogHelper.AlreadyTriggeredAssessments.Contains(trigger))
            {
                TriggerAssessment(trigger);
                // The trigger is recorded even if no config file exists for it, so the lookup is
                // not repeated for the rest of the session.
                FALogHelper.AlreadyTriggeredAssessments.Add(trigger);
            }
        }


        // EndSession with patient name and with no dump ("Setend")
        public static void EndSession()
        {
            EndSession(_CurrentPatientNumber, _CurrentPatientName, null, null, false, true);
        }

        public static void EndSession2(string destinationDir, string patientFilePrefix, bool outputHeader)
        {
            EndSession(_CurrentPatientNumber, _CurrentPatientName, destinationDir, patientFilePrefix, true, outputHeader);
        }

        // EndSession with patient name and with no dump
        public static void EndSession(string patientNumber, string patientName)
        {
            EndSession(patientNumber, patientName, null, null, false, true);
        }

        public static void EndSession(string patientNumber, string patientName, string destinationDir, string patientFilePrefix, bool forceOutput, bool outputHeader)
        {
            if (_IsSessionRunning)
            {
                if (CurPatFLogConfig.EnableFittingAssessment && _IsAssessmentStarted)
                {
                    // Patient was perhaps deleted -> timing problem!
                    if (CommonData.IsNoah == false && GetPersonalData(patientNumber) == null)
                    {
                        // Patient deleted? -> do not perform assessment!
                        Trace.WriteLine("FittingLoggingGuiWorkflow: patient not found - probably just deleted?");
                    }
                    else
                    {
                        // perform Fitting Assessment with trigger "End"
                        TriggerAssessment(Trigger.End);
                    }
                }

                EndSessionFiles(destinationDir, patientFilePrefix, forceOutput, outputHeader);
            }
            // Cleanup also runs when no session is running, so flags and event handlers are always
            // reset.
            CleanupSession();
        }

        private static void EndSessionFiles(string destinationDir, string patientFilePrefix, bool forceOutput, bool outputHeader)
        {
            // do this first to finish all pending trace messages ...
            FALogHelper.StopCapture();
            // ... and to capture everything (including e.g. closing of the assessment form; not LogFittingStatus)
            CloseFALog();

            DeleteDisabledFiles(patientFilePrefix);

            // if there is no content, do nothing and delete all set-files automatically
            if (forceOutput || HasFiles(FLogFileType.Undef))
            {
                // write header
                // (maybe other files have been provided by a later call)
                if (outputHeader)
                {
                    // The header object is created in InitFileSetHeader at session start. A forced
                    // end before any session start would find no header here.
                    FileSetHeader header = _FileSetHeaderManger.FileSetHeader;
                    header.EndDateTimeOfLog = DateTime.Now;
                    header.WorkflowStatus = FLogStatus.Logged.ToString();
                    _FileSetHeaderManger.Write(GetLogFileName(FLogFileType.Header, Trigger.None, patientFilePrefix));
                }

                if (String.IsNullOrEmpty(destinationDir))
                    destinationDir = FLogFileTools.GetLogDir(FLogStatus.Logged);

                // move files to "Completed"
                MoveFiles(FLogFileTools.GetLogDir(FLogStatus.Logging), destinationDir, 
                    String.IsNullOrEmpty(patientFilePrefix) ? _sessionId : patientFilePrefix);
            }
        }

        private static void DeleteDisabledFiles(string patientFilePrefix)
        {
            // With full logging off, every file of the set is deleted except the questionnaire
            // files. Their names contain "_FAS_", for example "ABC_20100114131245_FAS_End.xml".
            // The per-type rules below are not reached in that case.
            if (!CurPatFLogConfig.LogAllFittingActions)
            {
                // delete remaining files from 'Export to set of files' because 'LogAllFittingActions' feature is off
                // in preinstall mode (universal iPFG) it is forbidden to input values manually; 
                // therefore the patient does not exist on the server and cannot be uploaded

                // upload small header file to track user behaviour
                // anyway remove everything except FA triggers
                string path = GetLogFileName(FLogFileType.Header);
                foreach (var pathName in FLogFileTools.GetFileSetFilenames(path))
                {
                    // The test uses the name without its extension, so "_FAS_" must appear before
                    // the last dot.
                    if (!Path.GetFileNameWithoutExtension(pathName).Contains("_FAS_"))
                        File.Delete(pathName);
                }

                return;
            }

            if (!CurPatFLogConfig.LogFittingActions)
                DeleteFiles(FLogFileType.FALog, patientFilePrefix);

            if (!CurPatFLogConfig.LogFittingStatus)
            {
                DeleteFiles(FLogFileType.FSLog, patientFilePrefix);
                DeleteFiles(FLogFileType.DumpPat, patientFilePrefix);
                DeleteFiles(FLogFileType.DumpHi, patientFilePrefix);
            }

            if (!CurPatFLogConfig.EnableFittingAssessment)
                return;  // no assessment!
        }

        private static void DeleteFiles(FLogFileType ftype, string patientFilePrefix)
        {
            string fname = GetLogFileName(ftype, Trigger.None, patientFilePrefix);
            string fnameWithoutExt = Path.GetFileNameWithoutExtension(fname);

            // these file types can have more than one file (e.g. with zip-ext)
            string dir = Path.GetDirectoryName(fname);
            // A trailing wildcard also catches trigger, side and compressed variants. For example,
            // "..._DumpPat*" matches "..._DumpPat_Start.txt.bin". A failed delete is only logged
            // and the remaining files are still tried.
            string wildcard = fnameWithoutExt + "*";
            string[] filenames = Directory.GetFiles(dir, wildcard);
            foreach (string s in filenames)
            {
                try
                {
                    File.Delete(s);
                }
                catch (Exception ex)
                {
                    ExceptionMsgBuilder.LogExceptionMessage("File.Delete failed", ex);
                }
            }
        }

        private static bool HasFiles(FLogFileType ftype)
        {
            // This uses the session-based name without a prefix, so for prefixed sets it checks
            // for the session's files, not the prefix's.
            string fname = GetLogFileName(ftype);
            string fnameWithoutExt = Path.GetFileNameWithoutExtension(fname);

            // these file types can have more than one file (e.g. with zip-ext)
            string dir = Path.GetDirectoryName(fname);
            string wildcard = fnameWithoutExt + "*";
            string[] filenames = Directory.GetFiles(dir, wildcard);
            return filenames.Length > 0;
        }

        //-----------------------------------------------------------------

        private static void CleanupSession()
        {
            FALogHelper.StopCapture();
            CloseFALog();

            CommonData.FacadeRoot.OnWorkflowEvent -= new WorkflowDelegate(FacadeRoot_OnWorkflowEvent);

            _IsSessionRunning = false;
            _IsAssessmentStarted = false;
            // The number is set to "" here, not null. AfterQueryAndSave treats "" as having no
            // session patient.
            _CurrentPatientNumber = "";
            _sessionId = "";
        }

        //-----------------------------------------------------------------

        public static void Init()
        {
            // ------ external: NoahSharedObjects / Noah-APP ------
            NoahSharedObjects.IsNoahActionDumpEnabled = CurPatFLogConfig.IsNoahActionDumpEnabled;
            // The external module gets a callback, so the dump name is built when the dump is
            // written, with the session ID current at that time.
            NoahSharedObjects.GetNoahDumpFileName = GetNoahDumpFileName;

            // ------ internal 95% ------
            if (ComponentManager.TheManager.GlobalBusinessStateManager.LauncherType == ChinookLauncherType.Finesse)
            {
                // For this launcher, logging is switched off globally and no event handlers or
                // folders are set up at all.
                GlobalFLogConfig.LogAllFittingActions = false;
                return;
            }

            FLogConfiguration.Changed += new EventHandler(FLogConfiguration_Changed);

            // set up
            Setup(false);
        }

        private static string GetNoahDumpFileName()
        {
            return GetLogFileName(FLogFileType.DumpNoah, Trigger.SaveDB.ToString());
        }

        private static void Setup(bool fromConfiguration)
        {
            bool logAllFittingActions = GlobalFLogConfig.LogAllFittingActions;

            if (logAllFittingActions && Commands.Initialized)
                Commands.Post(new Commands.FittingLoggingCommand(Commands.CmdDoFileTransferStatusDialog));

            // Setup is a no-op for the event handlers unless the global setting really changed, so
            // handlers are never attached twice. Only the questionnaire state is re-checked.
            if (_WasLogAllFittingActions == logAllFittingActions)
            {
                OnEnableAssessmentChanged();
                return;
            }
            _WasLogAllFittingActions = logAllFittingActions;

            Trace.WriteLine("Init", "FLogTransferProtocol");

            if (logAllFittingActions)
            {
                // start with "Client Data" form always sends event and session gets started in any case

                // later, for events when client-data-form is activated or sub form is back on parent form
                MainFormManager.Instance.FormSelecting += new FormSelectingHandler(formManager_FormSelecting);
                // client-data-form deactivation
                MainFormManager.Instance.FormSelected += new FormSelectedHandler(formManager_FormSelected);

                // if there is a running session, restart it because of new patient!
                ClientTools.SelectedPatientChanging += new EventHandler(ClientTools_SelectedPatientChanging);

                // patient could have been changed (e.g. from "Speech-in Relation") or 
                // some GUI switch may have to be saved => always start a session!
                CommonData.AfterQueryAndSave += new EventHandler(AfterQueryAndSave);

                if (Commands.Initialized)
                {
                    Commands.Manager.CommandExecuting += new ExecuteHandler(CommandExecuting);
                }

                FLogFileTools.PrepareFolders();
                // Leftovers from earlier runs are removed from the logging folder only. Finished
                // files in the completed folder stay for upload.
                DeleteAllTempLogFiles();

                // send("start") command only from config-change-dialog
                // because on normal appstart the traceEvent isn't caught and trace file is empty
                if (fromConfiguration && Commands.Initialized)
                {
                    // start with "Client Data" form always sends event and session gets started in any case
                    Commands.Post(new Commands.FittingLoggingCommand(Commands.CmdStartFLogSession));
                }

                // on appstart only
                if (!GuiConfig.ContinueUploadsWhenIpfgClosed && 
                    GuiConfig.GetBoolValue("FittingLogging.AutoSuspended", false))
                {
                    try
                    {
                        // The "AutoSuspended" config setting is set when iPFG app is closed and the user watched the 
                        // respective info dialog about pending transfers (a non-SHOW event!) where the user did not decide to suppress 
                        // the transfer and continue with app termination
                        // ResumeJob(2) is done at OnAppClose when FLog & BITS is not active
                        BitsToolsFLog.ResumeAllJobs();
                    }
                    catch(Exception ex)
                    {
                        // in case of BITS internal Windows 7 errors (example: HRESULT - 2147200870)
                        ExceptionMsgBuilder.LogExceptionMessage("ResumeAllJobs failed", ex);
                    }
                }
            }
            else
            {
                MainFormManager.Instance.FormSelecting -= new FormSelectingHandler(formManager_FormSelecting);
                MainFormManager.Instance.FormSelected -= new FormSelectedHandler(formManager_FormSelected);

                ClientTools.SelectedPatientChanging -= new EventHandler(ClientTools_SelectedPatientChanging);

                CommonData.AfterQueryAndSave -= new EventHandler(AfterQueryAndSave);

                if (Commands.Initialized)
                {
                    Commands.Manager.CommandExecuting -= new ExecuteHandler(CommandExecuting);
                }

                // Turning logging off ends the session without moving files, and then removes
                // everything still in the logging folder.
                CleanupSession();
                DeleteAllTempLogFiles();
            }
        }

        private static void formManager_FormSelecting(object sender, FormSelectingEventArgs e)
        {
            // if there is no session running, the only way for ipfg to be in the doHalted phase
            // is when TransferPatients.ExecuteImpl is running and called HideAll
            if (MainFormManager.Instance.CurrentForm == null)
                return;

            System.Type currType = MainFormManager.Instance.CurrentForm.GetType();
            System.Type newType = e.FormType;

            // no sense to process client<->client selection
            if (IsClientSelection(currType) && IsClientSelection(newType))
                return;

            // && binds tighter than ||. The condition is either "leaving a client form for a
            // different form" or "no previous type and the new form is not a client form".
            if (currType != newType && IsClientSelection(currType) || 
                currType == null && !IsClientSelection(newType))
            {
                TriggerAssessmentStart();
            }
        }

        private static void formManager_FormSelected(object sender, FormSelectedEventArgs e)
        {
            // no sense to process client<->client selection
            if (IsClientSelection(e.PreviousForm) && IsClientSelection(e.CurrentForm))
                return;

            if (e.PreviousForm != e.CurrentForm && IsClientSelection(e.PreviousForm) || 
                e.PreviousForm == null && !IsClientSelection(e.CurrentForm))
            {
                // The start is posted as a command rather than called directly, so it runs through
                // the command queue after the form change.
                Commands.Post(new Commands.FittingLoggingCommand(Commands.CmdStartFLogSession));
            }
        }

        private static void ClientTools_SelectedPatientChanging(object sender, EventArgs e)
        {
            EndSession(_CurrentPatientNumber, _CurrentPatientName);
        }

        public static void SplitRunningSession()
        {
        }

        // 1. lively events of available
        private static void FacadeRoot_OnWorkflowEvent(object sender, WorkflowEventArgs e)
        {
            if (e.Action == WorkflowEventArgs.EAction.AfterInvokeCommand && 
                e.Command == AppFramework.GUIResource.Command.ReadHI)
            {
                // the "ReadHI" command may be interrupted by an exception 
                // in that case, the FLog has to be written out first!
                Commands.Post(new Commands.FittingLoggingCommand(Commands.CmdAfterReadHI));
            }
            else if (e.Action == WorkflowEventArgs.EAction.AfterInvokeCommand && 
                e.Command == AppFramework.GUIResource.Command.WriteHI)
            {
                FALogTraceHiCommunication(e.Command.ToString());
            }
            else if (e.Action == WorkflowEventArgs.EAction.AfterInvokeCommand && 
                e.Command == AppFramework.GUIResource.Command.ExtendedTest)
            {
                WriteCurrentHiNamesToHeader();
            }
            else if (e.Action == WorkflowEventArgs.EAction.WFDStatusEvent) 
            {
                WFDStatusEventArgs wfdStatus = e.WFDStatus;
                FALogTraceWfdConnectionStatusEvent(wfdStatus);
            }
        }

        private static void FALogTraceWfdConnectionStatusEvent(WFDStatusEventArgs wfdStatusEventArgs) 
        {
            try
            {
                if (GuiConfig.LogAllFittingActions)
                {
                    // Only changes in battery level or either connection quality are traced, so
                    // repeated identical status events leave no entries. Only the battery level is
                    // written, even when just a connection quality changed.
                    if (_WFDStatusEventArgsPrev == null ||
                        _WFDStatusEventArgsPrev.BatteryLevelWFD != wfdStatusEventArgs.BatteryLevelWFD ||
                        _WFDStatusEventArgsPrev.ConnectionQualityLeft != wfdStatusEventArgs.ConnectionQualityLeft ||
                        _WFDStatusEventArgsPrev.ConnectionQualityRight != wfdStatusEventArgs.ConnectionQualityRight)
                    {
                        FALogHelper.TraceCommand(null, "WfdConnectionStatusEvent", null, "BatteryLevel", wfdStatusEventArgs.BatteryLevelWFD);
                        _WFDStatusEventArgsPrev = wfdStatusEventArgs;
                    }
                }
            }
            catch { }
        }

        // 2. commands from MainFrame
        private static void CommandExecuting(IAppCommand cmd, params object[] p)
        {
            // (some commands are not available via Commands-Event, therefore Command-Keys are used here)
            if (cmd.Key == Commands.CmdDetectHi ||
                cmd.Key == Commands.CmdRecalculate ||
                cmd.Key == Commands.CmdProgramOptions ||
                cmd.Key == Commands.CmdHiOptions ||
                cmd.Key == Commands.CmdFeedbackManager ||
                cmd.Key == Commands.CmdAcousticParams ||
                cmd.Key == Commands.CmdActivateHi ||
                cmd.Key == Commands.CmdFirmwareUpgrade ||
                cmd.Key == Commands.CmdHomologation ||
                cmd.Key == Commands.CmdLabOptions ||
                cmd.Key == Commands.CmdExchangeAMM ||
                cmd.Key == Commands.CmdAccessoryOptions ||
                cmd.Key == Commands.CmdAccessoriesUpgrade ||
                cmd.Key == Commands.CmdFittingTools ||
                cmd.Key == Commands.CmdSetStandardFittingMode ||
                cmd.Key == Commands.CmdSetCustomFittingMode ||
                cmd.Key == Commands.CmdSetJuniorBabyFittingMode ||
                cmd.Key == Commands.CmdSetJuniorChildFittingMode ||
                cmd.Key == Commands.CmdSave)
            {
                // Each listed command posts a request for the start questionnaire.
                // TriggerAssessmentStart shows it only once per session.
                Commands.Post(new Commands.FittingLoggingCommand(Commands.CmdStartFLogAssessment));
            }
        }

        // 3. config events (when this session was started on iPFG start - no new "LogAll" session is running!)
        private static void FLogConfiguration_Changed(object sender, EventArgs e)
        {
            FLogCfgEventArgs cfgItemArgs = e as FLogCfgEventArgs;
            // The cast result is used without a null check, so this event must always carry
            // FLogCfgEventArgs.
            FLogConfiguration_Changed(cfgItemArgs.ConfigItem, cfgItemArgs.IsGlobal);
        }

        private static void FLogConfiguration_Changed(FLogConfigItem cfgItem, bool isGlobal)
        {
            switch (cfgItem)
            {
                case FLogConfigItem.LogAllFittingActions:
                    // because of combo-box values "LogAll"->"None"->"LogAll" -> start a new session
                    // because of combo-box values "LogAll"->"LogAll" -> do nothing and return
                    if (CurPatFLogConfig.LogAllFittingActions)
                    {
                        // None -> LogAll
                        // reset local module (private) variables
                        _LogAllFittingActions = CurPatFLogConfig.LogAllFittingActions;
                        // in case of global config -> setup event handling and open the FLog file
                        if (isGlobal)
                            Setup(true);
                        // only if some session is running - otherwise do nothing (LogAll -> "None" -> LogAll (during login!)
                        if (!IsClientSelection(MainFormManager.Instance.CurrentForm))
                            StartSession();
                    }

                    // A change of the master switch re-applies the three sub-settings, so their
                    // state follows the new master value.
                    FLogConfiguration_Changed(FLogConfigItem.EnableFittingAssessment, isGlobal);
                    FLogConfiguration_Changed(FLogConfigItem.LogFittingActions, isGlobal);
                    FLogConfiguration_Changed(FLogConfigItem.LogFittingStatus, isGlobal);
                    break;

                // switch of feature; no new session; this module-wide bools aren't reset
                case FLogConfigItem.EnableFittingAssessment:
                    if (_IsSessionRunning)
                        OnEnableAssessmentChanged();
                    break;

                case FLogConfigItem.LogFittingActions:
                    // switched from false to true
                    if (CurPatFLogConfig.LogFittingActions && _IsSessionRunning)
                        OpenFALog();
                    break;
                
                case FLogConfigItem.LogFittingStatus:
                    // switched from false to true; "true-false" nothing to be done ...
                    if (CurPatFLogConfig.LogFittingStatus)
                        _LogFittingStatus = CurPatFLogConfig.LogFittingStatus;
                    break;
                default:
                break;
            }
        }

        private static void AfterQueryAndSave(object sender, EventArgs e)
        {
            if (_LogAllFittingActions && _CurrentPatientNumber != "")
            {
                // The event args must be SimpleSavedEventArgs here, otherwise the cast throws.
                SimpleSavedEventArgs se = (SimpleSavedEventArgs)e;

                // A recalculation alone writes no patient dump, only the precalc values below.
                if (se.Db && !se.RecalcOnly)
                    DumpPatientToFile(_CurrentPatientNumber, Trigger.SaveDB, se.PatientFilePrefix, se.Anonymous);

                if ((se.Hi[Side.Left] || se.Hi[Side.Right]) && !se.RecalcOnly)
                {
                    if (se.PatientID == Guid.Empty)
                    {
                        // "new patient" has been saved before writing HI
                        FALogTraceHiCommunication("AfterQueryAndSave.SaveHI");
                    }
                    // Device dumps after saving the device always overwrite earlier ones. The dump
                    // after reading the device does not.
                    DumpEx(Trigger.SaveHI, true, se.PatientFilePrefix, se.Anonymous);
                }

                // for recalculation and, e.g., programming (w/o DB save) precalc values are written as file also! 
                // beware: HiDetectionChange isn't a valid indicator!
                if (se.OutputPrecalc || se.RecalcOnly)
                    DumpPrecalcValues(se.RecalcOnly, se.PatientFilePrefix);
                
                WriteCurrentHiNamesToHeader();

                // The base name goes back to the caller through the event args, so the saving code
                // can name its own output to match the set.
                se.OutputBaseName = GetSetFileName(se.PatientFilePrefix);
            }
        }

        private static void WriteCurrentHiNamesToHeader()
        {
            FileSetHeader header = _FileSetHeaderManger.FileSetHeader;
            header.HiLeft = FittingUtils.GetCurrentHiName(Side.Left);
            header.HiRight = FittingUtils.GetCurrentHiName(Side.Right);
        }

        public static void DoFileTransferStatusDialog()
        {
            // The reference is kept in a static field so the modeless dialog is not collected.
            // Because the field is never reset here, the dialog is created at most once per
            // process.
            if (_FileTransferStatusDialog == null && BitsToolsFLog.HasUncompletedJobs)
            {
                _FileTransferStatusDialog = new FileTransferStatusDialog();
                _FileTransferStatusDialog.Show();
            }
        }

        private static void InitFileSetHeader(string patientFilePrefix)
        {
            // this step is concurrently [2)] done with StartSession 
            if (_FileSetHeaderManger == null)
                _FileSetHeaderManger = new FileSetHeaderManager();

            // set the content time stamp
            FileSetHeader header = _FileSetHeaderManger.FileSetHeader;
            // Empty company or product names fall back to fixed defaults so the header never has
            // empty brand or app fields.
            header.AppBrand = ProductInfo.GetCompany() == "" ? "Elroto" : ProductInfo.GetCompany();
            header.AppName = ProductInfo.GetProduct() == "" ? "iPFG" : ProductInfo.GetProduct();
            header.AppVersion = ProductInfo.GetProductVersion();
            header.OperatingSystem = ProductInfo.OperatingSystem;
            header.Country = ChinookConfig.GetValue(ChinookConfigurationConst.ChinookCountry, ""); // in ini-file 
            header.AppContainerType = ComponentManager.TheManager.GlobalBusinessStateManager.LauncherType.ToString();
            header.IpfgLanguage = ComponentManager.TheManager.ChinookSettings.GetStringSettingValue(ChinookConfigurationConst.ChinookLanguage, new string[] { "en" });
            header.UniqueSystemID = FALogInfoHelper.UniqueSystemID;  // first part of FLog file names
            header.AppInstallationID = FALogInfoHelper.AppInstallationID;
            header.StartDateTimeOfLog = _sessionStart;
            header.SessionID = _sessionId;  // second part of FLog file names
            header.PatientNumber = _CurrentPatientNumber;
            // The key is built from the personal data found for the patient number.
            header.PersonalDataKey = GeneratePersonalDataKey(_CurrentPatientNumber);

            // write name encrypted for Noah (filename does not exist in Noah-Workflow)
            if (CommonData.IsNoah)
                header.Temp = FALogInfoHelper.LocalCryptography.Encrypt(_CurrentPatientName);


            header.WorkflowStatus = FLogStatus.Logging.ToString();
            header.ActiveAssessmentSet = GuiConfig.GetValue("FittingLogging.ActiveAssessmentSet", "");

            header.SetFileName = GetSetFileName(patientFilePrefix);

            WriteCurrentHiNamesToHeader();
        }

        private static string GeneratePersonalDataKey(string patientNumber)
        {
            IPersonalData pd = GetPersonalData(patientNumber);
            return GeneratePersonalDataKey(pd);
        }

        public static string GeneratePersonalDataKey(IPersonalData pd)
        {
            string[] fields = new string[] {
                    pd.LastName,
                    pd.MiddleName,
                    pd.FirstName,
                    pd.Address1,
                    pd.Address2,
                    pd.Address3,
                    pd.City,
                    pd.Province,
                    pd.Country,
                    pd.PostalCode,
                };  
            
            // one char from each field
            string key = "";
            foreach (string s in fields)
            {
                if (s != null && s != "")
                    key += s[0];
                else
                    key += '?';
            }

            // user cannot get information about lastname, birthdate, ...
            char[] cs = key.ToCharArray();
            // Each of the ten initials is shifted up by one character so the key shows no plain
            // initials. For example, "Doe", empty, "John" and seven empty fields give
            // "D?J???????", which becomes "E@K@@@@@@@". Empty or null fields always count as '?',
            // so the key always has exactly ten characters here.
            for (int i = 0; i < cs.Length; ++i)
                ++cs[i];
            key = new string(cs);
            
            // The only real personal datum is birthdate!?
            key += pd.Gender.ToString()[0];
            key += pd.BirthDate.Year.ToString();

            return key;
        }

        //-----------------------------------------------------------------

        public static void OnAppClose()
        {
            // without active session: nothing to do!
            if (!GuiConfig.LogAllFittingActions && !_IsSessionRunning)
                return;

            FALogAppClose();

            EndSession();  // nop if no session is running anyway

            // "CompleteTransferredJobs" only
            // in case of app-termination with pending transfers the remaining jobs are "in progress" and 
            // "JobCheckTimer" is "dead" -> no "JobStatusUpdate" with "Jobstate.Transferring"
            try
            {
                // Jobs finished during this run are completed here, because after close no status
                // timer will do it.
                BitsToolsFLog.CompleteTransferredJobs();
            }
            catch (Exception ex)
            {
                ExceptionMsgBuilder.LogExceptionMessage("CompleteTransferredJobs failed", ex);
            }

            // The "AutoSuspended" config setting is set during iPFG close if the suppended-state is really set
            //   -> for info-about-pending-for-upload when iPFG starts next time

            if (GuiConfig.ContinueUploadsWhenIpfgClosed)
            {
                // this IPFG run is terminated and user doesn't wish to suspend pending transfers anyway
                // -> no automatic resume in next IPFG run (without user interrupt)
                GuiConfig.SetValue("FittingLogging.AutoSuspended", false);
            }
            else
            {
                // suspend only if some upload is pending
                try
                {
                    // resume takes place in init when ContinueUploadsWhenIpfgClosed (from last run) is false
                    BitsToolsFLog.SuspendAllJobs();
                    // only if previous step didn't end in an exception (reachable by endless loop event with no action)
                    // on start iPFG (next time) this suppended state is to be recovered (see "Avaliable-Event")
                    GuiConfig.SetValue("FittingLogging.AutoSuspended", true);
                }
                catch (Exception ex)
                {
                    // Windows 7: -2147200870	0x80200056	InvalidSuspendTransition
                    // BGJ_STATE_ACKNOWLEDGED (8) - Transfer completed
                    string s = CommonData.FacadeRoot.GetExceptionString(ex);
                    s += "\n\n" + GuiStrings.GetString("FLog.BITS.SuspendCancelProblem");
                    s += "\n" + GuiStrings.GetString("FLog.BITS.AllowUploadWheniPfgClosed");

                    // Cancel: CancelFileTransfers("/cancel") | Yes: ContinueUploadsWhenIpfgClosed
                    if (MsgBox.Show(MainFrame.Instance, s, GuiStrings.GetString("FLog.BITS.Suspending"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        GuiConfig.ContinueUploadsWhenIpfgClosed = true;

                    ExceptionMsgBuilder.LogExceptionMessage("SuspendAllJobs failed", ex);
                }
            }

            // Close is blocked until the last background transfer is no longer pending.
            WaitForPendingBackgroundTransfer();
        }
        private static void FALogAppClose()
        {
            try
            {
                if (GlobalFLogConfig.LogAllFittingActions)
                    FALogHelper.TraceCommand(TraceAction.ApplicationClose, null, new TraceParam("ApplicationClose"));
            }
            catch { }
        }

        private static void WaitForPendingBackgroundTransfer()
        {
            // wait for last transfer
            if (FormFLogTransferData.HasPendingBackgroundTransfer)
            {
                BusyMessage.Animation[] a = { BusyMessage.Animation.FlyingPages, BusyMessage.Animation.FlyingPages };
                using (BusyMessage.Show(GuiStrings.GetString("Msg.PleaseWait") + Environment.NewLine + 
                       GuiStrings.GetString("FLog.PrepareSendFiles"), a))
                {
                    while (FormFLogTransferData.HasPendingBackgroundTransfer)
                    {
                        // The loop pumps messages once per second so the busy animation and the
                        // transfer completion can still run on the UI thread.
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes a fitting status file when hi was read
        /// </summary>
        public static void AfterReadHI()
        {
            FALogTraceHiCommunication("AfterReadHI");
            WriteCurrentHiNamesToHeader();

            if (_LogFittingStatus)
                DumpEx(Trigger.ReadHI, false, null, true);  // has to be AfterInvokeCommand !
        }

        public static void FALogTraceHiCommunication(string action)
        {
            // some info about current hi connection
            try
            {
                DetectionResult detectionResult = CommonData.HiNode.GetDetectionResult();
                
                FittingDevice fd = detectionResult.Device;
                FALogHelper.TraceCommand(null, action, null,
                    "FittingDevice", fd);

                foreach (Side side in Side.Sides)
                {
                    IDictionary<string, object> dictionary = new Dictionary<string, object>();
                    dictionary.Add("Side", side);
                    dictionary.Add("HiName", detectionResult.HiName[side]);
                    dictionary.Add("HiSerialNumber", detectionResult.SerialNumber[side]);
                    dictionary.Add("DetailedSituationID", detectionResult.DetailedSituationID[side]);
                    FALogHelper.TraceCommand(null, action + ".HiInfo", null, dictionary);
                }
            }
            catch { }
        }

        private static void DumpEx(Trigger trigger, bool overwriteExistingDump, string patientFilePrefix, bool anonymous)
        {
            // if no status logging -> do nothing!
            if (!_LogFittingStatus)
                return;

            bool writePatientDump = false;
            bool writeHiDump = false;

            // filename should only be set in first ipfg instance (because of GetLogFileName-ext functionality)
            if (trigger == Trigger.ReadHI || trigger == Trigger.SaveHI)
                writeHiDump = true;
            else
                writePatientDump = true;

            try
            {
                string patientDumpFname = "";
                string hiDumpFname = "";
                string ptarchivefname = "";
                string hiarchiveFname = "";

                if (writePatientDump)
                {
                    patientDumpFname = GetLogFileName(FLogFileType.DumpPat, trigger, null, patientFilePrefix);
                    // The archive name appends ".bin" to the full dump name, for example
                    // "..._DumpPat_Start.txt.bin".
                    ptarchivefname = patientDumpFname + ".bin";
                }

                if (writeHiDump)
                {
                    hiDumpFname = GetLogFileName(FLogFileType.DumpHi, trigger, null, patientFilePrefix);
                    hiarchiveFname = hiDumpFname + ".bin";
                }

                // An existing plain or compressed dump of the same name counts as already written.
                // Its name is cleared, so no dump, compression or delete happens for it below.
                if (!overwriteExistingDump)
                {
                    // don't overwrite compressed files ("bin" or "zip")
                    if ((hiDumpFname != "" && File.Exists(hiDumpFname)) || 
                        (hiarchiveFname != "" && File.Exists(hiarchiveFname)))
                        hiDumpFname = hiarchiveFname = "";   // "HI already dumped -> do not overwrite!"

                    if ((patientDumpFname != "" && File.Exists(patientDumpFname)) || 
                        (ptarchivefname != "" && File.Exists(ptarchivefname)))
                        patientDumpFname = ptarchivefname = "";  // "Patient already dumped -> do not overwrite!"
                }

                try
                {
                    DumpObjects doFlags = (anonymous ? DumpObjects.Anonymize : DumpObjects.None) | 
                        DumpObjects.DumpGuiConfiguration | DumpObjects.DumpHiInfo;

                    if (patientDumpFname != "") // if this condition is false: "Skip dump - file exists!"
                    {
                        // include network DB patient ID/Guid in patient dump
                        FittingUtils.PatientNode.DumpEx(doFlags | DumpObjects.DumpPatientInfo, patientDumpFname);
                        FALogHelper.TraceCommand("DumpEx", null, 
                            new TraceParam("Patient Filename", Path.GetFileName(patientDumpFname)));
                    }

                    if (hiDumpFname != "")  // if this condition is false: "Skip dump (HI-dump will not be overwritten)"
                    {
                        FittingUtils.PatientNode.DumpEx(doFlags | DumpObjects.DumpHiConfiguration, hiDumpFname);
                        FALogHelper.TraceCommand("DumpEx", null,
                            new TraceParam("HI Filename", Path.GetFileName(hiDumpFname)));
                    }

                    // Dumps are always compressed in release builds. In development builds a
                    // config switch can keep them uncompressed.
                    if (!ChinookConfig.IsDevelopmentVersion() || GuiConfig.GetBoolValue("FittingLogging.DF.E", true))
                    {
                        if (patientDumpFname != "" && ptarchivefname != "")
                        {
                            // compress patient dump
                            Compression.Zip(new string[] { patientDumpFname }, ptarchivefname, ".bin", false, 5, _verifyLegal);
                            // delete "real" dump
                            File.Delete(patientDumpFname);
                        }

                        if (hiDumpFname != "" && hiarchiveFname != "")
                        {
                            // compress hi dump
                            Compression.Zip(new string[] { hiDumpFname }, hiarchiveFname, ".bin", false, 5, _verifyLegal);
                            File.Delete(hiDumpFname);
                        }
                    }
                }
                catch
                {
                    // If dumping or compressing fails, the plain dumps are deleted so no
                    // uncompressed patient data is left in the folder. Archives already written
                    // stay.
                    try
                    {
                        // delete "real" files if a pipe -> "clean up!"
                        if (patientDumpFname != "")
                            File.Delete(patientDumpFname);
                        if (hiDumpFname != "")
                            File.Delete(hiDumpFname);
                    }
                    catch (Exception ex)
                    {
                        ExceptionMsgBuilder.LogExceptionMessage("File.Delete failed", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMsgBuilder.LogExceptionMessage("DumpEx failed", ex);
            }
        }

        private static void DumpPrecalcValues(bool recalcOnly, string patientFilePrefix)
        {
            IFacadeRoot root = ((IComponentManagerBase)ComponentManager.TheManager).GetComponent("Facade", "Facade", null, true).GetInterface(
                "ZalleRo.AppPlatform.Facade.IFacadeRoot") as IFacadeRoot;
            IPatientNode patientNode = root != null ? root.GetPatientNode() : null;
            ICurrentPatient currentPatient = patientNode != null ? patientNode.GetCurrentPatient() : null;
            byte[] compressedPrecalcValues = currentPatient != null ? 
                ((IExtraBlobAccess)currentPatient.GetExtraBlobNode()).GetExtraBlob(patientNode.PrecalcExtraBlobName) : null;

            // Both the compressed and the decompressed data must be non-empty before any file is
            // created.
            if (compressedPrecalcValues == null || compressedPrecalcValues.Length < 1)
                return; // never write empty dump files!

            byte[] decompressedPrecalcValues = null;
            using (MemoryStream memoryStream = new MemoryStream(compressedPrecalcValues))
            {
                using (MemoryStream decompressedMemoryStream = new MemoryStream())
                {
                    Compression.Decompress(memoryStream, decompressedMemoryStream);
                    decompressedPrecalcValues = decompressedMemoryStream.ToArray();
                }
            }
            if (decompressedPrecalcValues == null || decompressedPrecalcValues.Length < 1)
                return; // never write empty dump files!

            // Recalculation-only dumps get the extra "2", for example "..._DumpPat_Precalc2.txt",
            // so they do not replace the precalc dump from a save.
            string postfix = recalcOnly ? "2" : null;

            // write decompressed precalc data
            string fname = GetLogFileName(FLogFileType.DumpPat, Trigger.Precalc, postfix, patientFilePrefix);
            using (BinaryWriter binaryWriter = new BinaryWriter(new System.IO.FileStream(fname, FileMode.Create)))
            {
                binaryWriter.Write(decompressedPrecalcValues);
                FALogHelper.TraceCommand(null, "DumpPrecalcValues", null, 
                    "Patient Filename", Path.GetFileName(fname));
            }

            // compress decompressed precalc data
            if (!ChinookConfig.IsDevelopmentVersion() || GuiConfig.GetBoolValue("FittingLogging.DF.E", true))
            {
                // This is the same compression rule as in DumpEx. The plain file is removed only
                // after the archive is written.
                Compression.Zip(new string[] { fname }, fname + ".bin", ".bin", false, 5, _verifyLegal);
                File.Delete(fname);
            }
        }

        public static void DumpPatientToFile(string patientNumber, Trigger trigger)
        {
            DumpPatientToFile(patientNumber, trigger, null, true);
        }

        public static void DumpPatientToFile(string patientNumber, Trigger trigger, string patientFilePrefix, bool anonymous)
        {
            // if no status logging -> do nothing!
            if (!_LogFittingStatus)
                return;

            bool dumpPatientOK = false;

            Trace.WriteLine("FittingLoggingGuiWorkflow: DumpPatientToFile" + trigger, "FLogTransferProtocol");
            try
            {
                // export file is needed only by the current patient
                IPersonalData pd = GetPersonalData(patientNumber);
                if (pd != null)
                {
                    // FSLog
                    string dumpFname = GetLogFileName(FLogFileType.FSLog, trigger, null, patientFilePrefix);
                    FittingUtils.PatientNode.DumpPatientsToFile(new IPersonalData[] { pd }, dumpFname, true);
                    dumpPatientOK = true;

                    FALogHelper.TraceCommand("DumpPatientToFile", null, 
                        new TraceParam("Filename", Path.GetFileName(dumpFname)));
                }
            }
            catch (Exception ex)
            {
                ExceptionMsgBuilder.LogExceptionMessage("DumpPatientsToFile failed", ex);
            }

            // The full dump is written when the status file could not be written, or when the
            // patient dump setting is on, which is the default.
            if (!dumpPatientOK || GuiConfig.GetBoolValue("FittingLogging.Dump.Patient", true))
                DumpEx(trigger, true, patientFilePrefix, anonymous);
        }

        public static IPersonalData GetPersonalData(string patientNumber)
        {
            IPersonalData pd = null;

            IPatientNode pn = FittingUtils.PatientNode;
            ICurrentPatient current = pn.GetCurrentPatient();
            if (current != null)
                pd = current.GetPersonalData();
            // The current patient is used only if its number matches. Otherwise the database is
            // queried, and a result counts only when exactly one patient matches, so no match or
            // several matches return null.
            if (pd == null || pd.PatientNumber != patientNumber)
            {
                IPatientComplexQuery Q = pn.CreateNewQuery();
                Q.Add(PatientQueryFields.PatientNumber, PatientQueryOperators.Equal, patientNumber);
                IPersonalData[] pdArray = pn.ExecuteQuery(Q);
                if (pdArray.Length == 1)
                    pd = pdArray[0];
            }
            return pd;
        }

        // FLog config change dialog was given "ok":
        // only if a session is running - otherwise nothing is to be done.
        // "enable" value is set in GuiConfig already ...
        public static void OnEnableAssessmentChanged()
        {
            if (_IsSessionRunning)
            {
                if (CurPatFLogConfig.EnableFittingAssessment)
                {
                    // Activate feature!
                    // by always using the conditional version:
                    // If user just deactivated the Fitting Assessment, he probably doesn't agree to an assesment 
                    // he'll receive the uncondidional version as soon as changing to another patient, but not from
                    // FLog config dialog - do not disturb the user!
                    TriggerAssessmentStartConditional();
                }
                else
                {
                    // Deactivate feature!
                    // -> this session will be completeley assessment-free!
                    _IsAssessmentStarted = false;
                }
            }
        }

    }
}
