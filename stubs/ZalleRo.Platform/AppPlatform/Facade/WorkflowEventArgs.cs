// Stand-in for the platform's workflow event: what the business workflow reports to or asks of the GUI,
// with the data of the request and the GUI's answer.
using System;
using System.Collections;
using System.Windows.Forms;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppPlatform.Workflow;

namespace ZalleRo.AppPlatform.Facade
{
	public class WorkflowEventArgs : EventArgs
	{
		public enum EAction
		{
			ACTIVATE,
			AcousticHIHostedProgramChanged,
			AfterInvokeCommand,
			AidClientChanged,
			AskForAudiogramType,
			AskForEasyP2TotalCareWiresMatching,
			ClientAudiogramRelationWindow,
			ClientCreate,
			ClientLoad,
			ClientReload,
			DELETE,
			DataSourcesWritten,
			DetectionResults,
			EndClientWorkflow,
			Error,
			Exception,
			ExceptionDuringCommunication,
			ExecutionResumed,
			Exit,
			FeaturetablesRequested,
			FittingDeviceStatusRequested,
			GetModalMsgParamAccess,
			GetSoundScenesStatusAndDisableSignalGenerator,
			HiRead,
			HiSelected,
			HiSelectedBeginRead,
			HiSelectedEndRead,
			LastCommandUndone,
			MismatchBoth,
			MismatchDialog,
			MismatchSerial,
			MismatchSide,
			ModalMsg,
			ModelessMsg,
			NewChannelSet,
			NotifyWindow,
			OpenPopupSide,
			PasswordProtection,
			PatientLoaded,
			ProgramDataAktChanged,
			QueryFittingFile,
			Recalculate,
			RecalculateNoPopup,
			RefreshRecommendedReceiver,
			ReleaseModalMsgParamAccess,
			RequestVentChange,
			ResetEditingAfterExtendedUndoAidClient,
			SelectClientContainer,
			SetWaitCursor,
			ShowFirmwareUpgrade,
			ShowHiModelConflict,
			ShowMessageWindowAcousticBalance_Spletter,
			ShowModalMessage,
			ShowModalMsg,
			ShowSynchronousModalMsg,
			SignalSignalGeneratorIndicator,
			SnapshotRestored,
			SoundScenes_UpdateHLSimulatorAudiogram,
			SuppressMsg,
			UPDATE,
			UpdateDataloggingHistory,
			UpdateScreens,
			VolumeChanged,
			WFDDetection,
			WFDStatus,
			WFDStatusChanged,
			WFDStatusEvent,
			WFDStatusUpdate,
			WorkflowException,
		}

		public WorkflowEventArgs(EAction action)
		{
			Action = action;
			Side = Side.NotSet;
			Answer = DialogResult.None;
			SerialNumber = new string[2];
			MsgPerSide = new string[2];
			VentChangedInfo = new VentChangedInfo[2];
			AudiogramType = new AudiogramType[2];
		}

		public WorkflowEventArgs(EAction action, Exception exception)
			: this(action)
		{
			Exception = exception;
		}

		public WorkflowEventArgs(EAction action, Side side)
			: this(action)
		{
			Side = side;
		}

		public WorkflowEventArgs(EAction action, Command command)
			: this(action)
		{
			Command = command;
		}

		public EAction Action { get; private set; }

		/// <summary>The sides the event is about.</summary>
		public Side Side { get; set; }

		/// <summary>The command the event is about (AfterInvokeCommand, UpdateScreens).</summary>
		public Command Command { get; set; }

		public Exception Exception { get; set; }

		/// <summary>Key of the message to show.</summary>
		public string MsgName { get; set; }

		/// <summary>Key of the caption of the message; null for the default caption.</summary>
		public string CaptionName { get; set; }

		/// <summary>Keys of the messages per side, indexed by side.</summary>
		public string[] MsgPerSide { get; set; }

		/// <summary>Name of the form the workflow asks for.</summary>
		public string Form { get; set; }

		/// <summary>The GUI's answer to a request.</summary>
		public DialogResult Answer { get; set; }

		/// <summary>Stored serial numbers, [0] left, [1] right.</summary>
		public string[] SerialNumber { get; set; }

		public bool NoCancelButton { get; set; }
		public bool NoUpgradeButton { get; set; }
		public bool ResetFineTuning { get; set; }
		public bool ResetFBThreshold { get; set; }
		public bool SignalIsPlaying { get; set; }
		public bool CommunicationError { get; set; }
		public bool CheckP2EasyTCRelation { get; set; }
		public bool NeedToDisableSignalGenerator { get; set; }

		/// <summary>The GUI's answer per side to a vent change request, [0] left, [1] right.</summary>
		public VentChangedInfo[] VentChangedInfo { get; set; }

		/// <summary>The audiogram type the user chose per side, [0] left, [1] right.</summary>
		public AudiogramType[] AudiogramType { get; set; }

		/// <summary>The items that do not match (MismatchDialog).</summary>
		public ArrayList Mismatch { get; set; }

		/// <summary>The detection the event is about (FittingDeviceStatusRequested).</summary>
		public DetectionResult Detection { get; set; }

		/// <summary>The detection the user confirms (DetectionResults); the user's action is written back to it.</summary>
		public UnifiedDetectionResult HiDetectionResult { get; set; }

		public WFDStatusEventArgs WFDStatus { get; set; }
		public WFDDetectionResult WFDDetection { get; set; }

		/// <summary>The instruments before and after a change (HiSelected, HiRead).</summary>
		public HiChangedInfo HiChangedInfo { get; set; }

		public HiVersionConflictException HiVersionConflictException { get; set; }
		public ProposedReceiverChangedInfo ProposedReceiverChangedInfo { get; set; }
	}
}
