/*
 * Hosts the fitting application's windows inside a parent control supplied by Init, switching
 * between a standard and a wizard form container that are created on first use and cached by
 * container type. Init wires the facade's workflow events, state-change callback and command
 * updates to this object, and CleanUp undoes that wiring in a fixed order. After Init, workflow
 * events from the business layer arrive at FacadeRoot_OnWorkflowEvent, which routes each action to
 * a dialog, a form or a posted command. The selected container, the parent control and the form
 * remembered across sleep are the shared state the methods work through.
 */
using Microsoft.Win32;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppPlatform.GuiFramework;
using ZalleRo.AppPlatform.Workflow;
using ZalleRo.FittingApp.Fentanix.IpfgFittingLogging;
using ZalleRo.FittingApp.Infrastructure;
using ZalleRo.FittingApp.Infrastructure.Gui;
using ZalleRo.Resources;
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// The FentanixGuiContainer is the container for all forms used in IPFG.
    /// It has a Windows.Forms.Control as the container
    /// </summary>
	public class FentanixGuiContainer : IGuiContainer, IDisposable, IContainerManager
	{
		#region Member
		// local variables
		private Control _parent;
		/// <summary>
		/// Currently shown container; read through SelectedFormContainer and matched against
		/// _containers to derive ContainerType.
		/// </summary>
		private FormContainerBase _formContainer;
		/// <summary>
		/// Maps ContainerTypes to the one FormContainerBase built for that type, so switching back
		/// reuses the existing instance.
		/// </summary>
		private Hashtable _containers = new Hashtable();
		private IComponentManager _componentManager;
		private bool _firstUpdate;
		private bool _initialized;
		private bool _screenResolutionOK;
		private bool _disposed;

		/// <summary>
		/// Form that was current when the state-change callback hid the application, kept so the
		/// same form type can be reselected on return.
		/// </summary>
		private IFormBase _formSelectedBeforeSleep;
		#endregion

		public FormContainerBase SelectedFormContainer
		{
			get { return _formContainer; }
			set
			{
				if(_formContainer!=value)
				{
					// Captured before _formContainer is replaced, because ContainerType is found
					// by looking up _formContainer; afterwards it would report the new container.
					var oldContainerType = ContainerType;

					if(_formContainer != null)
					{
						// notifiy container that it will be made inactive
						_formContainer.Sleep();
						// The old container is put to sleep before it is hidden, so it stops
						// reacting before it disappears.
						_formContainer.Hide();
					}

					// set new form container
					_formContainer = value;
					if(_formContainer != null)
					{
						// A cached container is only added to the parent's controls the first time
						// it is selected; later switches reuse the existing child.
						if(!_parent.Contains(_formContainer))
						{
							_parent.Controls.Add(_formContainer);
						}

						//Initialize while in Sleep-State
						_formContainer.Initialize();

						// don't move nonclient area for Noah!
						_parent.Controls.SetChildIndex(_formContainer, CommonData.IsNoah ? 1 : 0);

					    // notifiy container that it will be reactivated
						_formContainer.Show();
						// WakeUp receives the previous container type so the new container knows
						// which layout it is replacing; it is NoContainer on the first selection.
						_formContainer.WakeUp(oldContainerType);
					}
					// The main frame is told about every change, including a switch to null.
					MainFrame.Instance.GuiContainer = _formContainer;
				}
			}
		}

		/// <summary>
		/// Does nothing until a container is selected; initial chooses SelectInitialForm, used
		/// after a layout switch, rather than an ordinary SelectForm.
		/// </summary>
		public void SelectContainerForm(Type formType, bool initial)
		{
			if (_formContainer != null)
			{
				if (initial)
				    _formContainer.SelectInitialForm(formType);
				else
				    _formContainer.SelectForm(formType);
			}
		}


		/// <summary>
		/// Initialize GUI for IPFG
		/// </summary>
		/// <param name="parentControl">Parent control hosting the GUI</param>
		/// <returns>Returns success of the initialization</returns>
		public bool Init(Control parentControl)
		{
			// Skins are registered before any control is created so the forms built below can use
			// them.
			DevExpress.UserSkins.OfficeSkins.Register();

			//check for another instance
			Mutex mutex;
            // On NT-family systems with major version above 4 the Global\ prefix places the named
            // mutex in the machine-wide namespace, so instances in other sessions are detected
            // too.
            string mutexGuid = Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major > 4 ? @"Global\" : string.Empty;
			mutexGuid += "92AC6F31-D4EB-427b-8198-1C92D941E39F";
			var weAreTheFirst = false;
			// The mutex is requested with initial ownership; weAreTheFirst comes back false when
			// another process already created a mutex with this name.
			mutex = new Mutex(true, mutexGuid, out weAreTheFirst);

			// A second instance turns on automatic exporting of message boxes.
			MsgBox.AutoExporting = !weAreTheFirst;

			MainFrame.Instance.GuiContainerHost = parentControl;

            FentanixExceptionHandler exceptionHandler = null;
		    // The thread exception handler is attached only when IsNoah is set; otherwise
		    // unhandled UI exceptions take the default path.
		    if (CommonData.IsNoah)
		    {
		        // catch unhandled error exceptions
		        exceptionHandler = new FentanixExceptionHandler();
		        Application.ThreadException += exceptionHandler.OnThreadException;
		    }

		    // Registered before the facade calls below so workflow activity started during
		    // initialization can reach this container.
		    MainFrame.Instance.ContainerManager = this;
			CommonData.FacadeRoot.GetContextNode().GetEnvironment().ClientType = FacadeClientType.Gui;
			CommonData.FacadeRoot.GetContextNode().GetEnvironment().ClientVersion = ProductInfo.GetProductVersion();

			var callingAssembly = Assembly.GetExecutingAssembly();
			string version = callingAssembly.GetName().Version.ToString();
			// Reports the executing assembly's version to the hearing-instrument node as the
			// application opens; CleanUp pairs this with ApplicationIsClosing.
			CommonData.FacadeRoot.GetHiNode().ApplicationIsOpened(version);

			// create commands for these uicontrols/menuitems
			Commands.Initialize();

			//Initialize UserActivityManager to log user actions
            FittingLoggingGuiWorkflow.Init();

			// handle workflow events
			CommonData.FacadeRoot.OnWorkflowEvent += FacadeRoot_OnWorkflowEvent;
            // Assigned, not added with +=, so this container replaces any earlier state-change
            // callback on the context node.
            CommonData.FacadeRoot.GetContextNode().OnNoahStateChanging = ContextNode_OnNoahStateChanging;
			CommonData.FacadeRoot.GetHiDriverNode().Register(this);

			SplashScreen.SetStatus("Initializing Media Player");
			SoundScenesHelper.InitSoundScenes();

			//init shell...
			SplashScreen.SetStatus("Initializing User Interface");

			// _parent must be set before ContainerType is assigned, because that setter adds the
			// new container to _parent's controls.
			_parent = parentControl;

			// The startup mode saved by the ContainerType setter decides the first layout; any
			// mode other than Wizard yields the standard container.
			if (GuiConfig.IsStartupMode(GuiConfig.StartupModes.Wizard))
			    ContainerType = ContainerTypes.WizardContainer;
			else
			{
			    ContainerType = ContainerTypes.StandardContainer;
			}

		    GuiSnapshotHandler.Initialize();
            Commands.UpdateUI += Commands_UpdateUI;

		    // Reads SelectedFormContainer only after ContainerType has created and selected it, so
		    // server callbacks are marshalled through that container.
		    Server.SynchronizeInvokeContext = SelectedFormContainer;
            Server.ApplicationId = ProductInfo.ProductPrefix;

			ZalleRo.AppFramework.CustomResources.CustomResources.InstanceFor("CustomGUIResource").FactoryResources = ElrotoSharedResourceProvider.Instance;
            BusinessResourceLookUp.SetProvider(new GuiStringsAccess());

			GuiConfig.InitializeIpfgPreferences();

			// The main frame takes ownership of the splash form before the splash is closed.
			MainFrame.Own(SplashScreen.SplashForm);
			SplashScreen.CloseForm();


			// FindForm may return null when the parent is not on a form; then tooltips are not
			// reactivated on form activation.
			Form parentForm = parentControl.FindForm();
			if (parentForm != null) 
				parentForm.Activated += (a, b) =>  GuiTools.ActivateToolTips();

			// Marks initialization done; CleanUp returns true without doing anything until this is
			// set, unless an exception triggered it.
			_initialized = true;
			return true;
		}
		
		/// <summary>
		/// Passes when the user chose not to be warned again; otherwise only a CLR reporting
		/// major.minor 2.0 passes, so version 4.0 yields "v4.0" and fails.
		/// </summary>
		private static bool RunRuntimeVersionCheck()
		{
			// check for runtime version
			if (GuiConfig.DontShowAgainRuntimeCheck)
				return true; 

			string runtimeVersion = string.Format("v{0}.{1}", Environment.Version.Major, Environment.Version.Minor); 
			if (runtimeVersion != "v2.0")
				return false;

			return true;
		}

		/// <summary>
		///	Check if Firewall is running
		/// </summary>
		/// <returns></returns>
		private static bool RunFirewallCheck()
		{
			// The connectivity query is skipped while the driver node sleeps, so the check then
			// passes without contacting the device.
			try
			{
				if (!CommonData.FacadeRoot.GetHiDriverNode().IsSleeping)
				CommonData.FacadeRoot.GetHiNode().IsDeviceConnected(FittingDevice.Both); 

			}
				catch
			{
				// some exception ocurred
				string msg = GuiStrings.GetString("Msg.FirewallError");
				// The firewall message and the fatal-error message are joined with a blank line
				// into one warning box.
				msg += "\n\n";
				msg += GuiStrings.GetString("Msg.FatalError");
				
				MsgBox.Show(msg, GuiStrings.GetString("Caption.SystemError"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Any exception from the query counts as failure; Commands_UpdateUI reacts to
				// false by closing the main frame.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Defaults to saving data and to no triggering exception.
		/// </summary>
		public bool CleanUp(bool bNoahRequest, bool bCancelPossible)
		{
			return CleanUp(bNoahRequest, bCancelPossible, true);
		}
		public bool CleanUp(bool bNoahRequest, bool bCancelPossible, bool bSaveData)
		{
			return CleanUp(bNoahRequest, bCancelPossible, bSaveData, null);
		}

		/// <summary>
		/// Returns true when the application may close; each teardown step runs only if the
		/// previous one left bClosed true, so a cancelled save stops everything after it.
		/// </summary>
		public bool CleanUp(bool bNoahRequest, bool bCancelPossible, bool bSaveData, Exception exceptionCausedCleanup)
		{
			// Nothing to undo before Init completed, unless an exception forces the cleanup.
			if (!_initialized && exceptionCausedCleanup == null)
				return true;

            // A facade command still running blocks a normal close, but cleanup caused by an
            // exception proceeds regardless.
            if (CommonData.FacadeRoot.ActiveCommand != Command.ExpectNothing && exceptionCausedCleanup == null)
				return false;

			if(exceptionCausedCleanup != null)
			{
				// When the splash is still open it owns the error box, and its progress display is
				// switched off while the box is visible and back on afterwards.
				IWin32Window owner = SplashScreen.SplashForm;
				if(owner != null)
				{
					SplashScreen.ShowProgress = false;
				}

				//BusinessGUI Exception
				MsgBox.Show( owner??MainFrame.Instance, GuiStrings.GetString(((IExceptionProcessing)CommonData.FacadeRoot).GetExceptionString(exceptionCausedCleanup)), 
					GuiStrings.GetString("Caption.SelectClient"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				if(owner != null)
				{
					SplashScreen.ShowProgress = true;
				}
			}

			// With bSaveData false the save is skipped and closing continues; with true,
			// CommonData.Save decides, and a cancel in that save returns false here.
			bool bClosed = bSaveData?SaveData(bCancelPossible):true;

            if (bClosed)          
                FittingLoggingGuiWorkflow.OnAppClose();
            
			// perform closing procedure
			if (bClosed)
                bClosed = MainFormManager.Instance.CloseCurrentForm();

			// Teardown runs only after the current form agreed to close, so a form that refuses
			// leaves the GUI fully wired.
			if (bClosed)
			{
                Commands.CleanUp();

				// set GUI asleep
				SelectedFormContainer.Sleep();

				Cursor.Current = Cursors.WaitCursor;

				SoundScenesHelper.CleanUpSoundScenes();

				MainFormManager.Instance.Dispose();

				GuiTools.CloseModelessMsg();

				CommonData.FacadeRoot.GetHiNode().ApplicationIsClosing();
				// Releases the registration made by Register(this) in Init.
				CommonData.FacadeRoot.GetHiDriverNode().Release(this);

				Server.ClearSynchronizeInvokeContext();
				ScreenResolution.Reset();
			}
		    
			// cleanup l-pfg
			if (bClosed && CommonData.LPfgHandler != null)
				bClosed = CommonData.LPfgHandler.CleanUp();

			return bClosed;
		}
        
		/// <summary>
		/// Delegates to CommonData.Save; bCancelPossible controls whether the user may cancel the
		/// save.
		/// </summary>
		public bool SaveData(bool bCancelPossible)
		{
			return CommonData.Save(bCancelPossible);
		}

		public Size Size
		{
			// Reads straight from the selected container; the setter below ignores the value while
			// no container is selected.
			get { return SelectedFormContainer.Size; }
			set
			{
				if (SelectedFormContainer != null)
					SelectedFormContainer.Size = value;
			}
		}

		public IntPtr SiteWindow
		{
			// Stored on the main frame rather than here, so both share one handle.
			get { return MainFrame.Instance.SiteWindow; }
			set { MainFrame.Instance.SiteWindow = value; }
		}

		/// <summary>
		/// Runs for each facade workflow event; several cases write results back into e, such as
		/// Answer or VentChangedInfo, for the business layer to read after the handler returns.
		/// </summary>
		private void FacadeRoot_OnWorkflowEvent(object sender, WorkflowEventArgs e)
		{
			MainFormManager fm = MainFormManager.Instance;

			switch (e.Action)
			{
				// Loading and creating a client share one path: reload all forms, adopt the
				// fitting's active program when a fitting exists, then resync the instrument
				// selection.
				case WorkflowEventArgs.EAction.ClientLoad:
				case WorkflowEventArgs.EAction.ClientCreate:
					fm.ReloadAll();

					var fitting = FittingUtils.CurrentFitting;
					if (fitting != null)
						FittingTools.SelectedProgramID = fitting.ActiveProgramId;

					// during client selection mismatch boxes may pop up meanwhile,
					// so the HI selection is refreshed here as well
					CommonData.RefreshHiSelection();
					FittingTools.NotifyFittingChanged(this);
					break;
				case WorkflowEventArgs.EAction.ClientReload:
					fm.ReloadAll();
					break;
                // The instrument form, a reload and the selection refresh are posted, not run
                // inline, so they execute in this order after current GUI event handling.
                case WorkflowEventArgs.EAction.NewChannelSet:
                    Commands.Post(Commands.CmdSelectForm, typeof(FormInstrument));
                    // RefreshHiSelection can not simply be called here
                    // it causes the HI combo boxes to be out of sync in 
                    // certain HI selection scenarios. Its now applied
                    // as a command callback which gets executed after all
                    // GUI event handling is done.
                    Commands.Post("ReloadAllHandler", ReloadAllHandler);
                    Commands.Post("RefreshHiSelectionHandler", RefreshHiSelectionHandler);
                    break;
				case WorkflowEventArgs.EAction.EndClientWorkflow:
					// Update Serial Number after HearingInstrument has been programmed
					if (fm.CurrentForm is FormEndFitting)
						((FormEndFitting)fm.CurrentForm).UpdateSerialNumber();
					break;
				// The following cases hand the event to helper dialogs that fill in e themselves.
				case WorkflowEventArgs.EAction.QueryFittingFile:
					FittingTools.LoadDataSourceDialog(e);
					break;
				case WorkflowEventArgs.EAction.MismatchDialog:
					FittingTools.LoadMismatchDialog(e);
					break;
				case WorkflowEventArgs.EAction.GetModalMsgParamAccess:
					GuiTools.OpenModelessMsg(e);
					break;
				case WorkflowEventArgs.EAction.ReleaseModalMsgParamAccess:
					GuiTools.CloseModelessMsg(e);
					break;
				case WorkflowEventArgs.EAction.ShowModalMsg:
					GuiTools.ShowModalMsg(e);
					break;
				case WorkflowEventArgs.EAction.ShowSynchronousModalMsg:
					GuiTools.ShowSynchronousModalMsg(e);
					break;
				case WorkflowEventArgs.EAction.WorkflowException:
					GuiTools.ShowException(e);
					break;
				case WorkflowEventArgs.EAction.MismatchSide:
					FittingTools.SideMismatch(e);
					break;
				case WorkflowEventArgs.EAction.MismatchSerial:
					FittingTools.SerialNumberMismatch(e);
					break;
				case WorkflowEventArgs.EAction.MismatchBoth:
					FittingTools.SideAndSerialNumberMismatch(e);
					break;
				case WorkflowEventArgs.EAction.PasswordProtection:
					FittingTools.PasswordProtection(e);
					break;
				case WorkflowEventArgs.EAction.Recalculate:
					// Posted as a command so the recalculation query runs after the current event
					// rather than inside it.
					Commands.Post(Commands.CmdQueryRecalculate);
					break;
				case WorkflowEventArgs.EAction.RecalculateNoPopup:
					// Recalculates without a prompt using program index 0 and the side's
					// extended-range setting, then reloads the in-situ audiometry form if it is
					// shown so it reflects new values.
					FittingTools.Recalculate(e.Side, 0, e.ResetFineTuning, e.ResetFBThreshold, FittingTools.GetCurrentFitting(e.Side).ExtendedRangeEnabled, false);
					if (fm.CurrentForm is FormInsituAudiometry)
	                    ((FormInsituAudiometry)fm.CurrentForm).Reload();
                    break;
				case WorkflowEventArgs.EAction.SelectClientContainer:
					if (e.Form == "FormInstrument")
						Commands.Execute(Commands.CmdSelectForm, typeof(FormInstrument));
					break;
				case WorkflowEventArgs.EAction.OpenPopupSide:
					CommonData.OpenPopupSide = e.Side;
					break;
			    case WorkflowEventArgs.EAction.HiSelected:
			        FittingTools.HiSelected(e);
			        break;
                case WorkflowEventArgs.EAction.HiRead:
                    FittingTools.HiRead(e);
			        break;
				case WorkflowEventArgs.EAction.RequestVentChange:
					// Both array entries receive the same answer, so either side asked about is
					// told to change to the front vent.
					e.VentChangedInfo[0] = VentChangedInfo.ChangeToFronVent;
					e.VentChangedInfo[1] = VentChangedInfo.ChangeToFronVent;
					break;

				case WorkflowEventArgs.EAction.SignalSignalGeneratorIndicator:
					if (fm.CurrentForm is FormInsituAudiometry)
						((FormInsituAudiometry)fm.CurrentForm).SetSignalIndicator(e.SignalIsPlaying);
					break;
				case WorkflowEventArgs.EAction.NotifyWindow:
					FittingTools.DisplayNotifyWindow(e);
					break;
				case WorkflowEventArgs.EAction.AskForAudiogramType:
					FittingTools.AskForAudiogramType(e);
					break;
				case WorkflowEventArgs.EAction.ExceptionDuringCommunication:
					if (fm.CurrentForm is FormInsituAudiometry)
						((FormInsituAudiometry)fm.CurrentForm).OnCommunicationError(e.CommunicationError);
					break;
				case WorkflowEventArgs.EAction.ShowHiModelConflict:
					FittingTools.ShowHiModelConflict(e);
					break;
				case WorkflowEventArgs.EAction.ShowFirmwareUpgrade:
					HiTools.DoFirmwareUpgrade4Feature();
					break;
                case WorkflowEventArgs.EAction.AskForEasyP2TotalCareWiresMatching:
                    // The answer to this query comes only from the IsBangkokLike option.
                    e.CheckP2EasyTCRelation = GuiOption.IsBangkokLike;
                    break;
                case WorkflowEventArgs.EAction.ShowMessageWindowAcousticBalance_Spletter:
                    FittingTools.AcousticHiParams(e);
			        break;

				case WorkflowEventArgs.EAction.SetWaitCursor:
					// Only sets the cursor for the current message processing; nothing here
					// restores it.
					Cursor.Current = Cursors.WaitCursor;
					break;
                case WorkflowEventArgs.EAction.SoundScenes_UpdateHLSimulatorAudiogram:
                    SoundScenesHelper.UpdateHLSimulatorAudiogram();
                    break;
				case WorkflowEventArgs.EAction.ClientAudiogramRelationWindow:
					using (var audiogramSourceWindow = new FormAudiogramSource())
					{
						audiogramSourceWindow.ShowDialog();
						bool useLinked = audiogramSourceWindow.UseLinked;
						// Choosing the linked audiogram answers No; any other outcome answers OK.
						e.Answer =   useLinked ? DialogResult.No : DialogResult.OK;
					}
					break;

				case WorkflowEventArgs.EAction.GetSoundScenesStatusAndDisableSignalGenerator:
					// True only while the in-situ audiometry form is current.
					e.NeedToDisableSignalGenerator = MainFormManager.Instance.CurrentForm is FormInsituAudiometry;
					break;

				case WorkflowEventArgs.EAction.RefreshRecommendedReceiver:
					// The dialog appears only when at least one side changed to the XP receiver
					// and did not already have it; the per-side checks below then pick each side's
					// icon and text.
					if (e != null && e.ProposedReceiverChangedInfo != null && 
                        (ShowReceiverChangedMessageForSide(Side.Right, e.ProposedReceiverChangedInfo) || ShowReceiverChangedMessageForSide(Side.Left, e.ProposedReceiverChangedInfo)))
					{
						// These strings are resource keys resolved through GuiStrings.GetString
						// when the window is built.
						const string caption = "ReceiverRecommendation.ReceiverChangedMessage.Caption";

						string leftMsgText = string.Empty;
						string rightMsgText = string.Empty;
						string msg = "ReceiverRecommendation.ReceiverChangedMessage.CenterText";
                        
						var rightMsgIcon = ResultBoxIcon.None;
						var leftMsgIcon = ResultBoxIcon.None;

						// For each side: a warning when it changed to XP, a no-instrument text
						// when its receiver is NotSet and the fitting does not include both sides,
						// and a no-change text otherwise.
						if (ShowReceiverChangedMessageForSide(Side.Right, e.ProposedReceiverChangedInfo))
						{
							rightMsgIcon = ResultBoxIcon.Warning;
							rightMsgText = "ReceiverRecommendation.ReceiverChangedMessage.RightMessage.ChangedToXP";
						}
                        else if(e.ProposedReceiverChangedInfo.CurrentSetReceivers[Side.Right] == Receiver.NotSet && !FittingTools.FittingSides.ContainsBoth)
                        {
                            rightMsgIcon = ResultBoxIcon.None;
                            rightMsgText = "Msg.NoHiSelected";
                        }
						else
						{
							rightMsgIcon = ResultBoxIcon.None;
							rightMsgText = "ReceiverRecommendation.ReceiverChangedMessage.RightMessage.NoChange";
						}

						if (ShowReceiverChangedMessageForSide(Side.Left, e.ProposedReceiverChangedInfo))
						{
							leftMsgIcon = ResultBoxIcon.Warning;
							leftMsgText = "ReceiverRecommendation.ReceiverChangedMessage.LeftMessage.ChangedToXP";
						}
                        else if(e.ProposedReceiverChangedInfo.CurrentSetReceivers[Side.Left] == Receiver.NotSet && !FittingTools.FittingSides.ContainsBoth)
                        {
                            leftMsgIcon = ResultBoxIcon.None;
                            leftMsgText = "Msg.NoHiSelected";
                        }
						else
						{
							leftMsgIcon = ResultBoxIcon.None;
							leftMsgText = "ReceiverRecommendation.ReceiverChangedMessage.LeftMessage.NoChange";
						}

						// Left and right texts and icons are passed separately so each side shows
						// its own result around the shared centre message.
						var resultWindow = new FormResult(GuiStrings.GetString(caption),
														   GuiStrings.GetString(leftMsgText),
														   GuiStrings.GetString(rightMsgText),
														   leftMsgIcon,
														   rightMsgIcon,
														   GuiStrings.GetString(msg),
														   ResultBoxButtons.OK,
														   ResultBoxDefaultButton.Button1);
						resultWindow.ShowDialog();
					}
					break;
				case WorkflowEventArgs.EAction.DetectionResults:
					var detectionOkForm = new FormUnifiedDetectionOk();
					// Open timers are paused while the user reviews detection results, and the
					// chosen action is copied back into the event's detection result.
					try
					{
						// pause time measurement while the detection result is checked
						MeasureTime.PauseOpenTimers();

						detectionOkForm.WorkflowDetectionResult = e.HiDetectionResult;
						detectionOkForm.InitializeForm(e.HiDetectionResult.DetectInfoList);
						e.Answer = detectionOkForm.ShowDialog();


						e.HiDetectionResult.Action = detectionOkForm.Action;

						MeasureTime.ResumeOpenTimers();
					}
					finally
					{
						// The form is disposed in finally so it is released even when showing it
						// throws.
						if (detectionOkForm != null)
							detectionOkForm.Dispose();
					}
					break;
				case WorkflowEventArgs.EAction.UpdateDataloggingHistory:
					DataLoggingTools.UpdateDataLoggingHistory(e.Side);
					break;
                case WorkflowEventArgs.EAction.WFDStatusChanged:
                    // Any side other than NotSet means the status is shown; NotSet hides it.
                    var showWFD = e.Side != Side.NotSet;
                    Commands.Post(Commands.CmdShowWFDStatus, showWFD);
                    break;
                case WorkflowEventArgs.EAction.FeaturetablesRequested:
		            var showUpgrade = false;
		            // The upgrade decision comes back through the out parameter and is mapped to
		            // Yes or No.
		            HiTools.IsFWUpgrade(e.Detection, out showUpgrade);
                    e.Answer = showUpgrade ? DialogResult.Yes : DialogResult.No;
		            break;
                case WorkflowEventArgs.EAction.AcousticHIHostedProgramChanged:
			        // Handles the program change by calling OnMPOChanged for the side with program
			        // index 0.
			        FittingTools.OnMPOChanged(e.Side, 0);
			        break;

			}
		}

		/// <summary>
		/// True only when the side changed to the XP receiver and its current receiver is not
		/// already XP, so a side already on XP raises no warning.
		/// </summary>
		private bool ShowReceiverChangedMessageForSide(Side side, ProposedReceiverChangedInfo changedInfo)
		{
			if (!changedInfo.HasSideChangedToReceiver(side, Receiver.RIC_XP))
				return false;

			if (changedInfo.CurrentSetReceivers[(int)side] == Receiver.RIC_XP)
				return false;

			return true;
		}

		/// <summary>
		/// Posted from the NewChannelSet case so the selection refresh and fitting notification run
		/// after GUI event handling finishes.
		/// </summary>
		void RefreshHiSelectionHandler(IAppCommand cmd, params object[] p)
		{
			CommonData.RefreshHiSelection();
			FittingTools.NotifyFittingChanged(this);
		}

		void ReloadAllHandler(IAppCommand cmd, params object[] p)
		{
			MainFormManager.Instance.ReloadAll();
		}

		/// <summary>
		/// Called by the context node when the application is shown or hidden; setting args.Success
		/// reports that the change was handled.
		/// </summary>
		private void ContextNode_OnNoahStateChanging(NoahStateChangingArgs args)
		{
			// A Wakeup request only wakes a sleeping driver in IsNoah2 mode and returns early,
			// leaving args.Success untouched.
			if (args["Wakeup"] != null)
			{
			    if (CommonData.IsNoah2 && CommonData.FacadeRoot.GetHiDriverNode().IsSleeping)
			        CommonData.FacadeRoot.GetHiDriverNode().Wakeup();

                return;
			}

			// KeepAppActive 2 always keeps the device link in step with visibility, 1 does so only
			// on child activation, and any other value, such as 0, never does.
			var keepAppActive = ChinookConfig.KeepAppActive == 2 || (ChinookConfig.KeepAppActive == 1 && args.ChildActivation);
			
            if (args.ShowPfg)
			{
                // On return in IsNoah2 mode the patient selection is resynced first, then the
                // remembered form type is reselected in the current container.
                if (CommonData.IsNoah2 && _formSelectedBeforeSleep != null)
                {
                    // re-sync our client selection with noah's as it may have changed while we were away
                    ClientTools.SelectedPatientID = FittingUtils.PatientNode.GetCurrentPatient(Guid.Empty).GetPersonalData().PatientID;
                    
                    // restore form selected before sleep
                    SelectContainerForm(_formSelectedBeforeSleep.GetType(), false);
                }

			    // Cleared even when nothing was restored, so a later show cannot reuse a stale
			    // form.
			    _formSelectedBeforeSleep = null;

				if (keepAppActive)
				    // wake up GUI
				    CommonData.FacadeRoot.GetHiDriverNode().Wakeup();
			}
			else
			{
                // remember current form
				_formSelectedBeforeSleep = MainFormManager.Instance.CurrentForm;

				if (keepAppActive)
				    // put GUI to sleep
				    CommonData.FacadeRoot.GetHiDriverNode().Sleep();
			}

			args.Success = true;
		}

		// handles splash screen update
		private void componentManager_ComponentCreated(object sender, ComponentLifeCycleEventArgs e)
		{
			SplashScreen.SetStatus("Loading " + e.ComponentName);
		}

		/// <summary>
		/// Does its work only while _firstUpdate is set and clears it first, so the startup
		/// sequence below runs once even if UpdateUI fires again.
		/// </summary>
		private void Commands_UpdateUI(object sender, EventArgs e)
		{
			// Commands.UpdateUI is raised after command execution, but before screen update
			if (_firstUpdate)
			{
				_firstUpdate = false;

				// ensure main frame is repainted first
				Application.DoEvents();

				//Join Thread that checks DBMigration - exception is created and logged in check-thread --> join since problems with application-quit (and Migration is finished when startup wizard appears, so we are safe)
				SplashScreen.JoinThread(1000);

				// Main frame is brought forward and made the message-box owner before the
				// first-update callback and startup checks show any dialogs.
				MainFrame.Instance.SetForegroundWindow();
				MsgBox.MainAppWindow = MainFrame.Instance;

				if (MainFormManager.Instance.CurrentForm != null)
					MainFormManager.Instance.CurrentForm.Control.Focus();

				if (CommonData.FacadeRoot.GetContextNode().OnFirstGuiUpdate != null)
					CommonData.FacadeRoot.GetContextNode().OnFirstGuiUpdate();

				// run runtime check
				if (!RunRuntimeVersionCheck())
				{
					// wrong runtime !
					using (var dlg = new FormDontShowThisMessageAgain())
					{
						// Shows the mismatch warning; the don't-show-again choice is stored only
						// when the dialog closes with OK, which makes RunRuntimeVersionCheck pass
						// later.
						dlg.Text = string.Format(GuiStrings.GetString("Caption.ImageRuntimeVersion"), "2.0");
						dlg.SetMessage(GuiStrings.GetString("Msg.ImageRuntimeVersion"));
						if (dlg.ShowDialog() == DialogResult.OK)
						    GuiConfig.DontShowAgainRuntimeCheck = dlg.DontShow;
					}
				}

				// run firewall check
				if (!RunFirewallCheck())
				{
					// shutdown app
					MainFrame.Instance.Close();
				}

			    // Recalculation is queried only after the startup checks, at the end of the first
			    // update.
			    CommonData.CheckBetaVersionWarning();

                // tell the business interface to create a recalculated mirror
                FittingTools.QueryRecalculate();
			}
		}

		/// <summary>
		/// assume one form is active, show specified form
		/// </summary>
		private void ShowContainer(FormContainerBase newFormContainer)
		{
			// Drawing of the parent is suspended during the switch so the old and new containers
			// do not repaint part-way; the refresh after the block repaints once.
			using(new SuspendDrawing(_parent))
			{
				// switching form containers is like doing a form change
				SelectedFormContainer = newFormContainer;
				var currentForm = MainFormManager.Instance.CurrentForm;
				// Selecting the current form type again in the new container keeps the same page
				// after a layout change; with no current form, null is passed.
				SelectContainerForm(currentForm==null?null:currentForm.GetType(),true);
			}
			_parent.Refresh();
		}

        void IDisposable.Dispose()
        {
			// Repeated calls return early; disposing only sets this flag.
			if (_disposed)
				return;
			
			_disposed = true;
		}

		public ContainerTypes ContainerType
		{
			get
			{
				// Finds the key whose cached container is the selected one; with none selected, or
				// one not in the cache, NoContainer is returned.
				foreach (DictionaryEntry de in _containers)
				{
					if (_formContainer == de.Value)
						return (ContainerTypes) de.Key;
				}
				return ContainerTypes.NoContainer;
			}
			set
			{
				// Containers are created lazily: StandardContainer builds a StdFormContainer and
				// every other value a WizFormContainer, so NoContainer would also produce a
				// wizard.
				if (!_containers.Contains(value))
				{
					FormContainerBase newContainer;
					if (value == ContainerTypes.StandardContainer)
						newContainer = new StdFormContainer();
					else
						newContainer = new WizFormContainer();

					_containers[value] = newContainer;
				}

				var selectedContainer = (FormContainerBase) _containers[value];

				// Assigning the type already shown does nothing, so the startup mode is not
				// rewritten.
				if (selectedContainer == SelectedFormContainer)
					return;

				// A busy message is shown only when replacing an existing container; the first
				// selection from Init switches silently.
				if (SelectedFormContainer != null)
				{
					// we are switching layouts only
					var msg = selectedContainer is StdFormContainer ? "Msg.SwitchingToStandard" : "Msg.SwitchingToWizard";

					using (BusyMessage.Show(GuiStrings.GetString(msg)))
					{
						ShowContainer(selectedContainer);
					}
				}
				else
					ShowContainer(selectedContainer);

				MainFrame.Instance.SetForegroundWindow();

				// Persists the chosen layout so Init starts in the same container next time.
				GuiConfig.StartupMode = SelectedFormContainer is StdFormContainer ? GuiConfig.StartupModes.Standard : GuiConfig.StartupModes.Wizard;
			}
		}
	}
}
