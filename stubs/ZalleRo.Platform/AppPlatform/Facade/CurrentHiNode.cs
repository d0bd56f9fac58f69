// Stand-in for the platform's node of the current patient's instruments: activating writes the fittings to the
// simulated instruments, reading takes back what they hold, saving stores the fittings in them.
using System;
using System.Collections;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class CurrentHiNode : ICurrentHiNode
	{
		private readonly Func<Side, FittingNode> _fitting;
		private readonly string[] _productIds = new string[2];
		private readonly HashSet<string> _suppressedUpgrades = new HashSet<string>();
		private readonly List<string> _additionalInsituFrequencies = new List<string>();

		public CurrentHiNode(Func<Side, FittingNode> fitting)
		{
			_fitting = fitting;
		}

		/// <summary>The facade that asks the GUI for the password of a protected fitting.</summary>
		internal FacadeRoot Root { get; set; }

		public bool TransDucerChanged { get; set; }
		public List<string> AdditionalInsituFrequencies { get { return _additionalInsituFrequencies; } }

		private static IEnumerable<Side> Sides(Side side)
		{
			if (side == Side.Left || side == Side.Both)
				yield return Side.Left;
			if (side == Side.Right || side == Side.Both)
				yield return Side.Right;
		}

		private static SimulatedInstrument Instrument(Side side)
		{
			SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(side);
			if (instrument == null)
				throw new FittingDeviceConnectionLostException(side);
			return instrument;
		}

		/// <summary>Writes the fittings to the instruments; a side without an instrument, or whose instrument is of another model than its fitting,
		/// fails, as a business operation does: a BiException whose result holds FittingDeviceConnectionLostException or WrongHiConnectedException
		/// for that side, the other side written.</summary>
		public void ActivateHi(ref IWorkflowContext workflowContext, Side side)
		{
			BiResult result = new BiResult(side);
			foreach (Side s in Sides(side)) {
				SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(s);
				FittingNode fitting = _fitting(s);
				if (instrument == null)
					result.ex[s] = new FittingDeviceConnectionLostException(s);
				else if (fitting != null && fitting.ComposedHiid != null && ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(fitting.ComposedHiid.Id) != instrument.ProductId)
					result.ex[s] = new WrongHiConnectedException("Msg.WrongHiConnected");
				else if (fitting != null)
					fitting.ApplyChanges();
			}
			if (result.HasProblem(side))
				throw new BiException(result);
		}

		public ReadNvmResult ReadNvm(ref IWorkflowContext workflowContext, Side side)
		{
			return ReadNvm(ref workflowContext, side, true);
		}

		public ReadNvmResult ReadNvm(ref IWorkflowContext workflowContext, Side side, bool detect)
		{
			SimulatedProgrammingInterface.CheckDevice(side);
			ReadNvmResult result = new ReadNvmResult { Side = side, SituationID = ReadNvmSituation.Success };
			Side otherClient = Side.NotSet;
			CurrentPatient patient = Root == null ? null : Root.GetPatientNode().GetCurrentPatient() as CurrentPatient;
			foreach (Side s in Sides(side)) {
				SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(s);
				if (instrument == null) {
					result.Exception[(int)s] = new FittingDeviceConnectionLostException(s);
					result.SituationID = ReadNvmSituation.None;
					continue;
				}
				object isProtected;
				if (Root != null && instrument.Memory.TryGetValue("Protected", out isProtected) && (bool)isProtected) {
					// A protected fitting is read only with the password (checked by the GUI's dialog).
					WorkflowEventArgs e = new WorkflowEventArgs(WorkflowEventArgs.EAction.PasswordProtection, s);
					Root.FireEvent(this, e);
					if (e.Answer != System.Windows.Forms.DialogResult.OK) {
						result.Exception[(int)s] = new CancelledException();
						result.SituationID = ReadNvmSituation.None;
						continue;
					}
				}
				_productIds[(int)s] = instrument.ProductId;
				FittingNode fitting = _fitting(s);
				if (fitting == null)
					continue;
				// the fitting is converted to the connected model (as detected: id with firmware, options) before its values are read
				fitting.ReconfigureHipVersion(instrument.Hiid, instrument.Options);
				foreach (IProgramNode p in fitting.ProgramNodes) {
					object gain, mpo;
					if (instrument.Memory.TryGetValue("Program" + p.ProgramID + ".GainOffset", out gain))
						((ProgramNode)p).GainOffset = (double)gain;
					if (instrument.Memory.TryGetValue("Program" + p.ProgramID + ".MpoOffset", out mpo))
						((ProgramNode)p).MpoOffset = (double)mpo;
					string strength = NoiseCancellerStrength(instrument, p.ProgramID);
					if (strength != null)
						((INoiseCancellerA)p.GetFeature(typeof(INoiseCancellerA))).SetStrength(strength);
				}
				if (patient != null)
					patient.KeepWritten(s);
				object client;
				if (instrument.Memory.ContainsKey("Diagnostics") && !(instrument.Memory.TryGetValue("Client", out client) && patient != null && Equals(client, patient.PatientID)))
					otherClient = otherClient | s;
			}
			// the programs of a fitting converted take the slots of its family
			if (patient != null)
				((ProgramManagerNode)patient.ProgramManagerNode).TakeFamilySlots();
			if (Root == null || !detect)
				return result;
			// audiological data written with another client: the GUI chooses where the client's comes from (WriteAudiologicalDataFromHI takes the instruments')
			if (otherClient != Side.NotSet)
				Root.FireEvent(this, new WorkflowEventArgs(WorkflowEventArgs.EAction.QueryFittingFile, otherClient));
			// the two instruments hold different settings: the GUI chooses the side whose settings both take (ResolveMismatch)
			ArrayList mismatch = Mismatch(side);
			if (mismatch.Count > 0)
				Root.FireEvent(this, new WorkflowEventArgs(WorkflowEventArgs.EAction.MismatchDialog, side) { Mismatch = mismatch });
			return result;
		}

		/// <summary>The noise canceller strength that the instrument holds for the program: the one written by the software, else the one it came with.</summary>
		private static string NoiseCancellerStrength(SimulatedInstrument instrument, ushort programId)
		{
			object strength;
			if (instrument.Memory.TryGetValue("Program" + programId + ".NoiseCanceller.Strength", out strength) || instrument.Memory.TryGetValue("NoiseCanceller.Strength", out strength))
				return (string)strength;
			return null;
		}

		/// <summary>The programs of both ears whose noise canceller strength differs between the two instruments.</summary>
		private ArrayList Mismatch(Side side)
		{
			ArrayList mismatch = new ArrayList();
			SimulatedInstrument left = SimulatedProgrammingInterface.Get(Side.Left), right = SimulatedProgrammingInterface.Get(Side.Right);
			if (side != Side.Both || left == null || right == null || _fitting(Side.Left) == null || _fitting(Side.Right) == null)
				return mismatch;
			foreach (IProgramNode p in _fitting(Side.Left).ProgramNodes) {
				string l = NoiseCancellerStrength(left, p.ProgramID), r = NoiseCancellerStrength(right, p.ProgramID);
				if (l != null && r != null && l != r && _fitting(Side.Right).GetProgramNode(p.ProgramID) != null)
					mismatch.Add(new MismatchTransfer(MismatchType.VALUE, "NoiseCanceller", "Strength", ProgramSelectorID.Program1 + mismatch.Count,
						new ushort[] { p.ProgramID, p.ProgramID }, new object[] { l, r }));
			}
			return mismatch;
		}

		public void SaveNvm(Side sides)
		{
			IWorkflowContext context = null;
			SaveNvm(ref context, sides);
		}

		public void SaveNvm(ref IWorkflowContext workflowContext, Side sides)
		{
			CurrentPatient patient = Root == null ? null : Root.GetPatientNode().GetCurrentPatient() as CurrentPatient;
			foreach (Side s in Sides(sides)) {
				SimulatedInstrument instrument = Instrument(s);
				FittingNode fitting = _fitting(s);
				if (fitting != null)
					fitting.ApplyChanges();
				if (patient != null) {
					// the client's audiological data is stored with the fitting
					instrument.Memory["Diagnostics"] = patient.GetDiagnostics(s).Clone();
					instrument.Memory["Client"] = patient.PatientID;
					patient.KeepWritten(s);
				}
			}
		}

		public void SaveNvm(ref IWorkflowContext workflowContext, Side sides, bool protectFitting)
		{
			SaveNvm(ref workflowContext, sides);
			foreach (Side s in Sides(sides))
				Instrument(s).Memory["Protected"] = protectFitting;
		}

		public void BinauralSaveNvm(ref IWorkflowContext workflowContext, Side sides, bool protectFitting)
		{
			Exception[] failures = new Exception[2];
			foreach (Side s in Sides(sides)) {
				try {
					IWorkflowContext context = workflowContext;
					SaveNvm(ref context, s);
					if (protectFitting)
						Instrument(s).Memory["Protected"] = true;
				}
				catch (Exception ex) {
					failures[(int)s] = ex;
				}
			}
			if (failures[0] != null || failures[1] != null) {
				// Each side's failure is that side's alone: kept in the workflow's context and the BiException, as the save's caller reads them.
				BiResult result = new BiResult(sides);
				foreach (Side s in Sides(sides)) {
					result.ex[s] = failures[(int)s];
					if (workflowContext != null && failures[(int)s] != null)
						workflowContext.RememberProblem(failures[(int)s], s);
				}
				throw new BiException(result);
			}
		}

		public string GetHiProductID(Side side)
		{
			if (_productIds[(int)side] == null) {
				FittingNode fitting = _fitting(side);
				if (fitting != null && fitting.ComposedHiid != null)
					return ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(fitting.ComposedHiid.Id);
			}
			return _productIds[(int)side];
		}

		public bool SetHiProductIDs(ref IWorkflowContext workflowContext, Side side, string[] hiProductIds, bool detect)
		{
			if (hiProductIds == null || hiProductIds.Length == 0)
				return false;
			if (detect && !ConfirmModelConversion(side, hiProductIds))
				return false;
			foreach (Side s in Sides(side)) {
				int index = (int)s;
				string id = index < hiProductIds.Length ? hiProductIds[index] : hiProductIds[0];
				if (!SetHiProductIDs(ref workflowContext, s, id, detect))
					return false;
			}
			return true;
		}

		/// <summary>A fitting of another model or family than the detected instruments' converts only when the GUI agrees
		/// (ShowHiModelConflict answered OK).</summary>
		private bool ConfirmModelConversion(Side side, string[] hiProductIds)
		{
			HiVersionConflictException conflicts = new HiVersionConflictException();
			foreach (Side s in Sides(side)) {
				FittingNode fitting = _fitting(s);
				string id = (int)s < hiProductIds.Length ? hiProductIds[(int)s] : hiProductIds[0];
				string current = fitting == null || fitting.ComposedHiid == null ? null : ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(fitting.ComposedHiid.Id);
				if (current != null && id != null && current != id)
					conflicts.Add(s, new HiVersionConflict(Family(current) == Family(id) ? "HiVersionConflict.Model" : "HiVersionConflict.Family", HiVersionConflictSeverity.Conflict, new ConflictParam(current)));
			}
			if (Root == null || !conflicts.HasConflictsOfAtLeast(Side.Both, HiVersionConflictSeverity.Conflict))
				return true;
			WorkflowEventArgs e = new WorkflowEventArgs(WorkflowEventArgs.EAction.ShowHiModelConflict, side) { HiVersionConflictException = conflicts, NoUpgradeButton = true };
			Root.FireEvent(this, e);
			return e.Answer == System.Windows.Forms.DialogResult.OK && !conflicts.IsCancelled;
		}

		public bool SetHiProductIDs(ref IWorkflowContext workflowContext, Side side, string hiProductId, bool detect)
		{
			if (detect) {
				foreach (Side s in Sides(side)) {
					SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(s);
					if (instrument == null || instrument.ProductId != hiProductId)
						return false;
				}
			}
			CurrentPatient patient = Root == null ? null : Root.GetPatientNode().GetCurrentPatient() as CurrentPatient;
			foreach (Side s in Sides(side)) {
				_productIds[(int)s] = hiProductId;
				FittingNode fitting = _fitting(s);
				// a fitting of another model converts; one of this model keeps its id (the firmware that a read put there)
				if (fitting != null && (fitting.ComposedHiid == null || ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(fitting.ComposedHiid.Id) != hiProductId))
					fitting.ReconfigureHipVersion(hiProductId, fitting.ComposedHiid == null ? null : fitting.ComposedHiid.Options);
				else if (fitting == null && !string.IsNullOrEmpty(hiProductId) && patient != null)
					// a side without a fitting gets one for the chosen product
					patient.SelectInstrument(s, new ComposedHiid(hiProductId));
			}
			// the programs of a fitting converted take the slots of its family
			if (patient != null)
				((ProgramManagerNode)patient.ProgramManagerNode).TakeFamilySlots();
			return true;
		}

		public void MigrateHiSettings(string[] oldProductIds)
		{
			foreach (Side s in Sides(Side.Both)) {
				FittingNode fitting = _fitting(s);
				if (fitting != null && oldProductIds[(int)s] != GetHiProductID(s))
					fitting.ResetFineTuning();
			}
		}

		/// <summary>A fitting converts to another model when the models share the product family (the text before the last dot
		/// of the product id, an instrument id's firmware left out).</summary>
		public void CheckModelConversion(ComposedHiid[] hiIds, bool checkLeft, bool checkRight)
		{
			HiVersionConflictException conflicts = new HiVersionConflictException();
			foreach (Side s in Sides(Side.Both)) {
				if ((s == Side.Left && !checkLeft) || (s == Side.Right && !checkRight) || hiIds[(int)s] == null)
					continue;
				string current = GetHiProductID(s);
				if (current != null && Family(current) != Family(hiIds[(int)s].Id))
					conflicts.Add(s, new HiVersionConflict("HiVersionConflict.Model", HiVersionConflictSeverity.Error, new ConflictParam(current)));
			}
			if (conflicts.HasConflictsOfAtLeast(Side.Both, HiVersionConflictSeverity.Conflict))
				throw conflicts;
		}

		private static string Family(string productId)
		{
			productId = ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(productId);
			int dot = productId.LastIndexOf('.');
			return dot < 0 ? productId : productId.Substring(0, dot);
		}

		public HiVersionConflictException GetExceptionAllConflicts(IConfigureFromConflicts conflicts, Side side)
		{
			HiVersionConflictException exception = new HiVersionConflictException();
			if (conflicts != null && conflicts.HasConflicts(ConfigureFromTolerance.Any))
				exception.Add(side, new HiVersionConflict("HiVersionConflict.FeatureNotSupported", HiVersionConflictSeverity.Conflict, new ConflictParam(conflicts.Count)));
			return exception;
		}

		public bool IsFittingVersionValid(ref string issueText)
		{
			issueText = string.Empty;
			return true;
		}

		/// <summary>The client's audiological data becomes the one the instruments hold; the fittings take its hearing loss.</summary>
		public void WriteAudiologicalDataFromHI(Side side)
		{
			CurrentPatient patient = (CurrentPatient)Root.GetPatientNode().GetCurrentPatient();
			foreach (Side s in Sides(side)) {
				object diagnostics;
				if (!Instrument(s).Memory.TryGetValue("Diagnostics", out diagnostics))
					continue;
				patient.Record.Diagnostics[(int)s] = ((Diagnostics)diagnostics).Clone();
				patient.UpdateDiagnostics(s);
				if (_fitting(s) != null)
					_fitting(s).SetHearingLoss(RecalcNode.HearingLoss(patient.GetDiagnostics(s), false));
			}
		}

		public void ResolveMismatch()
		{
			ResolveMismatch(Side.Both);
		}

		/// <summary>The settings read from the side's instrument win: both fittings take them and are written to the instruments that are there
		/// (Both: the fitting in the software wins and is activated on them, as a fitting change is, not saved in them).</summary>
		public void ResolveMismatch(Side side)
		{
			IWorkflowContext context = null;
			FittingNode from = side == Side.Both ? null : _fitting(side), to = side == Side.Both ? null : _fitting(side == Side.Left ? Side.Right : Side.Left);
			if (from != null && to != null)
				foreach (IProgramNode p in from.ProgramNodes)
					if (to.GetProgramNode(p.ProgramID) != null)
						((INoiseCancellerA)to.GetProgramNode(p.ProgramID).GetFeature(typeof(INoiseCancellerA))).SetStrength(((INoiseCancellerA)p.GetFeature(typeof(INoiseCancellerA))).Strength.Value);
			foreach (Side s in Sides(Side.Both)) {
				if (SimulatedProgrammingInterface.Get(s) == null)
					continue;
				if (side != Side.Both)
					SaveNvm(ref context, s);
				else if (_fitting(s) != null)
					_fitting(s).ApplyChanges();
			}
		}

		public void SuppressRecommendedUpgrade(string serialNumber, bool save)
		{
			_suppressedUpgrades.Add(serialNumber);
		}

		public void DeleteSuppressRecommendedUpgrade(string serialNumber)
		{
			_suppressedUpgrades.Remove(serialNumber);
		}

		public bool IsRecommendedUpgradeSuppressed(string serialNumber)
		{
			return serialNumber != null && _suppressedUpgrades.Contains(serialNumber);
		}

		private VoiceMessageProvider _voiceMessageProvider;

		/// <summary>Voice messages are supported when a premium model is fitted.</summary>
		public IVoiceMessageProvider GetVoiceMessageProvider()
		{
			return _voiceMessageProvider ?? (_voiceMessageProvider = new VoiceMessageProvider(() =>
				(_fitting(Side.Left) != null && _fitting(Side.Left).IsPremium) || (_fitting(Side.Right) != null && _fitting(Side.Right).IsPremium)));
		}

		public void InitSystemSettings()
		{
			TransDucerChanged = false;
		}
	}
}
