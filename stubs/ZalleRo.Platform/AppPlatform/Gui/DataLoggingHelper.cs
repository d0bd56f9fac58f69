// Stand-in for the platform's data logging helper of the screens: reads the instruments' logging through the
// fittings of the current client and hands out the providers, alerts and history.
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.DataLoggingManager;
using ZalleRo.AppPlatform.Facade;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Gui
{
	public class DataLoggingHelper
	{
		private static DataLoggingHelper _instance;
		private DataLoggingAlertProvider _alertProvider;

		public DataLoggingHelper()
		{
			DataSource = DataLoggingDataSource.Buffer;
		}

		public static DataLoggingHelper Instance
		{
			get
			{
				if (_instance == null)
					_instance = new DataLoggingHelper();
				return _instance;
			}
		}

		public DataLoggingDataSource DataSource { get; set; }

		public IDataLoggingAlertProvider DLAlertProvider
		{
			get
			{
				if (_alertProvider == null)
					_alertProvider = new DataLoggingAlertProvider(DLProvider, () => DLHistory == null ? new IDataLoggingSession[0] : DLHistory.Sessions);
				return _alertProvider;
			}
		}

		public IDataLoggingHistoryNode DLHistory
		{
			get
			{
				CurrentPatient patient = FittingUtils.CurrentPatient as CurrentPatient;
				return patient == null ? null : patient.DataLoggingHistory;
			}
		}

		/// <summary>The side's own provider; for both sides one that applies on each side's own.</summary>
		public IDataLoggingProvider DLProvider(Side side)
		{
			if (side == Side.Both && FittingUtils.GetCurrentFitting(Side.Both) != null)
				return new BinauralDataLoggingProvider(DLProvider(Side.Left), DLProvider(Side.Right));
			IFittingNode fitting = FittingUtils.GetCurrentFitting(side);
			return fitting == null ? null : fitting.DataLoggingInterface;
		}

		/// <summary>Records the current logging of each fitted ear into the client's history.</summary>
		public void Initialize()
		{
			_alertProvider = null;
			foreach (Side side in new[] { Side.Left, Side.Right }) {
				IFittingNode fitting = FittingUtils.GetCurrentFitting(side);
				if (fitting != null && HasLoggingData(side))
					fitting.UpdateDataLoggingHistory(fitting.DataLoggingInterface);
			}
		}

		public bool HasLoggingData(Side side)
		{
			IDataLoggingProvider provider = DLProvider(side);
			return provider != null && provider.HoursUsage > 0;
		}

		public bool HasHILoggingData(IWorkflowContext workflowContext)
		{
			return HasHILoggingData(workflowContext, Side.Left) || HasHILoggingData(workflowContext, Side.Right);
		}

		public bool HasHILoggingData(IWorkflowContext workflowContext, Side side)
		{
			return HasHILoggingData(workflowContext, side, false, false);
		}

		public bool HasHILoggingData(IWorkflowContext workflowContext, Side side, bool showExceptions, bool readAgain)
		{
			if (side == Side.Both)
				return HasHILoggingData(workflowContext, Side.Left, showExceptions, readAgain) && HasHILoggingData(workflowContext, Side.Right, showExceptions, readAgain);
			SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(side);
			return instrument != null && instrument.DataLog.HasData && FittingUtils.GetCurrentFitting(side) != null;
		}

		public bool CanReadHILoggingData(IWorkflowContext workflowContext)
		{
			foreach (Side side in new[] { Side.Left, Side.Right })
				if (FittingUtils.GetCurrentFitting(side) != null && SimulatedProgrammingInterface.Get(side) != null)
					return true;
			return false;
		}

		/// <summary>Reads the logging of the given ears; a missing instrument gives that ear's exception in the result.</summary>
		public ReadNvmResult GetReadStatusResult(IWorkflowContext workflowContext, Side sides, bool showExceptions)
		{
			ReadNvmResult result = new ReadNvmResult { Side = sides, SituationID = ReadNvmSituation.Success };
			foreach (Side side in new[] { Side.Left, Side.Right }) {
				if (sides != Side.Both && sides != side)
					continue;
				if (SimulatedProgrammingInterface.Get(side) == null) {
					result.Exception[(int)side] = new FittingDeviceConnectionLostException(side);
					result.SituationID = ReadNvmSituation.None;
				}
			}
			DataSource = DataLoggingDataSource.Buffer;
			return result;
		}

		public bool GetHasAverageVolumeCorrection(Side side, ushort programId, bool isAutomatic)
		{
			IDataLoggingProvider provider = DLProvider(side);
			if (provider == null || isAutomatic && !provider.IsLearningSupported)
				return false;
			double correction = isAutomatic ? provider.GetProgramAverageVolCorrAutomaticMode(programId) : provider.GetProgramAverageVolCorrManualMode(programId);
			return correction != 0;
		}

		public void GetMicModeActivities(Side side, out double omni, out double realEarSound, out double surroundZoom, out double fixZoom, out double dirList)
		{
			DataLoggingProvider provider = DLProvider(side) as DataLoggingProvider;
			omni = provider == null ? 0 : provider.GetPercentageMicMode("omni");
			realEarSound = provider == null ? 0 : provider.GetPercentageMicMode("realearsound");
			surroundZoom = provider == null ? 0 : provider.GetPercentageMicMode("surroundzoom");
			fixZoom = provider == null ? 0 : provider.GetPercentageMicMode("fixzoom");
			dirList = provider == null ? 0 : provider.GetPercentageMicMode("dirlist");
		}
	}
}
