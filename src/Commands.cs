using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using DevExpress.XtraBars;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppFramework.Utils.InAppHelp;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.MultiMedia;
using ZalleRo.AppPlatform.NoahIntegration;
using ZalleRo.AppPlatform.Reporting;
using ZalleRo.AppPlatform.SoundScenes;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.FittingApp.Fentanix.Reporting;
using ZalleRo.AppPlatform.PropertyProgram;
using Command = ZalleRo.AppFramework.GUIResource.Command;
using SignalReference = ZalleRo.AppPlatform.Gui.SignalReference;

namespace ZalleRo.FittingApp.Fentanix
{
	/// <summary>
	/// All commands of the fitting GUI
	/// </summary>
	public class Commands
	{
		private static Commands _instance = null;
		private static bool _initialized = false;
		private static List<CommandKey> _availableCommandsInPlainMode = null;
		private readonly bool _detailedUndoTooltips;
		private readonly CommandManager _manager;
		private bool _isPlainModeEnabled;

		/// <summary>
		/// Raised whenever the UI has to be updated.
		/// </summary>
		public static event EventHandler UpdateUI;

		#region Commands

		public static CommandKey CmdUpdateUI = "UpdateUICommand";
		public static CommandKey CmdEditUndo = Command.EditUndo;
		public static CommandKey CmdEditRedo = Command.EditRedo;
		public static CommandKey CmdSetProgramFittingSides = Command.SetProgramFittingSides;
		public static CommandKey CmdSelectForm = Command.SelectForm;
		public static CommandKey CmdSelectMedia = "SelectMediaCommand";
		public static CommandKey CmdSelectCurveDisplayType = "SelectCurveDisplayTypeCommand";
		public static CommandKey CmdSelectCurveOutput = "SelectCurveOutputCommand";
		public static CommandKey CmdSelectCurveOptionalCurve = "SelectCurveOptionalCurveCommand";
		public static CommandKey CmdSelectCurveFrequency = "SelectCurveFrequencyCommand";
		public static CommandKey CmdShowHistory = "ShowHistoryCommand";
		public static CommandKey CmdAbout = "AboutCommand";
		public static CommandKey CmdAboutDSL5 = "AboutDSL5Command";
		public static CommandKey CmdIPfgUpdate = "IPfgUpdateCommand";
		public static CommandKey CmdProductWebsite = "ProductWebsiteCommand";
		public static CommandKey CmdInsuranceWebsite = "InsuranceWebsiteCommand";
		public static CommandKey CmdRegistration = "RegistrationCommand";
		public static CommandKey CmdHelp = "HelpCommand";
		public static CommandKey CmdHelpContext = "HelpContextCommand";
		public static CommandKey CmdEditConfig = "EditConfigurationCommand";
		public static CommandKey CmdSoundSetup = "SoundSetupCommand";
		public static CommandKey CmdShowSessions = "ShowSessionCommand";
		public static CommandKey CmdAddSnapshot = "AddSnapshotCommand";
		public static CommandKey CmdFeedbackManager = "RunFeedbackManagerCommand";
        public static CommandKey CmdAutoPilotPreferences = "AutoPilotPreferencesCommand";
		public static CommandKey CmdMuteHiLeft = "MuteHiLeftCommand";
		public static CommandKey CmdMuteHiRight = "MuteHiRightCommand";
		public static CommandKey CmdActivateHi = "ActivateHiCommand";
		public static CommandKey CmdOnlineActivation = "OnlineActivationCommand";
		public static CommandKey CmdRecalculate = "RecalculateCommand";
        public static CommandKey CmdProgramOptions = "ProgramOptionsCommand";
		public static CommandKey CmdImportSettings = "ImportSettingsCommand";
		public static CommandKey CmdExportSettings = "ExportSettingsCommand";
		public static CommandKey CmdLabOptions = "LabOptionsCommand";
		public static CommandKey CmdExchangeAMM = "ExchangeAMMCommand";
        public static CommandKey CmdFirmwareUpgrade = "FirmwareUpgradeCommand";
        public static CommandKey CmdAutoFirmwareUpgrade = "AutoFirmwareUpgradeCommand";
        public static CommandKey CmdAccessoriesUpgrade = "AccessoriesUpgradeCommand";
        public static CommandKey CmdFeatureDump = "FeatureDumpCommand";
        public static CommandKey CmdShapeDump = "ShapeDumpCommand";
        public static CommandKey CmdImportAudiologicalData = "ImportAudiologicalDataCommand";
		public static CommandKey CmdSTTInitialFit = "STTInitialFitCommand";
		public static CommandKey CmdSTTInitialFollowUp = "STTFollowUpCommand";
		public static CommandKey CmdProgramManager = "ProgramManagerCommand";
		public static CommandKey CmdHomologation = "HomologationCommand";
		public static CommandKey CmdAppExit = "ApplicationExitCommand";
		public static CommandKey CmdFittingTools = "FittingToolsCommand";
		public static CommandKey CmdCurveDisplay = "CurveDisplayCommand";
		public static CommandKey CmdSave = "SaveCommand";
        public static CommandKey CmdHiOptions = "HiOptionsCommand";
        public static CommandKey CmdAccessoryOptions = "AccessoryOptionsCommand";
		public static CommandKey CmdDetectHi = "DetectHiCommand";
		public static CommandKey CmdAcousticParams = "AcousticParamsCommand";
		public static CommandKey CmdPrint = "PrintCommand";
		public static CommandKey CmdPrintSetup = "PrintSetupCommand";
		public static CommandKey CmdExportFittingStatusAnonymized = "ExportFittingStatusAnonymized";
		public static CommandKey CmdExportFittingStatusNotAnonymized = "ExportFittingStatusNotAnonymized";
		public static CommandKey CmdExportFittingActionLog = "ExportFittingActionLogCommand";
		public static CommandKey CmdExportToNoah = "ExportToNoahCommand";
		public static CommandKey CmdImport = "ImportCommand";
		public static CommandKey CmdSendFittingActionLogs = "SendFittingActionLogs";
		public static CommandKey CmdSendFittingStatus = "SendFittingStatus";
		public static CommandKey CmdSendFittingStatusAnonymized = "SendFittingStatusAnonymized";
		public static CommandKey CmdSendFittingStatusNotAnonymized = "SendFittingStatusNotAnonymized";
		public static CommandKey CmdSendAllFittingActionLogs = "SendAllFittingActionLogs";
		public static CommandKey CmdStartFMSoftware = "StartFMSoftwareCommand";
		public static CommandKey CmdActivateRemoteControl = "ActivateRemoteControlCommand";
		public static CommandKey CmdOpenSynchronizeAccessoriesDlg = "OpenSynchronizeAccessoriesDlgCommand";
        public static CommandKey CmdSynchronizeAccessories = "SynchronizeAccessoriesCommand";
		public static CommandKey CmdShowCableOverview = "ShowCableOverviewCommand";
		public static CommandKey CmdShowInstructionMovies = "ShowInstructionMovies";
		public static CommandKey CmdNoah2 = "Noah2Command";
		public static CommandKey CmdShellExecute = "ShellExecute";
		public static CommandKey CmdSaviaInsight = "SaviaInsight";
		public static CommandKey CmdSetSlimTube = "SetSlimTube";
		public static CommandKey CmdQueryRecalculate = "QueryRecalculate";
		public static CommandKey CmdSelectStandardContainer = "SelectStandardContainer";
		public static CommandKey CmdSelectWizardContainer = "SelectWizardContainer";
		public static CommandKey CmdClearCommandHistory = "ClearCommandHistory";
		public static CommandKey CmdDataLoggingAlerts = "DataLoggingAlerts";
		public static CommandKey CmdShowWFDStatus = "ShowWFDStatus";
		public static CommandKey CmdFittingPreferences = "FittingPreferences";
        public static CommandKey CmdCustomFittingPreferences = "CustomFittingPreferences";
		public static CommandKey CmdChangeActiveFittingMode = "ChangeActiveFittingMode";
		public static CommandKey CmdSetStandardFittingMode = "SetStandardFittingMode";
        public static CommandKey CmdSetCustomFittingMode = "SetCustomFittingMode";
		public static CommandKey CmdSetJuniorChildFittingMode = "SetJuniorChildFittingMode";
		public static CommandKey CmdSetJuniorTeenFittingMode = "SetJuniorTeenFittingMode";
		public static CommandKey CmdSetJuniorBabyFittingMode = "SetJuniorBabyFittingMode";
		public static CommandKey CmdStartFLogSession = "StartFLogSession";
		public static CommandKey CmdEndFLogSession = "EndFLogSession";
		public static CommandKey CmdTriggerFLogAssessmentConditional = "TriggerFLogAssessmentConditional";
		public static CommandKey CmdStartFLogAssessment = "StartFLogAssessment";
		public static CommandKey CmdDumpPatientToFile = "DumpPatientToFile";
		public static CommandKey CmdAfterReadHIDataLogging = "AfterReadHIDataLogging";
		public static CommandKey CmdAfterReadHI = "AfterReadHI";
		public static CommandKey CmdTransferData = "TransferData";
		public static CommandKey CmdDoFileTransferStatusDialog = "DoFileTransferStatusDialog";
		public static CommandKey CmdEnablePatientFLogging = "EnablePatientFLogging";
		public static CommandKey CmdEnablePatientFLogAssessment = "EnablePatientFLogAssessment";
		public static CommandKey CmdWhatsNew = "WhatsNew";
		public static CommandKey CmdFrCStatus = "FrCStatus";
        public static CommandKey CmdAboutJuniorMode = "AboutJuniorMode";
		public static CommandKey CmdJuniorModeReferences = "JuniorModeReferences";
		public static CommandKey CmdPlainMode = "PlainMode";
		public static CommandKey CmdSupportReport = "SupportReportCommand";

		#endregion

		/// <summary>
		/// Initializes the single instance of the Commands class.
		/// </summary>
		private Commands()
		{
			IConfigurationCollection settings = ComponentManager.TheManager.ChinookSettings;
			_detailedUndoTooltips = settings.GetBoolSettingValue("HistoryManager.DetailedUndoTooltips", false);

			_manager = new CommandManager();
			_manager.CommandExecuting += _manager_CommandExecuting;

			if (CommonData.IsNoah)
			{
				// Under Noah the host's idle callback drives the manager's idle processing, which
				// runs the OnUpdate handlers that set enablement.
				CommonData.FacadeRoot.GetContextNode().OnNoahIdle = OnNoahIdle;
			}
		}

		public static CommandKey CmdCopySettings(string subKey)
		{
			return new CommandKey("CopySettings" + subKey);
		}

		public static CommandKey CmdAddAccessory(string subKey)
		{
			return new CommandKey("AddAccessoryCommand" + subKey);
		}

		public static CommandKey CmdRemoveAccessory(string subKey)
		{
			return new CommandKey("RemoveAccessoryCommand" + subKey);
		}

		/// <summary>
		/// Creates the command manager and registers all commands.
		/// </summary>
		public static void Initialize()
		{
			// Initialize is idempotent. CleanUp clears only the flag, so a second Initialize
			// creates a fresh instance and command manager.
			if (!_initialized)
			{
				_instance = new Commands();
				_instance.AddCommands();
				// The plain-mode list is built only after every command is registered, because the
				// keys in it must name commands that already exist in the manager.
				InitializeAvailableCommandsInPlainMode();
				_initialized = true;
			}
		}

		/// <summary>
		/// Gets or sets whether the plain mode is enabled. In plain mode only a subset of the commands is available.
		/// </summary>
		public static bool IsPlainModeEnabled
		{
			get { return _instance._isPlainModeEnabled; }
			set
			{
				// The old value is compared so that setting the same mode twice does not disable
				// the commands again or restore them again, which would corrupt the record of what
				// was disabled before.
				bool oldValue = _instance._isPlainModeEnabled;
				_instance._isPlainModeEnabled = value;

				if (oldValue != _instance._isPlainModeEnabled)
				{
					if (value)
					{
						// Entering plain mode disables every command missing from the list;
						// RestorePreviouslyDisabledCommands later re-enables only those commands,
						// so the two calls must stay in pairs.
						Manager.DisableUnavailableCommands(_availableCommandsInPlainMode);
						return;
					}
					Manager.RestorePreviouslyDisabledCommands();
				}
			}
		}

		private static void InitializeAvailableCommandsInPlainMode()
		{
			_availableCommandsInPlainMode = new List<CommandKey>();
			_availableCommandsInPlainMode.AddRange(new CommandKey[]
				{
					CmdPlainMode, CmdMuteHiLeft, CmdMuteHiRight, CmdActivateHi, CmdOnlineActivation, CmdEditUndo, CmdEditRedo,
					CmdHelpContext, CmdShowWFDStatus, CmdSoundSetup, CmdEditConfig, CmdShowCableOverview, CmdHelp, CmdAbout,
					CmdAboutDSL5, CmdIPfgUpdate, CmdRegistration, CmdAboutJuniorMode, CmdJuniorModeReferences, CmdSupportReport,
					CmdWhatsNew, CmdShowInstructionMovies, CmdShellExecute, CmdAppExit, CmdProductWebsite,
					CmdSelectCurveDisplayType, CmdSelectCurveOutput, CmdSelectCurveOptionalCurve, CmdSelectCurveFrequency
				});
		}

		public static void CleanUp()
		{
			if (_initialized)
			{
				Manager.Dispose();
				_initialized = false;
			}
		}

		public static bool Initialized
		{
			// This checks the instance and not _initialized, so it stays true after CleanUp.
			get { return _instance != null; }
		}

		public static CommandManager Manager
		{
			get { return _instance._manager; }
		}

		public static void AddTriggerItems(CommandKey key, params object[] items)
		{
			Manager.AddTriggerItems(key, items);
		}

		public static void AddTriggerItem(CommandKey key, object item)
		{
			Manager.AddTriggerItem(key, item);
		}

		public static void RemoveTriggerItems(CommandKey key, object[] items)
		{
			Manager.RemoveTriggerItems(key, items);
		}

		public static void RemoveTriggerItem(CommandKey key, object item)
		{
			Manager.RemoveTriggerItem(key, item);
		}

		public static void Post(CommandKey key, params object[] p)
		{
			Manager.PostCommand(key, p);
		}

		public static void Post(IAppCommand cmd, params object[] p)
		{
			Manager.PostCommand(cmd, p);
		}

		public static void Post(CommandKey key, ExecuteHandler executeHandler, params object[] p)
		{
			Manager.PostCommand(key, executeHandler, p);
		}

		public static void Execute(CommandKey key, params object[] p)
		{
			Manager.Commands[key].Execute(p);
		}

		public static int ExecuteCount
		{
			get { return AppCommand.ExecuteCount; }
		}

		/// <summary>
		/// Registers the trigger agents and all commands.
		/// </summary>
		public void AddCommands()
		{
			Manager.RegisterTriggerAgent(typeof(NavigationBar), new NavBarCommandTriggerAgent());
			Manager.RegisterTriggerAgent(typeof(BarItem), new BarItemCommandTriggerAgent());
			Manager.RegisterTriggerAgent(typeof(BarEditItem), new BarEditItemCommandTriggerAgent());
			Manager.RegisterTriggerAgent(typeof(AppPlatform.Gui.ToolBarButton), new ToolBarButtonCommandTriggerAgent());

			Manager.AddCommand(CmdUpdateUI, (ExecuteHandler)null, OnUpdateUI);
			Manager.AddCommand(CmdEditUndo, OnUndo, OnUpdateUndo);
			Manager.AddCommand(CmdEditRedo, OnRedo, OnUpdateRedo);
			Manager.AddCommand(new ShowHistoryCommand(CmdShowHistory));
			Manager.AddCommand(new SelectFormCommand(CmdSelectForm));
			Manager.AddCommand(new CurveDisplayTypeSelectCommand(CmdSelectCurveDisplayType));
			Manager.AddCommand(new CurveOutputSelectCommand(CmdSelectCurveOutput));
			Manager.AddCommand(new CurveOptionalCurveSelectCommand(CmdSelectCurveOptionalCurve));
			Manager.AddCommand(new CurveFrequencySelectCommand(CmdSelectCurveFrequency));
			Manager.AddCommand(new SynchronizeAccessoriesCommand(CmdSynchronizeAccessories));
			Manager.AddCommand(new OpenSynchronizeAccessoriesDlgCommand(CmdOpenSynchronizeAccessoriesDlg));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdAbout, OnAbout, null));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdHelp, OnHelp, null));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdIPfgUpdate, OnIPfgUpdate, null));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdProductWebsite, OnProductWebsiteCalled, null));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdInsuranceWebsite, OnInsuranceWebsiteCalled, null));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdRegistration, OnRegistration, OnUpdateRegistration));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdAboutDSL5, OnAboutDSL5, null));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdHelpContext, OnHelpContext, null));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdShowCableOverview, OnShowCableOverview, null));
			Manager.AddCommand(CmdEditConfig, OnEditConfig, (UpdateHandler)null);
			Manager.AddCommand(CmdSoundSetup, OnSoundSetup, OnUpdateSoundSetup);
			Manager.AddCommand(CmdShowSessions, OnShowSessions, OnUpdateShowSessions);
			Manager.AddCommand(CmdAddSnapshot, OnAddSnapshot, OnUpdateAddSnapshot);
			Manager.AddCommand(CmdFeedbackManager, OnFeedbackManager, OnUpdateFeedbackManager);
			Manager.AddCommand(CmdMuteHiLeft, OnMuteHiLeft, OnUpdateMuteHiLeft);
			Manager.AddCommand(CmdMuteHiRight, OnMuteHiRight, OnUpdateMuteHiRight);
			Manager.AddCommand(CmdActivateHi, OnActivateHi, OnUpdateActivateHi);
			Manager.AddCommand(CmdOnlineActivation, OnOnlineActivation, OnUpdateOnlineActivation);
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdRecalculate, OnRecalculate, OnUpdateRecalculate));
			Manager.AddCommand(CmdHomologation, OnHomologation, OnUpdateHomologation);
			Manager.AddCommand(CmdEnablePatientFLogging, OnEnablePatientFLogging, OnUpdateEnablePatientFLogging);
			Manager.AddCommand(CmdEnablePatientFLogAssessment, OnEnablePatientFLogAssessment, OnUpdateEnablePatientFLogAssessment);
			Manager.AddCommand(new ProgramOptionsCommand(CmdProgramOptions));
			Manager.AddCommand(new CopySettingsCommand(CmdCopySettings(Side.Right.ToString()), Side.Right));
			Manager.AddCommand(new CopySettingsCommand(CmdCopySettings(Side.Left.ToString()), Side.Left));
			Manager.AddCommand(new ImportSettingsCommand(CmdImportSettings));
			Manager.AddCommand(new ExportSettingsCommand(CmdExportSettings));
			Manager.AddCommand(new AutoPilotPreferencesCommand(CmdAutoPilotPreferences));
			Manager.AddCommand(new LabOptionsCommand(CmdLabOptions));
			Manager.AddCommand(new ExchangeAMMCommand(CmdExchangeAMM));
			Manager.AddCommand(new FirmwareUpgradeCommand(CmdFirmwareUpgrade));
			Manager.AddCommand(new AutoFirmwareUpgradeCommand(CmdAutoFirmwareUpgrade));
			Manager.AddCommand(new AccessoriesUpgradeCommand(CmdAccessoriesUpgrade));
			Manager.AddCommand(new FeatureDumpCommand(CmdFeatureDump));
			Manager.AddCommand(new ShapeDumpCommand(CmdShapeDump));
			Manager.AddCommand(new ImportAudiologicalDataCommand(CmdImportAudiologicalData));
			Manager.AddCommand(new SoundTypeTuningCommand(CmdSTTInitialFit));
			Manager.AddCommand(new SoundTypeTuningCommand(CmdSTTInitialFollowUp));
			Manager.AddCommand(new ProgramManagerCommand(CmdProgramManager));
			Manager.AddCommand(new AppExitCommand(CmdAppExit));
			Manager.AddCommand(new CurveDisplayCommand(CmdCurveDisplay));
			Manager.AddCommand(new SaveCommand(CmdSave));
			Manager.AddCommand(new HiOptionsCommand(CmdHiOptions));
			Manager.AddCommand(new AccessoryOptionsCommand(CmdAccessoryOptions));
			Manager.AddCommand(new DetectHiCommand(CmdDetectHi));
			Manager.AddCommand(new AcousticParamsCommand(CmdAcousticParams));
			Manager.AddCommand(new PrintCommand(CmdPrint));
			Manager.AddCommand(new PrintSetupCommand(CmdPrintSetup));
			Manager.AddCommand(new ExportCommand(CmdExportFittingStatusAnonymized));
			Manager.AddCommand(new ExportCommand(CmdExportFittingStatusNotAnonymized));
			Manager.AddCommand(new ExportToNoahCommand(CmdExportToNoah));
			Manager.AddCommand(new ImportCommand(CmdImport));
			Manager.AddCommand(new SendFittingActionLogCommand(CmdSendFittingActionLogs));
			Manager.AddCommand(new SendFittingStatusCommand(CmdSendFittingStatusAnonymized));
			Manager.AddCommand(new SendFittingStatusCommand(CmdSendFittingStatusNotAnonymized));
			Manager.AddCommand(new StartFMSoftwareCommand(CmdStartFMSoftware));
			Manager.AddCommand(new ActivateRemoteControlCommand(CmdActivateRemoteControl));
			Manager.AddCommand(new Noah2Command(CmdNoah2));
			Manager.AddCommand(new ShellExecuteCommand(CmdShellExecute));
			Manager.AddCommand(new SaviaInsightCommand(CmdSaviaInsight));
			Manager.AddCommand(new SetSlimTubeCommand(CmdSetSlimTube));
			Manager.AddCommand(new QueryRecalculateCommand(CmdQueryRecalculate));
			Manager.AddCommand(new SelectFormContainerCommand(CmdSelectStandardContainer, ContainerTypes.StandardContainer));
			Manager.AddCommand(new SelectFormContainerCommand(CmdSelectWizardContainer, ContainerTypes.WizardContainer));
			Manager.AddCommand(new ClearCommandHistoryCommand(CmdClearCommandHistory));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdShowInstructionMovies, OnShowInstructionMovies, null));
			Manager.AddCommand(new DataLoggingAlertsCommand(CmdDataLoggingAlerts));
			Manager.AddCommand(new ShowWFDStatusCommand(CmdShowWFDStatus));
			Manager.AddCommand(new FittingPreferencesCommand(CmdFittingPreferences));
			Manager.AddCommand(new CustomFittingPreferencesCommand(CmdCustomFittingPreferences));
			Manager.AddCommand(new ChangeActiveFittingModeCommand(CmdChangeActiveFittingMode));
			Manager.AddCommand(new SetFittingModeCommand(CmdSetStandardFittingMode, FittingMode.Standard));
			Manager.AddCommand(new SetFittingModeCommand(CmdSetCustomFittingMode, FittingMode.Custom));
			Manager.AddCommand(new SetFittingModeCommand(CmdSetJuniorBabyFittingMode, FittingMode.JuniorBaby));
			Manager.AddCommand(new SetFittingModeCommand(CmdSetJuniorChildFittingMode, FittingMode.JuniorChild));
			Manager.AddCommand(new SetFittingModeCommand(CmdSetJuniorTeenFittingMode, FittingMode.JuniorTeen));
			Manager.AddCommand(new FittingLoggingCommand(CmdStartFLogSession));
			Manager.AddCommand(new FittingLoggingCommand(CmdEndFLogSession));
			Manager.AddCommand(new FittingLoggingCommand(CmdTransferData));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdWhatsNew, OnShowWhatsNew, null));
			Manager.AddCommand(new ShowFrcStatus(CmdFrCStatus));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdAboutJuniorMode, OnShowAboutJuniorMode, null));
			Manager.AddCommand(new CommandWithoutDataUpdate(CmdJuniorModeReferences, OnShowJuniorModeReferences, null));
			Manager.AddCommand(new PlainModeCommand(CmdPlainMode));
			Manager.AddCommand(new SupportReportCommand(CmdSupportReport));
		}

		private void OnUpdateUI(IAppCommand cmd)
		{
			if (UpdateUI != null)
			{
				UpdateUI(this, EventArgs.Empty);
			}
		}

		private static void OnAddSnapshot(IAppCommand cmd, params object[] p)
		{
			using (FormSnapshot form = new FormSnapshot())
			{
				form.ShowDialog();
			}
		}

		private static void OnUpdateAddSnapshot(IAppCommand cmd)
		{
			cmd.Enabled = FittingUtils.CurrentFitting != null && CommonData.HistoryNode.CanTakeSnapshot;
		}

		private static void OnFeedbackManager(IAppCommand cmd, params object[] p)
		{
			FittingTools.GetCurrentFitting(Side.Both).ApplyChanges();

			using (FormFeedbackDialog form = new FormFeedbackDialog())
			{
				if (form.ShowDialogWithUndoRedo() == DialogResult.OK && form.ThresholdChanged && form.IsMeasuredFBThresholdApplied)
				{
					string messageKey = form.RecalculateCheckBoxChecked ? "Msg.FeedbackMeasurementNotification" : "Msg.FeedbackNotification";
					GuiTools.ShowNotification(GuiStrings.GetString("Caption.FeedbackTest"), GuiStrings.GetString(messageKey));
				}
			}
		}

		private static void OnUpdateFeedbackManager(IAppCommand cmd)
		{
			cmd.Enabled = FittingUtils.CurrentFitting != null && !IsDialogOpen(typeof(FormProgramOptEx));
		}

		private static void OnUpdateHomologation(IAppCommand cmd)
		{
			cmd.Enabled = FittingUtils.CurrentFitting != null;
		}

		private static void OnMuteHiLeft(IAppCommand cmd, params object[] p)
		{
			// The current mute state is read and inverted, so each execution toggles the device;
			// the tooltip image is refreshed from the same state in OnUpdateMuteHiLeft.
			bool mute = !HiTools.IsHiMuted(Side.Left);
			HiTools.MuteHi(null, Side.Left, mute);
			// Logging failures, including a null detection result, are swallowed so that tracing
			// can never undo or block the mute that has already been applied.
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FittingDevice device = CommonData.HiNode.GetDetectionResult().Device;
					List<TraceParam> traceParams = new List<TraceParam>();
					traceParams.Add(new TraceParam("HiLeftMuted", mute.ToString()));
					traceParams.Add(new TraceParam("FittingDevice", device.ToString()));
					FALogHelper.TraceCommand(cmd.Key, null, traceParams);
				}
			}
			catch
			{
			}
		}

		private static void OnMuteHiRight(IAppCommand cmd, params object[] p)
		{
			bool mute = !HiTools.IsHiMuted(Side.Right);
			HiTools.MuteHi(null, Side.Right, mute);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FittingDevice device = CommonData.HiNode.GetDetectionResult().Device;
					List<TraceParam> traceParams = new List<TraceParam>();
					traceParams.Add(new TraceParam("HiRightMuted", mute.ToString()));
					traceParams.Add(new TraceParam("FittingDevice", device.ToString()));
					FALogHelper.TraceCommand(cmd.Key, null, traceParams);
				}
			}
			catch
			{
			}
		}

		private static void OnUpdateMuteHiLeft(IAppCommand cmd)
		{
			cmd.ImageIndex = HiTools.IsHiMuted(Side.Left) ? ToolBarImageSet.VolumeInaktiveLeft : ToolBarImageSet.VolumeLeft;
		}

		private static void OnUpdateMuteHiRight(IAppCommand cmd)
		{
			cmd.ImageIndex = HiTools.IsHiMuted(Side.Right) ? ToolBarImageSet.VolumeInaktiveRight : ToolBarImageSet.VolumeRight;
		}

		private static void OnActivateHi(IAppCommand cmd, params object[] p)
		{
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam[0]);
				}
			}
			catch
			{
			}

			FittingTools.ActivateHI();
		}

		private static void OnUpdateActivateHi(IAppCommand cmd)
		{
			// Enabled and highlight are computed separately: the button is highlighted when any
			// fitted side has unsaved changes, but never in emulation mode.
			cmd.Enabled = FittingTools.FittingSides.Count > 0;

			bool isDirty = false;
			if (!HiTools.EmulationMode)
			{
				foreach (Side side in FittingTools.FittingSides)
				{
					IFittingNode fitting = FittingTools.GetCurrentFitting(side);
					if (fitting != null && fitting.IsDirty)
					{
						isDirty = true;
						break;
					}
				}
			}
			cmd.Hilited = isDirty;
		}

		private static void OnOnlineActivation(IAppCommand cmd, params object[] p)
		{
			GuiConfig.OnlineActivation = !GuiConfig.OnlineActivation;
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("OnlineActivationForThisSession", GuiConfig.OnlineActivation.ToString()));
				}
			}
			catch
			{
			}
		}

		private static void OnUpdateOnlineActivation(IAppCommand cmd)
		{
			cmd.Checked = GuiConfig.OnlineActivation;
		}

		private static void OnRecalculate(IAppCommand cmd, params object[] p)
		{
			FittingTools.Recalculate();
		}

		private static void OnUpdateRecalculate(IAppCommand cmd)
		{
			cmd.Enabled = FittingTools.CanRecalculate() && !IsDialogOpen(typeof(FormProgramOptEx));
		}

		private static void OnShowSessions(IAppCommand cmd, params object[] p)
		{
			using (FormSession form = new FormSession())
			{
				form.ShowDialog();
			}
		}

		private static void OnUpdateShowSessions(IAppCommand cmd)
		{
			cmd.Enabled = FittingUtils.CurrentPatient != null;
		}

		private static void OnAbout(IAppCommand cmd, params object[] p)
		{
			using (FormAbout form = new FormAbout())
			{
				form.ShowDialog(MainFrame.Instance);
			}
		}

		private static void OnAboutDSL5(IAppCommand cmd, params object[] p)
		{
			using (FormAboutDSL5 form = new FormAboutDSL5())
			{
				form.ShowDialog(MainFrame.Instance);
			}
		}

		private static void OnIPfgUpdate(IAppCommand cmd, params object[] p)
		{
			WebUtils.InvokeIPfgUpdateUrl();
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("CheckForIPfgUpdate"));
				}
			}
			catch
			{
			}
		}

		private static void OnProductWebsiteCalled(IAppCommand cmd, params object[] p)
		{
			string url = "";
			if (ChinookConfig.IsArgosy())
			{
				url = WebUtils.GetArgosyWebsiteUrl();
			}
			else
			{
				url = WebUtils.GetElrotoWebsiteUrl();
			}
			Process.Start(url);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("CheckForProductWebsiteCalled"));
				}
			}
			catch
			{
			}
		}

		private static void OnInsuranceWebsiteCalled(IAppCommand cmd, params object[] p)
		{
			string url = "";
			string country = ChinookConfig.Country.ToLower(CultureInfo.InvariantCulture);
			url = WebUtils.GetElrotoInsuranceUrl(country);
			Process.Start(url);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("CheckForInsuranceWebsiteCalled"));
				}
			}
			catch
			{
			}
		}

		private static void OnRegistration(IAppCommand cmd, params object[] p)
		{
			using (FormRegistration form = new FormRegistration())
			{
				form.ShowDialog(MainFrame.Instance);
			}
		}

		private static void OnUpdateRegistration(IAppCommand cmd)
		{
			cmd.Enabled = CommonData.CanRegisterProduct;
		}

		private static void OnHelp(IAppCommand cmd, params object[] p)
		{
			Help.Show(MainFrame.Instance.GuiContainer);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("Help"));
				}
			}
			catch
			{
			}
		}

		private static void OnHelpContext(IAppCommand cmd, params object[] p)
		{
			Help.Show(MainFormManager.Instance.CurrentForm.Control);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("HelpContext", MainFormManager.Instance.CurrentForm.Control.Name));
				}
			}
			catch
			{
			}
		}

		private static void OnShowCableOverview(IAppCommand cmd, params object[] p)
		{
			Help.Show(cmd.Key.Value);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("HelpCableOverview"));
				}
			}
			catch
			{
			}
		}

		private static void OnShowInstructionMovies(IAppCommand cmd, params object[] p)
		{
			Help.Show(cmd.Key.Value);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("HelpInstructionMovies"));
				}
			}
			catch
			{
			}
		}

		private static void OnShowWhatsNew(IAppCommand cmd, params object[] p)
		{
			Help.Show(cmd.Key.Value);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("ShowWhatsNew"));
				}
			}
			catch
			{
			}
		}

		private static void OnShowAboutJuniorMode(IAppCommand cmd, params object[] p)
		{
			Help.Show(cmd.Key.Value);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("ShowAboutJuniorMode"));
				}
			}
			catch
			{
			}
		}

		private static void OnShowJuniorModeReferences(IAppCommand cmd, params object[] p)
		{
			Help.Show(cmd.Key.Value);
			try
			{
				if (GuiConfig.LogAllFittingActions)
				{
					FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("ShowJuniorModePreferences"));
				}
			}
			catch
			{
			}
		}

		private static void OnEditConfig(IAppCommand cmd, params object[] p)
		{
			using (FormSystemSetup form = new FormSystemSetup())
			{
				form.ShowDialog();
			}
		}

		private static void OnSoundSetup(IAppCommand cmd, params object[] p)
		{
			if (!MultiMediaManager.Instance.OptimizePcSound)
			{
				MsgBox.Show(GuiStrings.GetString("Msg.SettingOptimizeSoundPCDisabled"), Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			using (FormSoundSetup form = new FormSoundSetup())
			{
				form.ShowDialog();
			}
		}

		private static void OnUpdateSoundSetup(IAppCommand cmd)
		{
			cmd.Enabled = MultiMediaManager.Instance.MixerController != null;
		}

		private static void OnHomologation(IAppCommand cmd, params object[] p)
		{
			using (FormHomologation form = new FormHomologation(null, CommonData.CurrentHiProductIDs, CommonData.CurrentHISerialNumbers))
			{
				if (CommonData.IsNoah)
				{
					form.ShowDialog(new WindowWrapper(MainFrame.Instance.GuiContainer.Handle));
				}
				else
				{
					form.ShowDialog();
				}
			}
		}

		private static void OnUndo(IAppCommand cmd, params object[] p)
		{
			using (AppCursor.Wait())
			{
				try
				{
					// Flags are set before the history changes so that the facade knows the
					// following modification comes from an undo on both sides.
					CommonData.FacadeRoot.SetFlags(Command.EditUndo, Side.Both);
					// Command logging is switched off while undoing so that the undo does not
					// itself get recorded as a new history entry; the finally block switches it
					// back on even if UndoCommand throws.
					CommonData.CanLogCommand = false;
					CommonData.CommandNode.UndoCommand();
					try
					{
						if (GuiConfig.LogAllFittingActions)
						{
							FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("UndoCommand"));
						}
					}
					catch
					{
					}
				}
				finally
				{
					CommonData.CanLogCommand = true;
				}
			}
		}

		private void OnUpdateUndo(IAppCommand cmd)
		{
			OnUpdateUndoRedo(cmd, CommonData.CommandNode.CurrentCommandId, true);
		}

		private static void OnRedo(IAppCommand cmd, params object[] p)
		{
			using (AppCursor.Wait())
			{
				try
				{
					// The same ordering as in OnUndo applies: set the flags, suppress logging,
					// redo, then re-enable logging in finally.
					CommonData.FacadeRoot.SetFlags(Command.EditRedo, Side.Both);
					CommonData.CanLogCommand = false;
					CommonData.CommandNode.RedoCommand();
					try
					{
						if (GuiConfig.LogAllFittingActions)
						{
							FALogHelper.TraceCommand(cmd.Key, null, new TraceParam("RedoCommand"));
						}
					}
					catch
					{
					}
				}
				finally
				{
					CommonData.CanLogCommand = true;
				}
			}
		}

		private void OnUpdateRedo(IAppCommand cmd)
		{
			OnUpdateUndoRedo(cmd, CommonData.CommandNode.CurrentCommandId + 1, false);
		}

		/// <summary>
		/// Updates enablement and tooltip of the undo or redo command.
		/// </summary>
		private void OnUpdateUndoRedo(IAppCommand cmd, int cmdId, bool bUndo)
		{
			if (cmd == null)
			{
				return;
			}

			string description = null;
			bool handled = false;

			// The redo id is CurrentCommandId + 1 and can be out of range; any id outside
			// 0..Length-1 gives a null command, which leaves the button disabled.
			ICommand command = cmdId >= 0 && cmdId < CommonData.CommandNode.Commands.Length ? CommonData.CommandNode.Commands[cmdId] : null;
			if (command != null && command is ICompositeCommand)
			{
				ICommandNode commandNode = CommonData.FacadeRoot.GetHistoryNode().GetCommandNode();
				if (commandNode.CheckHandledCommand != null)
				{
					handled = commandNode.CheckHandledCommand(((ICompositeCommand)command).GuiSnapshotId, ref description);
				}
			}

			cmd.ToolTip = bUndo ? GuiStrings.GetString("UndoRedo.Tooltip.Undo") : GuiStrings.GetString("UndoRedo.Tooltip.Redo");
			// Undo and redo are only enabled for composite commands that the history node's
			// CheckHandledCommand accepts and that return a description; a null description
			// disables the button even when the command is handled.
			cmd.Enabled = handled && description != null;

			// An empty description keeps the plain tooltip, so no dangling ": " is added.
			if (cmd.Enabled && description != string.Empty && _detailedUndoTooltips)
			{
				cmd.ToolTip = cmd.ToolTip + ": " + description;
			}
		}

		private static void OnEnablePatientFLogging(IAppCommand cmd, params object[] p)
		{
			// The toggle direction comes from the icon set by OnUpdateEnablePatientFLogging, so
			// the update has to run before execution; the LoggingOn icon means logging is on and
			// this switches it off.
			bool enable = cmd.ImageIndex != ToolBarImageSet.LoggingOn;
			CurPatFLogConfig.LogFittingActions = enable;
			CurPatFLogConfig.LogFittingStatus = enable;
			FLogToolBar.Instance.ShowBalloon(FLogToolBar.Element.Logging);
		}

		private static void OnUpdateEnablePatientFLogging(IAppCommand cmd)
		{
			// The per-patient switch is only shown when logging is enabled globally and a patient
			// is open; otherwise it is hidden, disabled and shows the off icon.
			if (GlobalFLogConfig.LogFittingActions || GlobalFLogConfig.LogFittingStatus)
			{
				if (FittingUtils.CurrentPatient != null)
				{
					cmd.Visible = true;
					cmd.Enabled = true;

					bool isLogging = CurPatFLogConfig.LogFittingActions || CurPatFLogConfig.LogFittingStatus;
					cmd.ImageIndex = isLogging ? ToolBarImageSet.LoggingOn : ToolBarImageSet.LoggingOff;
					if (isLogging)
					{
						cmd.ToolTip = GuiStrings.GetString("FLog.DisableForPatient");
						return;
					}
					cmd.ToolTip = GuiStrings.GetString("FLog.EnableForPatient");
					return;
				}
			}

			cmd.Visible = false;
			cmd.Enabled = false;
			cmd.ImageIndex = ToolBarImageSet.LoggingOff;
		}

		private static void OnEnablePatientFLogAssessment(IAppCommand cmd, params object[] p)
		{
			// This toggles from the displayed icon in the same way as patient logging does.
			CurPatFLogConfig.EnableFittingAssessment = cmd.ImageIndex != ToolBarImageSet.FLogAssessmentOn;
			FLogToolBar.Instance.ShowBalloon(FLogToolBar.Element.Assessment);
		}

		private static void OnUpdateEnablePatientFLogAssessment(IAppCommand cmd)
		{
			if (GlobalFLogConfig.EnableFittingAssessment && FittingUtils.CurrentPatient != null)
			{
				cmd.Visible = true;
				cmd.Enabled = true;

				bool isEnabled = CurPatFLogConfig.EnableFittingAssessment;
				cmd.ImageIndex = isEnabled ? ToolBarImageSet.FLogAssessmentOn : ToolBarImageSet.FLogAssessmentOff;
				if (isEnabled)
				{
					cmd.ToolTip = GuiStrings.GetString("FLog.Assessment.DisableForPatient");
					return;
				}
				cmd.ToolTip = GuiStrings.GetString("FLog.Assessment.EnableForPatient");
				return;
			}

			cmd.Visible = false;
			cmd.Enabled = false;
			cmd.ImageIndex = ToolBarImageSet.FLogAssessmentOff;
		}

		/// <summary>
		/// Checks whether a dialog of the given type is currently open.
		/// </summary>
		private static bool IsDialogOpen(Type dlgType)
		{
			// Types are compared exactly, so a form derived from dlgType does not count as open.
			foreach (Form form in Application.OpenForms)
			{
				if (form.GetType() == dlgType)
				{
					return true;
				}
			}
			return false;
		}

		private static void OnNoahIdle(NoahIdleArgs args)
		{
			Manager.Idle();
		}

		private static void _manager_CommandExecuting(IAppCommand cmd, params object[] p)
		{
			// Commands with UpdateDataWhenExecuting set push the current form's pending edits into
			// the data before their handler runs; CommandWithoutDataUpdate and a few others turn
			// this off.
			if (cmd.UpdateDataWhenExecuting)
			{
				IFormBase currentForm = MainFormManager.Instance.CurrentForm;
				if (currentForm != null)
				{
					currentForm.UpdateData();
				}
			}
		}

		/// <summary>
		/// Class for the execution of Command ShowHistory
		/// </summary>
		class ShowHistoryCommand : AppCommand
		{
			private static FormHistory formHistory;

			/// <summary>
			/// Initializes a new instance of the ShowHistoryCommand class.
			/// </summary>
			public ShowHistoryCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                // A single history window is shared between executions: the first run opens it,
                // the next one closes it, and the Closed handler resets the field so that it can
                // be opened again.
                if (null == formHistory)
				{
					formHistory = new FormHistory();
					MainFrame.Own(formHistory);
					formHistory.Show();
					// The Closed handler is attached after Show; if it were missing, the field
					// would keep a disposed form and later executions would call Close on it.
					formHistory.Closed += formHistory_Closed;
				}
				else
				{
					formHistory.Close();
				}
			}

			/// <summary>
			/// Handle when the form history is closed
			/// </summary>
			private static void formHistory_Closed(object sender, EventArgs e)
			{
				formHistory = null;
			}
		}

		/// <summary>
		/// Class for the execution of Command Display Select Curve Display
		/// </summary>
		class CurveDisplayTypeSelectCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the CurveDisplayTypeSelectCommand class.
			/// </summary>
			public CurveDisplayTypeSelectCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                // p[0] must be a DisplayType; a missing or wrongly typed parameter throws before
                // the controller is changed.
                CurveDisplayController.Instance.SelectedDisplayType = (DisplayType)p[0];
                try
                {
                    if (GuiConfig.LogAllFittingActions)
                    {
                        FALogHelper.TraceCommand(Key, null, new TraceParam("SelectedDisplayType", p[0].ToString()));
                    }
                }
                catch
                {
                }
            }

			protected override void OnUpdate()
			{
				base.OnUpdate();

				var val = CurveDisplayController.Instance.SelectedDisplayType;

				// Value is only assigned when it differs, to avoid re-triggering the bound UI
				// items on every idle update.
				if (!Equals(Value, val))
				{
					Value = val;
				}
			}
		}

		/// <summary>
		/// Class for the execution of Command Display Select Curve Output
		/// </summary>
		class CurveOutputSelectCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the CurveOutputSelectCommand class.
			/// </summary>
			public CurveOutputSelectCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                CurveDisplayController.Instance.SelectedOutput = (SignalReference)p[0];
                try
                {
                    if (GuiConfig.LogAllFittingActions)
                    {
                        FALogHelper.TraceCommand("Command.CurveDisplayController", null, new TraceParam("Selected Output", p[0].ToString()));
                    }
                }
                catch
                {
                }
            }

			protected override void OnUpdate()
			{
				base.OnUpdate();

				var val = CurveDisplayController.Instance.SelectedOutput;

				if (!Equals(Value, val))
				{
					Value = val;
				}
			}
		}

		/// <summary>
		/// Class for the execution of Command Display Select Optional Curve
		/// </summary>
		class CurveOptionalCurveSelectCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the CurveOptionalCurveSelectCommand class.
			/// </summary>
			public CurveOptionalCurveSelectCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                CurveDisplayController.Instance.SelectedOptionalCurve = (DisplayCurveType)p[0];
                try
                {
                    if (GuiConfig.LogAllFittingActions)
                    {
                        FALogHelper.TraceCommand(Key, null, new TraceParam("SelectedOptionalCurve", p[0].ToString()));
                    }
                }
                catch
                {
                }
            }

			protected override void OnUpdate()
			{
				base.OnUpdate();

				var val = CurveDisplayController.Instance.SelectedOptionalCurve;

				if (!Equals(Value, val))
				{
					Value = val;
				}
			}
		}

		/// <summary>
		/// Class for the execution of Command Display Select Optional Frequency
		/// </summary>
		class CurveFrequencySelectCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the CurveFrequencySelectCommand class.
			/// </summary>
			public CurveFrequencySelectCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                CurveDisplayController.Instance.SelectedFrequency = (double)p[0];
                try
                {
                    if (GuiConfig.LogAllFittingActions)
                    {
                        FALogHelper.TraceCommand(Key, null, new TraceParam("SelectedFrequency", p[0].ToString()));
                    }
                }
                catch
                {
                }
            }

			protected override void OnUpdate()
			{
				base.OnUpdate();

				double val = CurveDisplayController.Instance.SelectedFrequency;

                // A double is compared with val.Equals(Value), so a boxed value of another numeric
                // type, such as an int, never counts as equal and is replaced.
                if (!val.Equals(Value))
				{
					Value = val;
				}
			}
		}

        private class AutoPilotPreferencesCommand : AppCommand
        {
            public AutoPilotPreferencesCommand(CommandKey key)
                : base(key)
            {
            }

            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                using (FormAutoPilotPreferences formPrefs = new FormAutoPilotPreferences())
                {
                    formPrefs.ShowDialogWithUndoRedo();
                }
            }
            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = FittingTools.IsAnyFENTANIXFitting;
            }
        }

		/// <summary>
		/// Class for the execution of Command Lab Options
		/// </summary>
		private class LabOptionsCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the LabOptionsCommand class.
			/// </summary>
			public LabOptionsCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                using (FormLabOptions formLabOption = new FormLabOptions(null, CommonData.CurrentHiProductIDs, CommonData.CurrentHISerialNumbers))
				{
					formLabOption.ShowDialog();
				}
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = FittingTools.IsAnyFENTANIXFitting && !HiTools.IsEmulation(false);
			}
		}

		/// <summary>
		/// Class for the execution of Exchange Attenuator calibration Module
		/// </summary>
		private class ExchangeAMMCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the ExchangeAMMCommand class.
			/// </summary>
			public ExchangeAMMCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                using (FormExchangeAMM formExchangeAmm = new FormExchangeAMM())
				{
					formExchangeAmm.ShowDialog();
				}
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = CommonData.AnyPatientSelected;
			}
		}


        /// <summary>
        /// Class for the execution of FirmwareUpgrade Module
        /// </summary>
        private class FirmwareUpgradeCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the FirmwareUpgradeCommand class.
            /// </summary>
            public FirmwareUpgradeCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                DetectionResult det = null;
                // The defaults are no detection result and two false check flags; the parameters
                // are matched by type, so their order does not matter and unknown types are
                // ignored.
                bool[] wasFirmwareCheckPerformed = new bool[2];

                foreach (object o in p)
                {
                    if (o is bool[]) wasFirmwareCheckPerformed = (bool[])o;
                    else if (o is DetectionResult) det = (DetectionResult)o;
                }

                using (FormFirmwareUpgrade formFirmwareUpgrade =
                    new FormFirmwareUpgrade(det, CommonData.CurrentHiProductIDs, CommonData.CurrentHISerialNumbers, wasFirmwareCheckPerformed))
                {
					formFirmwareUpgrade.ShowDialog();
					// CheckAfterHiUpgrade runs whatever the dialog result is, using whether an
					// upgrade actually happened.
					FittingTools.CheckAfterHiUpgrade(formFirmwareUpgrade.IsHiUpgraded);
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = CommonData.AnyPatientSelected;
            }
        }

        private class AutoFirmwareUpgradeCommand : AppCommand
        {
            public AutoFirmwareUpgradeCommand(CommandKey key)
                : base(key)
            {
            }

            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                DetectionResult det = null;
                bool[] wasFirmwareCheckPerformed = new bool[2];
                ReadNvmResult rnr = null;
                bool isAfterSave = false;
                // The caller must pass a DialogResult[] with at least one element to receive the
                // dialog result; without one, res stays null and the assignment below throws after
                // the dialog has closed.
                DialogResult[] res = null;

                foreach (object o in p)
                {
                    if (o is bool[]) wasFirmwareCheckPerformed = (bool[])o;
                    else if (o is ReadNvmResult)
                    {
                        rnr = (ReadNvmResult)o;
                        // The "is" test already rules out null, so rnr is never null here; det
                        // stays null only when no ReadNvmResult is passed.
                        if (rnr != null)
                        {
                            det = rnr.DetectionResult;
                        }
                    }
                    else if (o is bool) isAfterSave = (bool)o;
                    else if (o is DialogResult[]) res = (DialogResult[])o;
                }

                using (FormFirmwareUpgrade formFirmwareUpgrade =
                    new FormFirmwareUpgrade(det, CommonData.CurrentHiProductIDs, CommonData.CurrentHISerialNumbers, wasFirmwareCheckPerformed))
                {
                    formFirmwareUpgrade.AutoFormat = true;
                    BiResult biRes = new BiResult();
                    biRes.ConfigureFrom(rnr);
                    formFirmwareUpgrade.OriginalBiResult = biRes;
                    // A bool parameter means the upgrade was started by a save operation; a bool[]
                    // is matched first, so the two never get mixed up.
                    formFirmwareUpgrade.FormatOnSaveOperation = isAfterSave;
                    res[0] = formFirmwareUpgrade.ShowDialog();
                    FittingTools.CheckAfterHiUpgrade(formFirmwareUpgrade.IsHiUpgraded);
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = CommonData.AnyPatientSelected;
            }
        }

        /// <summary>
        /// Class for the execution of Accessories Upgrade Module
        /// </summary>
        private class AccessoriesUpgradeCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the AccessoriesUpgradeCommand class.
            /// </summary>
            public AccessoriesUpgradeCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                // HIP monitoring is paused for the whole lifetime of the dialog and resumes when
                // the outer using disposes, even if the dialog throws.
                using (CommonData.AccessoryManagerNode.PauseHipMonitoring())
                {
                    using (FormAccessoriesUpgrade formAccessoriesUpgrade =
                        new FormAccessoriesUpgrade(CommonData.AccessoryManagerNode.GetUserRole(), (p != null && p.Length > 0 && p[0] is int ? (int)p[0] : 0),
                        AcDPhysIf.AcDIrDA, false))
                    {
                        formAccessoriesUpgrade.ShowDialog();
                    }
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();
            }
        }

		/// <summary>
		/// Class for the execution of Start FeatureDump
		/// </summary>
		private class FeatureDumpCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the FeatureDumpCommand class.
            /// </summary>
			public FeatureDumpCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                IFittingNode leftFitting = FittingTools.GetCurrentFitting(Side.Left);
				IFittingNode rightFitting = FittingTools.GetCurrentFitting(Side.Right);

                using (FormDisplayFeatures form = new FormDisplayFeatures(leftFitting, rightFitting))
				{
					form.ShowDialog();
				}
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = FittingTools.IsAnyFENTANIXFitting;
			}
		}

		/// <summary>
		/// Class for the execution of Start ShapeDump
		/// </summary>
		private class ShapeDumpCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the ShapeDumpCommand class.
			/// </summary>
			public ShapeDumpCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                foreach (ESide side in Side.Sides)
				{
					Side s = side;
					FittingTools.DumpDisplayIOShape(s);
				}
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = FittingTools.IsAnyFENTANIXFitting;
			}
		}

        /// <summary>
        /// Class for the execution of Comand ImportAudiologicalData
        /// </summary>
        private class ImportAudiologicalDataCommand : AppCommand
        {
            public ImportAudiologicalDataCommand(CommandKey key)
                : base(key)
            {
            }

            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                FittingTools.ImportAudiologicalData();
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = FittingTools.IsAnyFENTANIXFitting;
            }
        }

        /// <summary>
        /// Class for the execution of Sound Type Tuning
        /// </summary>
		private class SoundTypeTuningCommand : AppCommand
		{
			private readonly CommandKey _commandKey;

			public SoundTypeTuningCommand(CommandKey key) : base(key)
			{
				_commandKey = key;
			}

			protected override void OnExecute(params object[] p)
			{
				// The STT graph needs the active signal processing components to be up-to-date.
				FittingTools.GetCurrentFitting(Side.Both).ApplyChanges();

                base.OnExecute(p);

                var formSTT = new FormSTTDialog();
				// One command class serves both STT keys; the form name is the only thing that
				// differs between initial fit and follow-up.
				if (_commandKey == Commands.CmdSTTInitialFit)
				{
					formSTT.Name = "FormSTTInitialFit";
				}
				else
				{
					formSTT.Name = "FormSTTFollowUp";
				}
				using (formSTT)
				{
					formSTT.ShowDialog();
				}

                //Check whether the automatic selection of the appropriate program is enabled or not.
				FittingTools.ResetSelectedProgram(true);
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				// the STT dialog works pure elroto-specific, 
				// however also partner versions of IPfg but including a IPfgBase
				// are allowed to run the STT dialog.
				Enabled = FittingTools.IsAnyFENTANIXFitting;
			}
		}

		/// <summary>
		/// Command class to start the ProgramManager
		/// </summary>
		private class ProgramManagerCommand : AppCommand
		{
			public ProgramManagerCommand(CommandKey key) : base(key)
			{
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				// usually just allow the program manager for pure Elroto IPfg's
				// BUT there are other single product partner versions which have no base hi nor automatic mode support
				// in order to allow those FTs to apply their extensions we also allow when IPfgBase is set
				Enabled = FittingTools.IsAnyFENTANIXFitting;
			}

			protected override void OnExecute(params object[] p)
			{
				using (AppCursor.Wait())
				{
					// The program manager checks which features of the active programs are changed and uses some
					// signal processing components. Therefore the SP components of all fio's have to be up-to-date.
					FittingTools.GetCurrentFitting(Side.Both).ApplyChanges();

                    base.OnExecute(p);

                    // Online activation is turned off while the program manager is open so that
                    // each edit is not sent to the device; the saved value is restored afterwards
                    // and, if it was on, the device is activated once with the result.
                    var oldgco = GuiConfig.OnlineActivation;
					GuiConfig.OnlineActivation = false;

					// choose the program manager dialog depending on the current product family
					FormDialogBase formPM;
					IProgramManagerNode programManager;
					switch (FittingUtils.GetCurrentFamily())
					{
						case FamilyInfo.Bangkok:
						case FamilyInfo.BangkokPower:
							if (GuiOption.IsMicroExtra)
							{
								formPM = new FormProgramManagerAutomatic();
							}
							else
							{
								formPM = new FormProgramManagerBangkok();
							}
							break;

						case FamilyInfo.Chicago:
						case FamilyInfo.ChicagoPower:
							if (GuiOption.IsMicroExtra)
							{
								formPM = new FormProgramManagerAutomatic();
							}
							else
							{
								formPM = new FormProgramManagerChicago();
							}
							break;

						case FamilyInfo.PlatformA:
						case FamilyInfo.PlatformAPower:
						case FamilyInfo.PlatformB:
						case FamilyInfo.PlatformBPower:
						case FamilyInfo.PlatformC:
						case FamilyInfo.PlatformCPower:
						case FamilyInfo.PlatformD:
						case FamilyInfo.PlatformDPower:
						case FamilyInfo.PlatformDRic:
						case FamilyInfo.PlatformE:
						case FamilyInfo.PlatformEPower:
						case FamilyInfo.PlatformF:
						case FamilyInfo.PlatformFPower:
						case FamilyInfo.PlatformG:
						case FamilyInfo.PlatformGPower:
						case FamilyInfo.PlatformH:
						case FamilyInfo.PlatformHPower:
						case FamilyInfo.PlatformI:
						case FamilyInfo.PlatformIRic:
						case FamilyInfo.PlatformIPower:
							// These families choose the full program manager only when a manual
							// side or a push-button or toggle selector is configured; otherwise
							// the automatic form is used. A null ProgramManagerNode also falls
							// back to automatic, but a null patient throws.
							programManager = FittingUtils.CurrentPatient.ProgramManagerNode;
							if (programManager != null &&
								(programManager.ManualProgramSide != Side.NotSet ||
								 programManager.HasProgramSelector(ProgramSelectorID.PushButton) ||
								 programManager.HasProgramSelector(ProgramSelectorID.Toggle)))
							{
								formPM = new FormNewProgramManager();
							}
							else
							{
								formPM = new FormProgramManagerAutomatic();
							}
							break;

						case FamilyInfo.NairobiD:
						case FamilyInfo.NairobiDPower:
							programManager = FittingUtils.CurrentPatient.ProgramManagerNode;
							if (programManager != null && programManager.HasManualToggle != Side.NotSet)
							{
								formPM = new FormNewProgramManager();
							}
							else
							{
								formPM = new FormNewProgramManagerNairobiD();
							}
							break;

						case FamilyInfo.MicroPower:
						case FamilyInfo.MicroPowerPlus:
							if (GuiOption.IsMicroPower_IX)
							{
								formPM = new FormProgramManager();
							}
							else if (GuiOption.IsMicroPower_III)
							{
								formPM = new FormProgramManagerMicroPowerIII();
							}
							else if (GuiOption.IsMini100)
							{
								formPM = new FormProgramManagerAutomatic();
							}
							else
							{
								formPM = new FormProgramManagerChicago();
							}
							break;

						case FamilyInfo.Jakarta:
						case FamilyInfo.JakartaPower:
							formPM = new FormProgramManagerJakarta();
							break;

						case FamilyInfo.NanoBTE:
							if (GuiOption.IsNanoBTE_V)
							{
								formPM = new FormProgramManagerChicago();
							}
							else if (GuiOption.IsNanoBTE_III)
							{
								formPM = new FormProgramManagerAutomatic();
							}
							else
							{
								formPM = new FormProgramManager();
							}
							break;

						// Families not listed here get the generic program manager.
						default:
							formPM = new FormProgramManager();
							break;
					}

                    using (formPM)
					{
						formPM.ShowDialogWithUndoRedo();
					}

					// Restoring happens after the dialog is disposed but not in a finally block,
					// so an exception in the dialog leaves online activation switched off.
					GuiConfig.OnlineActivation = oldgco;
					if (GuiConfig.OnlineActivation)
					{
						FittingTools.ActivateHI();
					}
				}
			}
		}

		/// <summary>
		/// Class for the execution of Command ApplicationExit
		/// </summary>
		private class AppExitCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the AppExitCommand class.
			/// </summary>
			public AppExitCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
				// While a save holds the lock, the exit request is silently ignored rather than
				// closing during the save.
				if (!CommonData.SavingLock.IsLocked)
				{
					base.OnExecute(p);

					MainFrame.Instance.Close();
				}
			}
		}

		/// <summary>
		/// Class for the execution of Command Display Curve Display
		/// </summary>
		private class CurveDisplayCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the CurveDisplayCommand class.
			/// </summary>
			public CurveDisplayCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

				FormCurveDisplay.Instance.Show();
				MainFrame.Own(FormCurveDisplay.Instance);
				// The current form is watched only until the next form change, which closes the
				// curve window; the handler detaches itself so that every execution subscribes
				// exactly once.
				MainFormManager.Instance.FormSelected += formManager_FormSelected;
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				// do not rely on current form CurveDisplay method as it is a IPfg partner dependent method
				Enabled = FormCurveDisplay._instance == null &&
						  !Commands.IsDialogOpen(typeof(FormSTTDialog)) &&
                          !Commands.IsDialogOpen(typeof(FormProgramOptEx)) &&
                          (MainFormManager.Instance.CurrentForm is FormInitialFit || MainFormManager.Instance.CurrentForm is FormFollowUp);
			}

             /// <summary>
            /// Handle when the form manager selected a new form
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void formManager_FormSelected(object sender, FormSelectedEventArgs e)
            {
                MainFormManager.Instance.FormSelected -= formManager_FormSelected;

                if (FormCurveDisplay._instance != null)
                {
                    FormCurveDisplay.Instance.Close();
                }
            }
        }

		/// <summary>
		/// Class for the execution of Command Store
		/// </summary>
		private class SaveCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the SaveCommand class.
			/// </summary>
			public SaveCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
				if (!CommonData.SavingLock.IsLocked)
				{
					base.OnExecute(p);

					CommonData.QueryAndSave(false);
				}
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

                Enabled = CommonData.AnyPatientSelected && !IsDialogOpen(typeof(FormProgramOptEx));
            }
        }


        /// <summary>
        /// Class for the execution of Command Hearing Instrument Options
        /// </summary>
		private class HiOptionsCommand : AppCommand
		{
            /// <summary>
            /// Initializes a new instance of the HiOptionsCommand class.
            /// </summary>
			public HiOptionsCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
				// The HI Options dialog checks which entries have been changed, manipulates the fittings directly
				// and uses some sound processing components. Therefore the SP components of all fio's have to be up-to-date.
				FittingTools.GetCurrentFitting(Side.Both).ApplyChanges();

                base.OnExecute(p);

                using (FormHiOptionsDialog f = new FormHiOptionsDialog())
                {
                    DialogResult result = f.ShowDialogWithUndoRedo();
                    // Both OK and Yes count as accepted; only then are listeners notified and the
                    // fitting-logging assessment triggered.
                    if (result == DialogResult.OK || result == DialogResult.Yes)
                    {
                        FittingTools.NotifyHiOptionsChanged();
                        FittingLoggingGuiWorkflow.TriggerAssessment(Trigger.HiOptionsChanged);
                    }
                }
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = FittingTools.IsAnyFENTANIXFitting && !IsDialogOpen(typeof(FormProgramOptEx)) && !IsDialogOpen(typeof(FormHiOptionsDialog));
			}
        }

        /// <summary>
        /// Class for the execution of Command Accessory Options
        /// </summary>
        internal class AccessoryOptionsCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the AccessoryOptionsCommand class.
            /// </summary>
            public AccessoryOptionsCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                using (FormAccessoryOptionsDialog formAccessoriesOptions = new FormAccessoryOptionsDialog())
                {
                    formAccessoriesOptions.ShowDialogWithUndoRedo();
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Visible = AccessoriesHelper.AreAccessoriesHibanSupported;
                Enabled = FittingTools.IsAnyFENTANIXFitting &&
                          !IsDialogOpen(typeof(FormAccessoryOptionsDialog)) &&
                          (AccessoriesHelper.GetIsAccessoryHibanSelected("MyPilot") ||
                           AccessoriesHelper.GetIsAccessoryHibanSelected("CommButton"));
            }
        }

        /// <summary>
        /// Class for the execution of Command AddAccessory
        /// </summary>
        internal class AddAccessoryCommand : AppCommand
        {
            private readonly String _accType;
            /// <summary>
            /// The key-only constructor fixes the type to CommButton and leaves enablement to
            /// others, because OnUpdate then never changes Enabled.
            /// </summary>
            private bool _onUpdate = true;

            /// <summary>
            /// Initializes a new instance of the AddAccessoryCommand class.
            /// </summary>
            public AddAccessoryCommand(CommandKey key, String accType)
                : base(key)
            {
                _accType = accType;
            }

            /// <summary>
            /// Initializes a new instance of the AddAccessoryCommand class.
            /// </summary>
            public AddAccessoryCommand(CommandKey key)
                : base(key)
            {
                _accType = "CommButton";
                _onUpdate = false;
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                try
                {
                    // Adding happens inside one facade command on both sides, so it forms a single
                    // undoable step; MayAddAccessory is checked again because the state may have
                    // changed since the last update.
                    using (CommonData.FacadeRoot.Command(Command.AddAccessory, Side.Both, true))
                    {
                        if (CommonData.AccessoryManagerNode.MayAddAccessory(_accType))
                        {
                            IAccessoryNode accessory = CommonData.AccessoryManagerNode.AddAccessory(_accType);
                            if (accessory != null)
                            {
                                AccessoriesHelper.NotifyAccessoryChanged(
                                    this, new AccessoriesHelper.AccessoryEventArgs(_accType,
                                                                                   AccessoriesHelper.ChangeTypeAdd
                                    ));
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    AccessoriesHelper.ShowAccessoryExceptionInfo(exc, "Msg.Failed");
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                if (_onUpdate)
                {
                    Enabled = FittingTools.IsAnyFENTANIXFitting && CommonData.AccessoryManagerNode.MayAddAccessory(_accType);
                }
            }
        }

        /// <summary>
        /// Class for the execution of Command RemoveAccessory
        /// </summary>
        internal class RemoveAccessoryCommand : AppCommand
        {
            private readonly String _accType;

            /// <summary>
            /// Initializes a new instance of the RemoveAccessoryCommand class.
            /// </summary>
            public RemoveAccessoryCommand(CommandKey key, String accType)
                : base(key)
            {
                _accType = accType;
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                try 
                {
                    // p[0] is the zero-based position among the accessories of this type; an id
                    // past the end removes nothing and raises no notification.
                    int id = (int)p[0];
                    using (CommonData.FacadeRoot.Command(Command.RemoveAccessory, Side.Both, true))
                    {
                        var accessories = CommonData.AccessoryManagerNode.GetAccessories(_accType);

                        int i = 0;
                        foreach (IAccessoryNode accessory in accessories)
                        {
                            if (i == id)
                            {
                                accessory.Remove();

                                AccessoriesHelper.NotifyAccessoryChanged(
                                    this, new AccessoriesHelper.AccessoryEventArgs(_accType,
                                                                                   AccessoriesHelper.ChangeTypeRemove
                                    ));

                                break;
                            }
                            i++;
                        }
                    }
                }
                catch (Exception exc)
                {
                    AccessoriesHelper.ShowAccessoryExceptionInfo(exc, "Msg.Failed");
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

				Enabled = FittingTools.IsAnyFENTANIXFitting && CommonData.AccessoryManagerNode.ContainsAccessories(_accType);
            }
        }

	    /// <summary>
        /// Class for the execution of Command Program Options
        /// </summary>
        private class ProgramOptionsCommand : AppCommand
	    {
            /// <summary>
            /// Initializes a new instance of the ProgramOptionsCommand class.
            /// </summary>
            public ProgramOptionsCommand(CommandKey key) : base(key)
	        {
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
				// The Feature Dialog checks which features have been changed, manipulates the fittings directly
				// and uses some signal processing components.
				// Therefore the SP components of all fio's have to be up-to-date.
				FittingTools.GetCurrentFitting(Side.Both).ApplyChanges();

                base.OnExecute(p);

                using (FormProgramOptEx f = new FormProgramOptEx())
                {
                    f.ShowDialogWithUndoRedo();
                }

                // an other dialog may be opened while settings are changed in this dialog
				if (!IsDialogOpen(typeof(FormSTTDialog))
                    && !(MainFormManager.Instance.CurrentForm is FormAFT)
                    && !(MainFormManager.Instance.CurrentForm is FormMFT))
				{
					FittingTools.ResetSelectedProgram(true);
				}

				CommonData.NotifyUpdateScreens(Command.ShowProgramOptionsDialog);
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				// usually just allow the Feature Dialog for pure Elroto IPfg's
				// BUT there are other single product partner versions which have no base hi nor automatic mode support
				// in order to allow those FTs to apply their extensions we also allow when IPfgBase is set
                Enabled = FittingTools.IsAnyFENTANIXFitting && !IsDialogOpen(typeof(FormProgramOptEx));
			}
	    }

        /// <summary>
        /// Class for the execution of Command Copy Frequency Table To Other Side
        /// </summary>
        private class CopySettingsCommand : AppCommand
        {
            private readonly Side _masterSide;

            /// <summary>
            /// Initializes a new instance of the CopySettingsCommand class.
            /// </summary>
            public CopySettingsCommand(CommandKey key, Side masterSide)
                : base(key)
            {
                _masterSide = masterSide;
            }

            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                IFittingNode fn = FittingTools.GetCurrentFitting(_masterSide);
                IProgramManagerNode pm = FittingUtils.CurrentPatient.ProgramManagerNode;

                if (fn != null && pm != null)
                {
                    ProgramCouplingType program_coupling;

                    if (MainFormManager.Instance.CurrentForm is FormMFT)
                    {
                        program_coupling = (MainFormManager.Instance.CurrentForm as FormMFT).GetProgramCouplingType();
                    }
                    else if (MainFormManager.Instance.CurrentForm is FormAFT)
                    {
                        program_coupling = (MainFormManager.Instance.CurrentForm as FormAFT).GetProgramCouplingType();
                    }
                    else
                    {
                        // Copying is only implemented for the MFT and AFT forms; OnUpdate enables
                        // the command only on those forms, so this branch is reached only when the
                        // command is executed directly.
                        throw new ChinookBaseException("The command copy settings from this form do not consider coupling, please implement it");
                    }

                    using (
                        CommonData.FacadeRoot.Command(
                            Command.CopyMft, 
                            Side.Both, 
                            silent: true))
                    {
                        // With contralateral coupling all programs are copied after the master
                        // side's pending changes are applied; otherwise only the master's active
                        // program is copied.
                        if (program_coupling == ProgramCouplingType.Contralateral)
                        {
                            fn.ApplyChanges();
                            pm.CopyProgramCurves(null, _masterSide);
                        }
                        else
                        {
                            pm.CopyProgramCurves(fn.ActiveProgramId, _masterSide);
                        }
                    }
                    CommonData.NotifyUpdateScreens(Command.RefreshView);
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                IFormBase currentForm = MainFormManager.Instance.CurrentForm;

                // Copying needs both sides fitted.
                Enabled = FittingTools.FittingSides.Count == 2 && (currentForm is FormMFT || currentForm is FormAFT);
            }
        }

        /// <summary>
        /// Class for the execution of Command Import Settings from file
        /// </summary>
        private class ImportSettingsCommand : AppCommand
        {
			/// <summary>
			/// Initializes a new instance of the ImportSettingsCommand class.
			/// </summary>
			public ImportSettingsCommand(CommandKey key) : base(key)
            {
            }

            protected override void OnExecute(params object[] p)
            {
                // The exported settings Import functionality manipulates the fittings directly,
                // therefore all fio's have to be up-to-date before.
                FittingTools.GetCurrentFitting(Side.Both).ApplyChanges();

                base.OnExecute(p);


				// Pending messages are pumped before the modal dialog opens so that the busy
				// message raised when the command started can close.
				Application.DoEvents(); // workaround: otherwise the busy message may not be closed.

                using (FormImportSettings form = new FormImportSettings())
                {
                    if (form.Initialize())
                    {
                        // The owner is the current form when it is an IWin32Window; otherwise null
                        // is passed and the dialog has no explicit owner.
                        form.ShowDialog(MainFormManager.Instance.CurrentForm as IWin32Window);
                    }
                }

                CommonData.NotifyUpdateScreens(Command.Import);
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = FittingTools.IsAnyFENTANIXFitting;
            }
        }

        /// <summary>
        /// Class for the execution of Command Export Settings to file
        /// </summary>
        private class ExportSettingsCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the ExportSettingsCommand class.
            /// </summary>
            public ExportSettingsCommand(CommandKey key) : base(key)
            {
            }

            protected override void OnExecute(params object[] p)
            {
                // The exported settings export functionality checks which features of the active programs are changed and uses some
                // signal processing components. Therefore the SP components of all fio's have to be up-to-date.
                FittingTools.GetCurrentFitting(Side.Both).ApplyChanges();

                base.OnExecute(p);

                FittingTools.ExportSettingsToFile();
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = FittingTools.IsAnyFENTANIXFitting;
            }
        }

        /// <summary>
        /// Class for the execution of Command DetectHi
        /// </summary>
        private class DetectHiCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the DetectHiCommand class.
            /// </summary>
            public DetectHiCommand(CommandKey key) : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                Application.DoEvents(); // workaround: otherwise the busy message may not be closed.

                FittingDevice fit_dev = FittingDevice.Automatic;
                // Only an exact FittingDevice parameter overrides automatic detection; anything
                // else, including null, falls back to Automatic.
                if ((null != p) && (0 < p.Length) && (null != p[0]) && (typeof(FittingDevice) == p[0].GetType()))
                { // a fitting device given
                    fit_dev = (FittingDevice)p[0];
                }
                HiTools.DetectHI(fit_dev);
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = CommonData.AnyPatientSelected;
            }
        }


        /// <summary>
        /// Class for the execution of Command Acoustic Parameters
        /// </summary>
		private class AcousticParamsCommand : AppCommand
		{
            /// <summary>
            /// Initializes a new instance of the AcousticParamsCommand class.
            /// </summary>
			public AcousticParamsCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                using (FormAcousticParamsDialog f = new FormAcousticParamsDialog())
				{
					f.ShowDialogWithUndoRedo();
				}
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = FittingTools.IsAnyFENTANIXFitting && !IsDialogOpen(typeof(FormProgramOptEx));
			}
		}

        /// <summary>
		/// Class for the execution of Command SupportReport
		/// </summary>
		private class SupportReportCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the SupportReportCommand class.
			/// </summary>
			public SupportReportCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                // before printing/viewing report, the current fitting must be saved.
			    if (!CommonData.QueryAndSaveToDB())
			    {
			        return;
			    }

                using (FormSupportReport formReportDialog = new FormSupportReport())
                {
                    formReportDialog.ShowDialog();
                } 
			}
        } 

        /// <summary>
        /// Class for the execution of Command Print SPL-O Report
        /// </summary>
        private class PrintCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the PrintCommand class.
            /// </summary>
            public PrintCommand(CommandKey key) : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                using (FormReportingDialog formReportDialog = new FormReportingDialog())
                {
                    formReportDialog.ShowDialog();
                } 
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();
                Enabled = CommonData.AnyPatientSelected && CommonData.AnyHiSelected && !IsDialogOpen(typeof(FormProgramOptEx));
            }
        } 

        /// <summary>
        /// Class for the execution of Command PrintSetup
        /// </summary>
        private class PrintSetupCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the PrintSetupCommand class.
            /// </summary>
            public PrintSetupCommand(CommandKey key) : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                iPfgReporting reporting = new iPfgReporting();
                ((AppPlatform.Reporting.Reporting)reporting).PrintSetup();
            } 
        } 

		/// <summary>
		/// Class for the execution of Command Export Fitting
		/// </summary>
		private class ExportCommand : AppCommand
		{
			public ExportCommand(CommandKey key) : base(key)
			{
			}

			protected override void OnExecute(params object[] p)
			{
				base.OnExecute(p);

				// before exporting the current fitting, the current fitting must be saved.
				if (!CommonData.QueryAndSaveToDB())
				{
					return;
				}

                // One class serves both export keys; key values are compared because the
                // anonymized flag depends only on which key was registered.
                if (Key.Value == CmdExportFittingStatusAnonymized.Value)
                {
                    ClientTools.ExportSelectedPatient(true);
                }
                else
                {
                    ClientTools.ExportSelectedPatient(false);
                }
            }

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = CommonData.AnyPatientSelected;
			}
		}

        /// <summary>
        /// Class for the execution of Command Export to Noah
        /// </summary>
        private class ExportToNoahCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the ExportToNoahCommand class.
            /// </summary>
            public ExportToNoahCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                // before exporting the current fitting, the current fitting must be saved.
                if (CommonData.QueryAndSaveToDB())
                {
                    ClientTools.ExportToNoah();
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = CommonData.NumberOfPatients != 0;
            }
        }

		/// <summary>
		/// Class for the execution of Command Import Fitting
		/// </summary>
		private class ImportCommand : AppCommand
		{
			public ImportCommand(CommandKey key) : base(key)
			{
			}

			protected override void OnExecute(params object[] p)
			{
				base.OnExecute(p);

				ClientTools.ImportPatients();
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				IFormBase currentForm = MainFormManager.Instance.CurrentForm;

				Enabled = currentForm is FormClientData || currentForm is FormClientList;
			}
		}

        /// <summary>
        /// Class for the execution of Command Send Fitting Action Log
        /// </summary>
        private class SendFittingActionLogCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the SendFittingActionLogCommand class.
            /// </summary>
            public SendFittingActionLogCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);
                // The running log session is split first so that the data up to now is in closed
                // files that can be offered for upload.
                FittingLoggingGuiWorkflow.SplitRunningSession();
                using (var form = new FormFLogTransferData())
                {
                    form.ShowDialog();
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = FLogFileTools.HasFilesForUpload();
                // The item also stays visible when logging is off but there are still files left
                // to send.
                Visible = GuiConfig.LogAllFittingActions || Enabled;
            }
        }

		/// <summary>
		/// Class for the execution of Command Send Fitting Status
		/// </summary>
		private class SendFittingStatusCommand : AppCommand
		{
			public SendFittingStatusCommand(CommandKey key) : base(key)
			{
			}

			protected override void OnExecute(params object[] p)
			{
				base.OnExecute(p);

				// before sending, the current fitting must be saved.
				if (!CommonData.QueryAndSaveToDB())
				{
					return;
				}

                using (FormSendFitting form = new FormSendFitting(true))
                {
                    // The key value tells the send dialog whether to send the data anonymized or
                    // not.
                    form.EmailCommand = Key.Value;
                    form.ShowDialog();
                }
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = CommonData.AnyPatientSelected;
			}
		}

        /// <summary>
        /// Class for the execution of Command Start FM Software
        /// </summary>
        private class StartFMSoftwareCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the StartFMSoftwareCommand class.
            /// </summary>
            public StartFMSoftwareCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                try
                {
                    if (GuiConfig.LogAllFittingActions)
                    {
                        FALogHelper.TraceCommand(Key, null, new TraceParam("StartFMSoftware"));
                    }
                }
                catch
                {
                }
                
                base.OnExecute(p);

                // The fitting is saved before the FM module opens, whatever the save returns; a
                // null patient throws on the next call, which OnUpdate normally prevents.
                CommonData.Save();

                using (BusyMessage.Show(GuiStrings.GetString("Msg.FMSoftwareOpen")))
                {
                    FittingUtils.CurrentPatient.GetExtModuleNode().OpenFMModule();
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Enabled = FittingUtils.CurrentPatient != null && 
                          FittingUtils.CurrentPatient.GetExtModuleNode().IsFMModuleInstalled();
            }
        }

        /// <summary>
        /// Class for the execution of Command Activate Remote Control
        /// </summary>
        private class ActivateRemoteControlCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the ActivateRemoteControlCommand class.
            /// </summary>
            public ActivateRemoteControlCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

				CommonData.ActivateRemoteControlCode(null, FittingTools.FittingSides.ToSide(), ShowMode.OnlyIfNok);
            }
        }

        /// <summary>
        /// Class for the execution of Command Synchronize Accessories
        /// </summary>
        private class OpenSynchronizeAccessoriesDlgCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the OpenSynchronizeAccessoriesDlgCommand class.
            /// </summary>
            public OpenSynchronizeAccessoriesDlgCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                using (var form = new FormAccessorySynchronizationDialog())
                {
                    form.ShowDialog();
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Visible = AccessoriesHelper.AreAccessoriesHibanSupported;
                Enabled = FittingTools.IsAnyFENTANIXFitting &&
                          !IsDialogOpen(typeof(FormAccessorySynchronizationDialog));
            }
        }

        /// <summary>
        /// Class for the execution of Command Synchronize Accessories
        /// </summary>
        internal class SynchronizeAccessoriesCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the SynchronizeAccessoriesCommand class.
            /// </summary>
            public SynchronizeAccessoriesCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                using (var form = new FormAccessorySynchronizationDialog())
                {
                    form.Autostart = true;
                    form.ShowDialog();
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                Visible = AccessoriesHelper.AreAccessoriesHibanSupported;
                Enabled = FittingTools.IsAnyFENTANIXFitting &&
                          AccessoriesHelper.IsAccessoryHibanSelected &&
                          !IsDialogOpen(typeof(FormAccessorySynchronizationDialog));
            }
        }

		/// <summary>
		/// Class for the execution of Command ShellExecute
		/// </summary>
		private class ShellExecuteCommand : AppCommand
		{
			public ShellExecuteCommand(CommandKey key) : base(key)
			{
			    UpdateDataWhenExecuting = false;
			}

			protected override void OnExecute(params object[] p)
			{
				// It may be a good idea to grant that the exception resulting from the
				// FileNotFoundException, Win32Exception or PlatformNotSupportedException
				// executing Process.Start() are caught in OnExecute() and used to show
				// an appropriate error message. But for the time being, command execution
				// with WaitOnReturn = true does not cover this case (while
				// CommandManager.PostCommand() does via SynchronizationContext.OperationCompleted
				// and CommandExecutionCompletedCallback()). 

				base.OnExecute(p);
				string filePath = (null != p) && (0 < p.Length) ? p[0] as string : null;
				ProcessStartInfo processStartInfo = new ProcessStartInfo(filePath ?? String.Empty);
				processStartInfo.UseShellExecute = true;
				try
				{
					try
					{
						Process.Start(processStartInfo);
						// Setting the start info to null marks success, so the second
						// Process.Start below is skipped; it only stays non-null when the fallback
						// browser path was set.
						processStartInfo = null;
					}
					catch (System.ComponentModel.Win32Exception win32Exception)
					{ // handle Win32 specific error conditions
						// Only "file not found" is treated as a URL without a registered handler
						// and retried through the browser; every other Win32 error is rethrown to
						// the outer catch.
						if (win32Exception.NativeErrorCode == (int)Win32ErrorCode.ERROR_FILE_NOT_FOUND)
						{ // A link to the URL is registered as a file type. Therefore, for Windos the 
						  // name of the executable handling this file type has to be determined.
							// The given URL expression must be wrapped by ShellExecuteInfo.Parameters.
							processStartInfo.Arguments = processStartInfo.FileName; // wrap URL as parameter
							// If no browser is registered, GetWebBrowserPath returns null and the
							// second Process.Start throws, which ends in the error box below.
							processStartInfo.FileName = GetWebBrowserPath(); // starting URL in the web browser
						}
						else
						{ // for all other Win32Exceptions = rethrow to caller
							throw;
						}
					}
					if (null != processStartInfo)
					{ // Anytime the file type is registered, or an executable location could be determined.
						Process.Start(processStartInfo);
					}
				    try
				    {
				        if (GuiConfig.LogAllFittingActions)
				        {
				            FALogHelper.TraceCommand(Key, null, new TraceParam("ElrotoHomePage"));
				        }
				    }
				    catch
				    {
				    }
				}
				catch (Exception exc)
				{ // for any other unhandled exception
					// After an exception it's much likely the ProcessStartInfo has not been set to null, 
					// but is partly set up with all the information causing the exception is therefore
					// accessed here once more. Even for the PlatformNotSupportedException 
					// subclass of NotImplementedException the process parameters are set in ProcessStartInfo,
					// but not started at all.
					filePath = processStartInfo.FileName ?? String.Empty;
					if ((null != processStartInfo.Arguments) && (String.Empty != processStartInfo.Arguments))
					{ 
						if (String.Empty != filePath)
						{
							filePath += ' ';
						}
						filePath += processStartInfo.Arguments;
					}
					MsgBox.Show(String.Format("Error executing {0}\n\n{1}", filePath, exc.Message),
						"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			/// <summary>
			/// Retrieve web browser executable from an corresponding registry key
			/// </summary>
			/// <see cref="ShellExecuteCommand.OnExecute"/>
			/// <returns>Path and filename for the web browser executable</returns>
			private static string GetWebBrowserPath()
			{
				string webBrowserPath = null;
				RegistryKey keyHandler = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command");
				if (keyHandler != null)
				{
					webBrowserPath = keyHandler.GetValue(null) as string;
					if (null != webBrowserPath)
					{
						// Assume that all parameters of the application handling HTTP protocol are separated
						// via white space. The following will cut them off by using their first occurrence
						// of a slash or dash.
						int parametersStart = webBrowserPath.IndexOfAny(new char[] {'/', '-'});
						if (parametersStart > 0)
						{ // Command line contains any parameters
							webBrowserPath = webBrowserPath.Substring(0, parametersStart);
						}
						// Surrounding quotes and blanks are removed before the short-name
						// conversion, so a value such as "\"C:\\x\\b.exe\" -- \"%1\"" becomes
						// C:\x\b.exe.
						webBrowserPath = ProcessHelper.GetShortName(webBrowserPath.Trim(new char[] { ' ', '"' }));
					}
					keyHandler.Close();
				}
				return webBrowserPath;
			}
		}

        /// <summary>
        /// Class for the execution of Command StartHinetRemote
        /// </summary>
        private class Noah2Command : AppCommand
        {
            private static bool _initialized;

            /// <summary>
            /// Initializes a new instance of the Noah2Command class.
            /// </summary>
            public Noah2Command(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);
                if ((null != p) && (1 <= p.Length))
                {
                    object param1 = p[0];
                    if (Enum.IsDefined(typeof(HIMSAButton), param1))
                    { // any parameter is mapped to a noah button request
                        var buttonPressed = (HIMSAButton)param1;
                        NoahButtonRequestDelegate noahRequest = CommonData.FacadeRoot.GetContextNode().NoahButtonRequest;
                        if (null != noahRequest)
                        {
                            // Exit and Save go to Noah without saving here; every other button
                            // saves first and is only forwarded if the save succeeds.
                            bool doSave = true;
                            switch (buttonPressed)
                            {
                                case HIMSAButton.btSave: // Save will be handled in OnNoahRequest
                                case HIMSAButton.btExit:
                                    // in case the buttons BTSAVE or BTEXIT are requested just do the NOAH request
                                    break;
                                default:
                                    // handle saving, when the current button is not one of BTSAVE or BTEXIT
                                    doSave = CommonData.Save();
                                    break;
                            }
                            // so BTEXIT is the NOAH command which is normally sent when the IPfg is executed
                            // from NOAH. This works even when no facility/patient/session is selected. Also
                            // in the other direction - one has to be able to get back to NOAH anytime even
                            // when the readings are not saved - why? Easy answer: 
                            // The wrapper or NOAH should have the decision and not the exe itsef which may
                            // also be started from other wrappers. So also when no reading is selected and
                            // the users presses "NOAH" then he likes to return to NOAH and not to be 
                            // further blocked by the IPfg

                            if (doSave)
                            { // saving succeeded or not required at all
                                var noahRequestArgs = new NoahButtonRequestArgs((short)buttonPressed, allowUI: true);
                                noahRequest(noahRequestArgs);
                                // A request counts as failed when the host reports that it did not
                                // succeed or that the button is not available.
                                if (!noahRequestArgs.Success || !noahRequestArgs.Available)
                                {
                                    MsgBox.Show("Noah request failed for " + buttonPressed);
                                }
                            }
                        }
                        else
                        {
                            MsgBox.Show("Noah request delegate not defined for " + buttonPressed);
                        }
                    }
                }
            }

            protected override void OnUpdate() /* update enablement - probably immediately after initialization */
            {
                base.OnUpdate();
                // Button states are asked from Noah only on the first update, because _initialized
                // is static; later state changes in the host are not picked up.
                if (!_initialized)
                {
                    if (CommonData.IsNoah2)
                    { // running in NOAH2.5 environment - so get the button states
                        NoahButtonRequestDelegate noahRequest = CommonData.FacadeRoot.GetContextNode().NoahButtonRequest;
                        var enumValues = Enum.GetValues(typeof(HIMSAButton));
                        foreach (var enumValue in enumValues)
                        {
                            var buttonValue = (HIMSAButton)enumValue;
                            var noahRequestArgs = new NoahButtonRequestArgs((short)buttonValue, allowUI: false);
                            // allowUI false asks Noah only for availability and does not perform
                            // the button action.
                            noahRequest(noahRequestArgs);
                            EnableTag(buttonValue , noahRequestArgs.Success && noahRequestArgs.Available);
                        }
                    }
                    else
                    {
                        Enabled = false;
                    }
                    _initialized = true;
                }
            }
        }

        /// <summary>
        /// Class for the execution of Command Select Form
        /// </summary>
        public class SelectFormCommand : AppCommand
        {
            private Type _newFormType;
            private Type _prevFormType;

            public SelectFormCommand(CommandKey key) : base(key) 
            {
                ;
            }

            protected override void OnExecute(params object[] p)
            {
                base.OnExecute(p);

                // p[0] may be a Type or an assembly-qualified type name string; any other type
                // throws InvalidCastException, and an empty p throws IndexOutOfRangeException
                // before anything is changed.
                Type selectedFormType = p[0] is string ? Type.GetType((string)p[0]) : (Type)p[0];
                IFormBase currentForm = MainFormManager.Instance.CurrentForm;
                Type currentFormType = currentForm != null ? currentForm.GetType() : null;

                if (selectedFormType != currentFormType)
                {
                    // Before activating the new form save the types in member variables
                    // The forms may need those information in their ActivateForm() event
                    _newFormType = selectedFormType;
                    _prevFormType = currentFormType;

                    IFormBase newForm = MainFormManager.Instance.SelectForm(selectedFormType);

                    // SelectForm can return the form that is already current, for example when the
                    // switch is refused, and then nothing is recorded or logged.
                    if (newForm != currentForm)
                    {
                        Value = _newFormType;

                        // The very first form selection has no previous form, so it is not put
                        // into the undo history; undoing it would select a null type.
                        if (currentForm != null)
                        {
                            Done();
                            // A clone is logged, not this instance, because the same command
                            // object is reused for every later selection and would otherwise
                            // overwrite the form types already kept in history.
                            CommonData.CommandNode.LogCommand(this.Clone() as AppCommand);
                            try
                            {
                                if (GuiConfig.LogAllFittingActions)
                                {
                                    FALogHelper.TraceCommand(Key, null,
                                        new TraceParam("PreviousForm", currentFormType.Name),
                                        new TraceParam("NewForm", selectedFormType.Name));
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            // undo and redo methods are required. 
            // reason: sometimes form manager could not determine the most recent instance of the newerly formed form.
            // precondition to find in current history list it must be added via FRC BusinessLayer.Command.LogCommand().
            public override void Undo()
            {
                base.Undo();

                MainFormManager.Instance.SelectForm(_prevFormType);
            }

            public override void Redo()
            {
                base.Redo();

                MainFormManager.Instance.SelectForm(_newFormType);
            }

            protected override void OnUpdate()
            {
                IFormBase currentForm = MainFormManager.Instance.CurrentForm;
                Value = (null != currentForm) ? currentForm.GetType() : null;
            }
        }

		/// <summary>
		/// Class for the execution of Command ShowDataLoggingAlerts
		/// </summary>
		private class DataLoggingAlertsCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the DataLoggingAlertsCommand class.
			/// </summary>
			public DataLoggingAlertsCommand(CommandKey key) : base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                base.OnExecute(p);

                using (FormDataLoggingAlert form = new FormDataLoggingAlert())
				{
					form.ShowDialog(MainFrame.Instance);
				}
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				if (DataLoggingTools.HasAlerts)
				{
					Enabled = true;

					ImageIndex = DataLoggingTools.HasActiveAlerts ? ToolBarImageSet.AlertsUnresolved : ToolBarImageSet.AlertsResolved;
				}
				else // there are no alerts
				{
					// The alerts button stays enabled even without alerts, and its icon shows that
					// there are none.
					Enabled = true;   // SRS_200
					ImageIndex = ToolBarImageSet.NoAlerts;
				}
				Visible = !CommonData.IsWizard && GuiOption.HasDataLoggingAlerts;  // GSF_2020
			}
		}

		/// <summary>
		/// Command class to start Savia Insight
		/// </summary>
		private class SaviaInsightCommand : AppCommand
		{
			public SaviaInsightCommand(CommandKey key) : base(key)
			{
			}

			protected override void OnExecute(params object[] p)
			{
				base.OnExecute(p);

			    try
			    {
			        // Idle processing is suspended while the diagnostic tool runs so that update
			        // handlers do not touch the device in between; finally turns it back on and
			        // kicks it so that enablement is refreshed at once.
			        Commands.Manager.IdleProcessingEnabled = false;
			        HiTools.SaviaInsight();
			    }
			    finally
			    {
			        Commands.Manager.IdleProcessingEnabled = true;
			        Commands.Manager.KickIdle();
			    }
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();
				Enabled = FittingUtils.HasFeature(SelectionFeatureInfo.HIDiagnostic);
			}
		}

		/// <summary>
		/// Command class to set slim tube vent parameters.
		/// </summary>
		public class SetSlimTubeCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the SetSlimTubeCommand class.
			/// </summary>
			public SetSlimTubeCommand(CommandKey key)
				: base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
				// Both parameters are cast before base.OnExecute, so wrong arguments throw before
				// anything is done or recorded.
				Side side = (Side)p[0];
				Vent[] vents = (Vent[])p[1];

				base.OnExecute(p);
				FittingTools.CheckAndSetSlimTube(side, vents);
			}
		}

		/// <summary>
		/// Command class for Fitting Logging.
		/// </summary>
		public class FittingLoggingCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the FittingLoggingCommand class.
			/// </summary>
			public FittingLoggingCommand(CommandKey key)
				: base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
				base.OnExecute(p);

                // One class serves several logging keys, but only StartFLogSession, EndFLogSession
                // and TransferData are registered with it; the other branches run only if those
                // keys are bound to this class elsewhere.
                if (Key == CmdStartFLogSession)
                {
                    // The parameterless and two-string forms are the only accepted ones; any other
                    // argument count does nothing.
                    if (p.Length == 0)
                    {
                        FittingLoggingGuiWorkflow.StartSession();
                    }
                    if (p.Length == 2)
                    { // starts the session on demand with any reader, writer and assessment id - no intrinsic dependencies 
						// between this three parameters. They have just to be connected with each other.
                        FittingLoggingGuiWorkflow.StartSession((string)p[0], (string)p[1]);
                    }
                }
                else if (Key == CmdEndFLogSession)
                {
                    if (p.Length == 0)
                    {
                        FittingLoggingGuiWorkflow.EndSession();
                    }
                    if (p.Length == 2)
                    { // ends the session on demand with any reader, writer and assessment id - no intrinsic dependencies 
						// between this three parameters. They have just to be connected with each other.
                        FittingLoggingGuiWorkflow.EndSession((string)p[0], (string)p[1]);
                    }
                }
                else if (Key == CmdTriggerFLogAssessmentConditional)
                {
                    FittingLoggingGuiWorkflow.TriggerAssessmentStartConditional();
                }
                else if (Key == CmdStartFLogAssessment)
                {
                    FittingLoggingGuiWorkflow.TriggerAssessmentStart();
                }
                else if (Key == CmdDumpPatientToFile)
                {
                    if (p.Length == 2)
                    {
                        FittingLoggingGuiWorkflow.DumpPatientToFile((string)p[0], (Trigger)p[1]);
                    }
                }
                else if (Key == CmdAfterReadHI)
                {
                    FittingLoggingGuiWorkflow.AfterReadHI();
                }
                else if (Key == CmdTransferData)
                {
                    if (p.Length == 3)
                    {
                        FittingLoggingUploadManager.TransferData((TransferOperation)p[0], (string[])p[1], (string)p[2]);
                    }
                }
                else if (Key == CmdDoFileTransferStatusDialog)
                {
                    FittingLoggingGuiWorkflow.DoFileTransferStatusDialog();
                }
			}
		}

		/// <summary>
		/// Class for the execution of Command QueryRecalculate
		/// </summary>
		public class QueryRecalculateCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the QueryRecalculateCommand class.
			/// </summary>
			public QueryRecalculateCommand(CommandKey key)
				: base(key)
			{
			    UpdateDataWhenExecuting = false;
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
				FittingTools.QueryRecalculate();
				// All forms are reloaded so that they show the recalculated values.
				MainFormManager.Instance.ReloadAll();
			}
		}

		/// <summary>
		/// Class for the execution of Command Fitting Preferences
		/// </summary>
		public class FittingPreferencesCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the FittingPreferencesCommand class.
			/// </summary>
			public FittingPreferencesCommand(CommandKey key)
				: base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
                FormFittingPreferences formPrefs = new FormFittingPreferences(FittingMode.Standard, FittingMode.JuniorBaby, FittingMode.JuniorChild, FittingMode.JuniorTeen);
				formPrefs.ShowDialog();
            }
        }

        /// <summary>
        /// Class for the execution of Command Custom Fitting Preferences
        /// </summary>
        public class CustomFittingPreferencesCommand : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the CustomFittingPreferencesCommand class.
            /// </summary>
            public CustomFittingPreferencesCommand(CommandKey key)
                : base(key)
            {
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                FormFittingPreferences formPrefs = new FormFittingPreferences(FittingMode.Standard, FittingMode.Custom);
                formPrefs.ShowDialog();
            }
        }

        /// <summary>
        /// Class for the execution of Command SetFittingMode
        /// </summary>
        public class SetFittingModeCommand : AppCommand
        {
            private readonly FittingMode _mode = FittingMode.Standard;

            /// <summary>
            /// An event that is raised whenever the user changes the fitting mode.
            /// </summary>
            public static event EventHandler FittingModeChanged;

            /// <summary>
            /// Initializes a new instance of the SetFittingModeCommand command.
            /// </summary>
            public SetFittingModeCommand(CommandKey key, FittingMode mode) : base(key)
            {
                _mode = mode;
            }

            protected override void OnExecute(params object[] p)
            {
                // Store old mode to trigger an OnFittingModeChanged event only if the mode has actually changed.
                FittingMode oldMode = CommonData.FacadeRoot.GetPreferencesNode().ActiveFittingMode;

                // When changing to junior fitting mode, the country must be checked for existing fitting formula.
                if ((oldMode != _mode) && (_mode != FittingMode.Standard))
                {
                    FittingTools.CheckCountrySpecificFittingFormula();
                }

                // The standard container is forced before changing mode, because the wizard only
                // allows Standard mode.
                Commands.Execute(Commands.CmdSelectStandardContainer, null);

				// With open fittings, a real mode change goes through the confirmation dialog,
				// which may be cancelled; without fittings, the mode switches directly.
				if ( FittingTools.Fittings.Count > 0 && CommonData.FacadeRoot.GetPreferencesNode().ActiveFittingMode != _mode )
				{
					FormChangeFittingMode f = new FormChangeFittingMode();
					f.SelectedMode = _mode;
					f.ShowDialog();
				}
				else
				{
					CommonData.FacadeRoot.GetPreferencesNode().SwitchActiveFittingMode(_mode);
				}

                // Listeners are only told when the active mode really changed, which also covers a
                // cancelled dialog.
                if ((oldMode != CommonData.FacadeRoot.GetPreferencesNode().ActiveFittingMode) && (FittingModeChanged != null))
                {
                    FittingModeChanged(null, null);
                }
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

                IPreferencesNode prefNode = CommonData.FacadeRoot.GetPreferencesNode();

                if (CommonData.IsWizard)
                {
                    Enabled = (_mode == FittingMode.Standard);
                    Checked = false;
                }
                else
                {
                    Enabled = CommonData.AnyPatientSelected || (_mode == FittingMode.Standard);

                    // set the check mark according to the current fitting mode.
                    Checked = _mode == prefNode.ActiveFittingMode;
                }
            }
        }

		/// <summary>
		/// Class for the execution of Command ChangeActiveFittingModeCommand
		/// </summary>
		public class ChangeActiveFittingModeCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the  command.
			/// </summary>
			public ChangeActiveFittingModeCommand(CommandKey key)
				: base(key)
			{
			}

			protected override void OnExecute(params object[] p)
			{
				FormChangeFittingMode f = new FormChangeFittingMode();
			    f.ShowDialog();
            }

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = CommonData.AnyPatientSelected;
			}
		}
        /// <summary>
        /// Class for the execution of Command SelectFormContainer
        /// </summary>
        public class SelectFormContainerCommand : AppCommand
        {
			private readonly ContainerTypes _containerType = ContainerTypes.NoContainer;

			/// <summary>
			/// Initializes a new instance of the command.
			/// </summary>
			public SelectFormContainerCommand(CommandKey key, ContainerTypes containerType)
				: base(key)
			{
				_containerType = containerType;
			}

            protected override void OnExecute(params object[] p)
            {
				FormClientEntry form = MainFormManager.Instance.CurrentForm as FormClientEntry;

                // The FormClientEntry has to validate its data before activating any fitting. 
                if ((form == null) || form.ValidateData())
                {
					IPreferencesNode prefNode = CommonData.FacadeRoot.GetPreferencesNode();
					if (_containerType == ContainerTypes.WizardContainer && prefNode.ActiveFittingMode != FittingMode.Standard)
					{
						MsgBox.Show("The wizard can only be used for fittings in standard mode!\nYour current fitting mode is: " + 
							GuiStrings.GetString(prefNode.ActiveFittingMode), "Select Wizard", MessageBoxButtons.OK, 
							MessageBoxIcon.Stop);
						return;
					}

					// Scene playback is stopped before entering the wizard.
					if (_containerType == ContainerTypes.WizardContainer && Object.ReferenceEquals(null, SceneManager.Instance) == false)
					{
						((IPlayer)SceneManager.Instance.ScenePlayer).Stop();
					}

					MainFrame.Instance.ContainerManager.ContainerType = _containerType;
					try
					{
						if (GuiConfig.LogAllFittingActions)
						{
							FALogHelper.TraceCommand(Key, null, new TraceParam("ContainerType", _containerType.ToString()));
						}
					}
					catch
					{
					}
				}
            }

            protected override void OnUpdate()
            {
                base.OnUpdate();

				// The wizard container is only offered in Standard fitting mode, matching the
				// check in OnExecute.
				Enabled = _containerType == ContainerTypes.StandardContainer ||
                          CommonData.FacadeRoot.GetPreferencesNode().ActiveFittingMode == FittingMode.Standard;

                // set the check mark according to the current container type.
				Checked = _containerType == MainFrame.Instance.ContainerManager.ContainerType;
            }
        }

		/// <summary>
		/// Class for the execution of Command Clear Command History
		/// </summary>
		public class ClearCommandHistoryCommand : AppCommand
		{
			/// <summary>
			/// Initializes a new instance of the ClearCommandHistoryCommand class.
			/// </summary>
			public ClearCommandHistoryCommand(CommandKey key)
				: base(key)
			{
			}

			/// <summary>
			/// Execute command
			/// </summary>
			/// <param name="p">Pass-through command parameters</param>
			protected override void OnExecute(params object[] p)
			{
				CommonData.HistoryNode.GetCommandNode().DeleteCommands();
			}
		}

        /// <summary>
        /// Class for the execution of Command Show Frequency Compression Status
        /// </summary>
        public class ShowFrcStatus : AppCommand
        {
            /// <summary>
            /// Initializes a new instance of the ShowFrcStatus class.
            /// </summary>
            public ShowFrcStatus(CommandKey key) : base(key)
            {
                ;
            }

            /// <summary>
            /// Execute command
            /// </summary>
            /// <param name="p">Pass-through command parameters</param>
            protected override void OnExecute(params object[] p)
            {
                MsgBox.Show(IsFrCEnabled ? GuiStrings.GetString("Text.FrequencyCompressionEnabled") 
                                         : GuiStrings.GetString("Text.FrequencyCompressionDisabled"), 
                    GuiStrings.GetString("Text.FrequencyCompressionStatus"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


            protected override void OnUpdate()
            {
                base.OnUpdate();

                Visible = !CommonData.IsWizard && IsFrCAvailable;  // SRS_158/GSF_158
                Enabled = Visible;
                ImageIndex = IsFrCEnabled ? ToolBarImageSet.FrCEnabled : ToolBarImageSet.FrCDisabled;
            }

            private static bool IsFrCAvailable
            {
                get
                {
                    IFittingNode fitNode = FittingUtils.CurrentFitting;
                    return (fitNode != null && fitNode.BaseProgramNode != null &&
                            fitNode.BaseProgramNode.GetFeature<IFrequencyCompressionA>() != null);
                }
            }

            private static bool IsFrCEnabled
            {
                get
                {
                    IFittingNode fitNode = FittingUtils.CurrentFitting;
                    return (fitNode != null && fitNode.IsFrCEnabled);
                }
            }
        }

        //===================NOT IN MANUAL===================================
		private class ShowWFDStatusCommand : AppCommand
		{
			private bool _wfdStatusDialogShown;

			public ShowWFDStatusCommand(CommandKey key) : base(key)
			{
				UpdateDataWhenExecuting = false;
			}

			protected override void OnExecute(params object[] p)
			{
				base.OnExecute(p);

				bool showWFDStatus = true;

				string linkName = FittingDevice.MultiUSB.ToString();
				var linksInConfig = new List<string>(ChinookConfig.CommunicationAvailableLinks);
                // The multi-USB link is added to the configured links only once; if no device is
                // found and no share device is selected, the setup wizard must finish with OK,
                // otherwise the status dialog is skipped.
                if (linksInConfig.IndexOf(linkName) == -1)
                {
                    DialogResult res = DialogResult.OK;

                    IComponent component = ((IComponentManagerBase)CommonData.ComponentManager).GetComponent("PropertyProgramModel", "PropertyProgramModel", null, true);
                    IPropertyProgramModel pifm = component.GetInterface("IPropertyProgramModel") as IPropertyProgramModel;

                    IWirelessFittingDevice[] wfds = null;
                    try
                    {
                        wfds = pifm.DetectFittingDevices(PhysicalInterface.PhysicalInterfaceMultiUSB);
                    }
                    catch { }


                    if (wfds == null || wfds.Length == 0)
                    {
                        IWirelessFittingDevice share = pifm.GetSelectedWirelessFittingDevice(PhysicalInterface.PhysicalInterfaceShare);
                        if (share == null)
                        {
                            using (PPWizardMainForm wizardMainForm = new PPWizardMainForm(pifm, true))
                            {
                                res = wizardMainForm.ShowDialog();
                            }
                        }
                    }

					if (res == DialogResult.OK)
					{
						linksInConfig.Add(linkName);
						ChinookConfig.CommunicationAvailableLinks = linksInConfig.ToArray();
					}
					else
					{
						showWFDStatus = false;
					}
				}

				// The flag blocks a second status dialog while one is already open.
				if (showWFDStatus && _wfdStatusDialogShown == false)
				{
					_wfdStatusDialogShown = true;
					try
					{                        
                        bool DisplayMEDCB = true;

                        if (p.Length == 1 && p[0] != null)
                        {
                            // A single non-null parameter must be a bool that sets the option for
                            // the dialog; other types throw an InvalidCastException.
                            DisplayMEDCB = (bool)p[0];
                        }
                        
						using (FormWFDStatus form = new FormWFDStatus(DisplayMEDCB))
						{
                            form.ShowDialog();                            
						}
					}
					finally
					{
						_wfdStatusDialogShown = false;
					}
				}
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Visible = true;
			}
		}
		//===============END OF NOT IN MANUAL==============================

        /// <summary>
        /// Class for the execution of Command based on AppCommand without updating data
        /// </summary>
        private class CommandWithoutDataUpdate : AppCommand
        {
            public CommandWithoutDataUpdate(CommandKey key, ExecuteHandler executeHandler, UpdateHandler updateHandler)
                : base(key, executeHandler, updateHandler)
            {
                UpdateDataWhenExecuting = false;
            }
        }

        //===================NOT IN MANUAL===================================
		/// <summary>
		/// Class for the execution of Command Plain Mode
		/// </summary>
		internal class PlainModeCommand : AppCommand
		{
			public PlainModeCommand(CommandKey key) : base(key)
			{
			}

			protected override void OnUpdate()
			{
				base.OnUpdate();

				Enabled = MainFormManager.Instance.CurrentForm is FormMFT;
			}

			protected override void OnExecute(params object[] p)
			{
				// Check feature on curret fittings
				bool isPlainModeAvailable = true;

				IFormBase formBase = MainFormManager.Instance.CurrentForm;
				if (formBase is FormMFT)
				{
					foreach (Side side in FittingTools.FittingSides)
					{
						IFittingNode node = FittingTools.GetCurrentFitting(side);
                        // Plain mode is only available if every fitted side offers the plain-mode
                        // feature; a null fitting node throws.
                        IPlainModeA plainMode = (IPlainModeA)node.GetFeature(typeof(IPlainModeA));

						isPlainModeAvailable &= (plainMode != null);
					}
				}
				else
					isPlainModeAvailable = false;

				if (isPlainModeAvailable && formBase is FormMFT)
				{
                    base.OnExecute(p);

					// The SP components of all fio's have to be up-to-date.
					FittingTools.GetCurrentFitting(Side.Both).ApplyChanges();

                    base.OnExecute(p);

                    if (null != p && p.Length > 0 && null != p[0] && p[0].GetType() == typeof(bool))
                    {
                        if ( (bool)p[0] == true )
                        {
                            IsPlainModeEnabled = true;
                            // The mode flag changes the enabled commands before the UI event and
                            // form switch, and it is cleared only after the form leaves plain
                            // mode; UpdateUI throws if nobody has subscribed.
                            UpdateUI(this, new EventArgs());
                            (formBase as FormMFT).PlainMode = true;
                        }
                        else
                        {
                            (formBase as FormMFT).PlainMode = false;
                            IsPlainModeEnabled = false;
                            UpdateUI(this, new EventArgs());
                        }
                    }

                    FittingTools.ResetSelectedProgram(true);
					MainFormManager.Instance.ReloadAll();
				}
				else // Show a information message box!
				{
					// A refused request clears the check mark so that the menu does not show plain
					// mode as active.
					Checked = false;

					if (GuiOption.IsHongkongOnly)
					{
						MsgBox.Show(MainFrame.Instance, GuiStrings.GetString("Msg.PlainModeNotAvailable.Naida"), GuiStrings.GetString("Msg.PlainModeNotAvailable.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MsgBox.Show(MainFrame.Instance, GuiStrings.GetString("Msg.PlainModeNotAvailable.NoCoreHI"), GuiStrings.GetString("Msg.PlainModeNotAvailable.Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}

		}
		//===============END OF NOT IN MANUAL==============================
	}
}
