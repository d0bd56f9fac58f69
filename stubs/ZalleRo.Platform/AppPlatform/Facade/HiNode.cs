// Stand-in for the platform's hearing instrument node: detects what the simulated programming interface holds.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class HiNode : IHiNode
	{
		private DetectionResult _lastResult = new DetectionResult(Side.NotSet);
		private readonly List<string> _additionalInsituFrequencies = new List<string>();
		private readonly HashSet<string> _suppressedUpgrades = new HashSet<string>();
		private VersionInt _appVersion = new VersionInt(0, 0, 0, 0);
		private int _monitoringFrozen;

		/// <summary>Looks up the product data of a HIID; set by the product data part of the facade.</summary>
		public static Func<string, IHiSelectionInfo> SelectionInfoLookup { get; set; }

		/// <summary>The facade whose current client the detection is checked against.</summary>
		internal FacadeRoot Root { get; set; }

		public VersionInt AppVersion { get { return _appVersion; } }
		public bool EmulationMode { get; set; }
		public List<string> AdditionalInsituFrequencies { get { return _additionalInsituFrequencies; } }
		public bool IsMonitoringFrozen { get { return _monitoringFrozen > 0; } }

		public FittingDevice[] FittingDevices
		{
			get { return new FittingDevice[] { SimulatedProgrammingInterface.Device, FittingDevice.WirelessFittingDevice }; }
		}

		public void ApplicationIsOpened(string version)
		{
			Version v;
			if (Version.TryParse(version, out v))
				_appVersion = new VersionInt(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
		}

		public void ApplicationIsClosing()
		{
			foreach (SimulatedInstrument instrument in SimulatedProgrammingInterface.Instruments)
				instrument.Muted = false;
		}

		public DetectionResult Detect(ref IWorkflowContext context, Side side)
		{
			return Detect(ref context, FittingDevice.Automatic, side, false, false);
		}

		public DetectionResult Detect(ref IWorkflowContext context, FittingDevice device, Side side, bool showResult)
		{
			return Detect(ref context, device, side, showResult, false);
		}

		public DetectionResult Detect(ref IWorkflowContext context, FittingDevice device, Side side, bool showResult, bool redetect)
		{
			if (EmulationMode)
				throw new NoCommunicationInEmulationModeException();
			SimulatedProgrammingInterface.CheckDevice(side);
			FittingDevice used = (device == FittingDevice.Automatic || device == FittingDevice.NotSet || device == FittingDevice.InvalidDevice) ? SimulatedProgrammingInterface.AutomaticDevice : device;
			DetectionResult result = new DetectionResult(side);
			result.Device = used;
			result.LastDevice = _lastResult.Device;
			result.DetectInfoCollection = GetHIListFromDevice(used);
			bool allFound = true;
			foreach (Side s in new Side[] { Side.Left, Side.Right }) {
				if (side != Side.Both && side != s)
					continue;
				int i = (int)s;
				SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(s);
				if (instrument == null) {
					allFound = false;
					result.DetailedSituationID[i] = DetailedSituation.HINotWorking;
					result.DetailedException[i] = new FittingDeviceConnectionLostException(s);
					result.DetectInfos[i] = new DetectInfo(s, used, result.DetailedException[i]);
					continue;
				}
				result.HIID[i] = instrument.Hiid;
				result.ComposedHiid[i] = new ComposedHiid(instrument.Hiid, instrument.Options);
				result.HILabel[i] = instrument.Label;
				result.HiName[i] = instrument.Name;
				result.HiProductID[i] = instrument.ProductId;
				result.SerialNumber[i] = instrument.SerialNumber;
				result.DetectInfos[i] = new DetectInfo(instrument, used);
				result.DetailedSituationID[i] = DetailedSituation.Standard;
				result.IsUpgradeRecommended[i] = instrument.AvailableFirmwareVersion != instrument.FirmwareVersion;
				result.IsAvailableDataLoggingValid |= instrument.DataLog.HasData;
			}
			result.SituationID = allFound ? DetectSituation.Success : DetectSituation.DetectNotSet;
			_lastResult = result;
			if (CheckStoredSerialNumbers(result))
				return result;
			// cancelled: nothing is detected (the instruments seen on the device stay listed), no side remains and the context's result is cancelled
			_lastResult = new DetectionResult(side) { Device = used, LastDevice = result.LastDevice, Action = DetectAction.Cancel, DetectInfoCollection = result.DetectInfoCollection };
			Array.Copy(result.DetectInfos, _lastResult.DetectInfos, 2);
			if (context == null)
				context = new WorkflowContext(TaskGroupDefinition.Fitting, side);
			context.SetCancelled(true);
			return _lastResult;
		}

		/// <summary>
		/// Tells the GUI when the detected instruments are not the ones stored with the client: swapped sides
		/// (MismatchSide), other instruments (MismatchSerial) or both (MismatchBoth). A cancelled answer cancels
		/// the detection (false); else the detected ones are then the client's instruments.
		/// </summary>
		private bool CheckStoredSerialNumbers(DetectionResult result)
		{
			CurrentPatient patient = Root == null ? null : Root.GetPatientNode().GetCurrentPatient() as CurrentPatient;
			if (patient == null)
				return true;
			string[] stored = patient.Record.HiSerialNumbers;
			Side swapped = Side.NotSet, changed = Side.NotSet;
			foreach (Side s in new Side[] { Side.Left, Side.Right }) {
				int i = (int)s;
				if (stored[i] == null || result.SerialNumber[i] == null || stored[i] == result.SerialNumber[i])
					continue;
				if (result.SerialNumber[i] == stored[1 - i])
					swapped = swapped | s;
				else
					changed = changed | s;
			}
			if (swapped == Side.NotSet && changed == Side.NotSet)
				return true;
			WorkflowEventArgs.EAction action = swapped == Side.NotSet ? WorkflowEventArgs.EAction.MismatchSerial
				: changed == Side.NotSet ? WorkflowEventArgs.EAction.MismatchSide : WorkflowEventArgs.EAction.MismatchBoth;
			WorkflowEventArgs e = new WorkflowEventArgs(action, swapped | changed);
			e.SerialNumber = (string[])stored.Clone();
			Root.FireEvent(this, e);
			if (e.Answer == System.Windows.Forms.DialogResult.Cancel)
				return false;
			for (int i = 0; i < 2; i++)
				if (result.SerialNumber[i] != null)
					stored[i] = result.SerialNumber[i];
			return true;
		}

		public DetectionResult GetDetectionResult()
		{
			return _lastResult;
		}

		public void ResetDetection(Side side)
		{
			foreach (Side s in new Side[] { Side.Left, Side.Right }) {
				if (side != Side.Both && side != s)
					continue;
				int i = (int)s;
				_lastResult.HIID[i] = null;
				_lastResult.ComposedHiid[i] = null;
				_lastResult.SerialNumber[i] = null;
				_lastResult.HiName[i] = null;
				_lastResult.HILabel[i] = null;
				_lastResult.HiProductID[i] = null;
				_lastResult.DetectInfos[i] = null;
			}
		}

		public IDetectInfoCollection GetHIListFromDevice(FittingDevice device)
		{
			HiDetectInfoCollection list = new HiDetectInfoCollection();
			foreach (SimulatedInstrument instrument in SimulatedProgrammingInterface.Instruments)
				list.Add(new DetectInfo(instrument, device));
			return list;
		}

		public DetectionResult AssignHiPair(IDetectInfo[] detectInfos, IWorkflowContext context, DetectAction action)
		{
			if (detectInfos == null || action == DetectAction.Cancel)
				return _lastResult;
			// the client's personal data show the serial numbers of the instruments taken at once, as a save fills them
			ICurrentPatient patient = Root == null ? null : Root.GetPatientNode().GetCurrentPatient();
			foreach (IDetectInfo info in detectInfos) {
				if (info == null || info.AssignedSide == Side.NotSet)
					continue;
				int i = (int)info.AssignedSide;
				if (patient != null)
					(i == 0 ? patient.GetPersonalData().HiModelLeft : patient.GetPersonalData().HiModelRight).DisplayedSerialNumber = info.HILabel;
				_lastResult.HIID[i] = info.HIID == null ? null : info.HIID.Id;
				_lastResult.ComposedHiid[i] = info.HIID;
				_lastResult.SerialNumber[i] = info.SerialNumber;
				_lastResult.HILabel[i] = info.HILabel;
				_lastResult.HiName[i] = info.HILabel;
				_lastResult.DetectInfos[i] = info;
			}
			_lastResult.Action = action;
			foreach (IDetectInfo info in detectInfos)
				if (info != null && info.AssignedSide != Side.NotSet)
					HipCoordinatorAccess.HipCoordinatorIf.AssignSide(info.AssignedSide);
			return _lastResult;
		}

		public bool IsDeviceConnected(FittingDevice device)
		{
			return SimulatedProgrammingInterface.IsConnected
				&& (device == FittingDevice.Both || device == FittingDevice.Automatic || device == SimulatedProgrammingInterface.Device);
		}

		public bool IsHiConnected(Side side)
		{
			if (side == Side.Both)
				return IsHiConnected(Side.Left) && IsHiConnected(Side.Right);
			SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(side);
			return instrument != null && _lastResult.SerialNumber[(int)side] == instrument.SerialNumber;
		}

		/// <summary>Mutes the side's instruments; a side without an instrument fails, as a business operation does: a BiException whose
		/// result holds FittingDeviceConnectionLostException for that side.</summary>
		public void Mute(ref IWorkflowContext context, Side side, bool mute)
		{
			BiResult result = new BiResult(side);
			foreach (Side s in side)
				if (SimulatedProgrammingInterface.Get(s) == null)
					result.ex[s] = new FittingDeviceConnectionLostException(s);
				else
					SimulatedProgrammingInterface.Get(s).Muted = mute;
			if (result.HasProblem(side))
				throw new BiException(result);
		}

		public bool IsHiMuted(Side side)
		{
			SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(side);
			return instrument != null && instrument.Muted;
		}

		public void BeepHI(string serialNumber)
		{
			SimulatedInstrument instrument = SimulatedProgrammingInterface.FindBySerialNumber(serialNumber);
			if (instrument == null)
				throw new FittingDeviceConnectionLostException(Side.NotSet);
			instrument.BeepCount++;
		}

		public IHiSelectionInfo GetHiSelectionInfoByFullHIID(string fullHiid)
		{
			return (fullHiid == null || SelectionInfoLookup == null) ? null : SelectionInfoLookup(fullHiid);
		}

		public bool IsHiDetectionAllowed(IHiSelectionInfo hiSelectionInfo)
		{
			return hiSelectionInfo != null;
		}

		public bool IsRecommendedUpgradeSuppressed(string serialNumber)
		{
			return serialNumber != null && _suppressedUpgrades.Contains(serialNumber);
		}

		public void SuppressRecommendedUpgrade(string serialNumber)
		{
			_suppressedUpgrades.Add(serialNumber);
		}

		public void MonitoringFreeze()
		{
			_monitoringFrozen++;
		}

		public void MonitoringThaw()
		{
			if (_monitoringFrozen > 0)
				_monitoringFrozen--;
		}
	}
}
