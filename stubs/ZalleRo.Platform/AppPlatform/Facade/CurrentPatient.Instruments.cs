// Stand-in for the instrument side of the current client: the fitting of each ear, made for the instrument
// selected (or, when none was selected, found on the simulated programming interface), the program manager,
// the current instruments node and the recalculation from the client's audiogram.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class CurrentPatient
	{
		private readonly FittingNode[] _fittings = new FittingNode[2];
		private ProgramManagerNode _programManagerNode;
		private CurrentHiNode _currentHiNode;
		private RecalcNode _recalcNode;
		private readonly DataLoggingHistoryNode _dataLoggingHistory = new DataLoggingHistoryNode();
		private IPatientAccessories _accessories = new PatientAccessories();
		private IPatientAccessories _storedAccessories = new PatientAccessories();

		/// <summary>The accessories as last stored (UpdateAccessories).</summary>
		public IPatientAccessories StoredAccessories
		{
			get { return _storedAccessories; }
		}

		private readonly AcousticalCoupling[] _couplingOrigin = new AcousticalCoupling[2];

		/// <summary>The coupling of the ear, kept with the client.</summary>
		public AcousticalCoupling GetAcousticalCoupling(Side side)
		{
			return _record.Coupling[side == Side.Right ? 1 : 0];
		}

		/// <summary>The coupling as last stored (UpdateAcousticalCoupling), else as loaded.</summary>
		public AcousticalCoupling GetAcousticalCouplingOrigin(Side side)
		{
			return _couplingOrigin[side == Side.Right ? 1 : 0] ?? GetAcousticalCoupling(side);
		}

		public void UpdateAcousticalCoupling(Side side)
		{
			foreach (Side s in new[] { Side.Left, Side.Right })
				if (side == Side.Both || side == s)
					_couplingOrigin[(int)s] = _record.Coupling[(int)s].Clone();
			MarkDirty();
		}

		/// <summary>The vent the fitting of each ear proposes for its hearing loss.</summary>
		public Vent[] ProposedVent
		{
			get
			{
				Vent[] vents = { Vent.NotDefined, Vent.NotDefined };
				foreach (Side s in new[] { Side.Left, Side.Right }) {
					FittingNode fitting = Fitting(s);
					if (fitting != null)
						vents[(int)s] = fitting.GetAcousticOptimizedVent();
				}
				return vents;
			}
		}

		public IPatientAccessories GetAccessories()
		{
			return _accessories;
		}

		public void UpdateAccessories()
		{
			_storedAccessories = (IPatientAccessories)_accessories.Clone();
		}

		/// <summary>The module changed its copy of the client's choice of accessories (Command.ChangeAccUpdateOff): the client needs saving.</summary>
		internal void AccessoriesChanged()
		{
			_dirty = true;
		}

		/// <summary>Keeps the client's choice of accessories and its accessories of the accessory manager with the client.</summary>
		private void KeepAccessories()
		{
			_record.Accessories = (IPatientAccessories)_accessories.Clone();
			_record.ManagedAccessories = ((AccessoryManagerNode)_root.GetAccessoryManagerNode()).Text();
		}

		/// <summary>The voice messages of the current instruments.</summary>
		private VoiceMessageProvider VoiceMessages
		{
			get { return (VoiceMessageProvider)GetCurrentHiNode().GetVoiceMessageProvider(); }
		}

		/// <summary>True when the client's accessories of the accessory manager (added, removed, configured) differ from those kept with the client.</summary>
		private bool ManagedAccessoriesChanged
		{
			get { return ((AccessoryManagerNode)_root.GetAccessoryManagerNode()).Text() != _record.ManagedAccessories; }
		}

		/// <summary>The client's data logging history.</summary>
		public DataLoggingHistoryNode DataLoggingHistory
		{
			get { return _dataLoggingHistory; }
		}

		/// <summary>Makes a new fitting for the instrument model on one ear, calculated from the stored audiogram.</summary>
		public FittingNode SelectInstrument(Side side, ComposedHiid hiid)
		{
			int i = (int)side;
			_fittings[i] = new FittingNode(side, hiid);
			_fittings[i].History = _dataLoggingHistory;
			_fittings[i].TargetFormula = () => GetTargetFormula(side);
			_fittings[i].SetHearingLoss(RecalcNode.HearingLoss(GetDiagnostics(side), false));
			if (_fittings[1 - i] != null) {
				_fittings[i].Partner = _fittings[1 - i];
				_fittings[1 - i].Partner = _fittings[i];
			}
			return _fittings[i];
		}

		private FittingNode Fitting(Side side)
		{
			if (side != Side.Left && side != Side.Right)
				return null;
			int i = (int)side;
			bool made = false;
			if (_fittings[i] == null && (_record.FittingHiid[0] != null || _record.FittingHiid[1] != null)) {
				// The client's own fitting, as saved with the client.
				foreach (Side s in new[] { Side.Left, Side.Right })
					if (_record.FittingHiid[(int)s] != null && _fittings[(int)s] == null) {
						RestorePrograms(SelectInstrument(s, _record.FittingHiid[(int)s]), _record.Programs[(int)s]);
						FineTuningState.Parse(_record.FineTuning[(int)s]).Restore(MadeFitting);
						RestoreFittingSettings(_fittings[(int)s], _record.FittingSettings[(int)s]);
						made = true;
					}
				if (made) {
					((ProgramManagerNode)ProgramManagerNode).TakeFittingsPrograms();
					((ProgramManagerNode)ProgramManagerNode).TakeSettings(_record.ProgramManagerSettings);
					VoiceMessages.TakeSettings(_record.VoiceMessageSettings);
					RestoreFollowUp();
				}
			}
			else if (_fittings[i] == null) {
				// Both ears are taken at once, so that a pair is fitted binaurally.
				foreach (Side s in new[] { Side.Left, Side.Right }) {
					SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(s);
					if (instrument != null && _fittings[(int)s] == null) {
						SelectInstrument(s, new ComposedHiid(instrument.ProductId, instrument.Options));
						made = true;
					}
				}
			}
			if (made) {
				_keptFittings = FittingsText();
				KeepWritten(Side.Both);
			}
			return _fittings[i];
		}

		/// <summary>The fittings as last kept with the client (saved, or made for it), as FittingsText.</summary>
		private string _keptFittings;

		/// <summary>Each side's fitting (SideText), the program manager's and the voice messages' settings and the follow-up, as text: equal for equal fittings.</summary>
		private string FittingsText()
		{
			return SideText(Side.Left) + "|" + SideText(Side.Right) + "|" + ((ProgramManagerNode)ProgramManagerNode).SettingsText() + "|"
				+ VoiceMessages.SettingsText() + "|" + FollowUpText();
		}

		/// <summary>The programs of the fitting besides its base program, "program id:type:base type:slot" each, in the order of their ids.</summary>
		private static string ProgramsText(FittingNode fitting)
		{
			List<string> parts = new List<string>();
			foreach (IProgramNode p in fitting.ProgramNodes.Skip(1).OrderBy(n => n.ProgramID))
				parts.Add(string.Format(CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}", p.ProgramID, p.ProgramItem.Type, p.ProgramItem.BaseType, p.ProgramItem.ProgramSelector));
			return string.Join("|", parts.ToArray());
		}

		/// <summary>Gives the new fitting the programs of a ProgramsText, each under its program id.</summary>
		private static void RestorePrograms(FittingNode fitting, string text)
		{
			// A program added takes the id after the last one: the ids of programs that were deleted are taken and freed again.
			List<ushort> freed = new List<ushort>();
			foreach (string part in text.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)) {
				string[] f = part.Split(':');
				ushort id = ushort.Parse(f[0], CultureInfo.InvariantCulture);
				while (fitting.ProgramNodes.Max(n => n.ProgramID) + 1 < id)
					freed.Add(fitting.AddProgram(new ProgramItem()).ProgramID);
				fitting.AddProgram(new ProgramItem((ProgramTypeBaseType)Enum.Parse(typeof(ProgramTypeBaseType), f[1]), (ProgramTypeBaseType)Enum.Parse(typeof(ProgramTypeBaseType), f[2])) {
					ProgramSelector = (ProgramSelectorID)Enum.Parse(typeof(ProgramSelectorID), f[3]) });
			}
			foreach (ushort id in freed)
				fitting.RemoveProgram(id);
		}

		/// <summary>True when a fitting differs from the one kept with the client.</summary>
		private bool FittingsChanged
		{
			get { return HasAnyFitting && FittingsText() != _keptFittings; }
		}

		/// <summary>Keeps each side's fitting, its model with the options, its programs and its fine tuning, with the client.</summary>
		private void KeepFittings()
		{
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = Fitting(s);
				_record.FittingHiid[(int)s] = fitting == null ? null : fitting.ComposedHiid;
				_record.FineTuning[(int)s] = fitting == null ? string.Empty : FineTuningState.Capture(f => f == s ? fitting : null).Text;
				_record.Programs[(int)s] = fitting == null ? string.Empty : ProgramsText(fitting);
				_record.FittingSettings[(int)s] = fitting == null ? string.Empty : FittingSettingsText(fitting);
			}
			_record.ProgramManagerSettings = ((ProgramManagerNode)ProgramManagerNode).SettingsText();
			_record.VoiceMessageSettings = VoiceMessages.SettingsText();
			KeepFollowUp();
			_keptFittings = FittingsText();
		}

		/// <summary>Each side's fitting as its instrument holds it (as loaded, read or last written), as InstrumentText.</summary>
		private readonly string[] _writtenFittings = new string[2];

		/// <summary>The side's model with its options, its programs, its fine tuning, its settings and its feedback canceller's on/off, as text.</summary>
		private string SideText(Side side)
		{
			FittingNode fitting = MadeFitting(side);
			return fitting == null ? null : fitting.ComposedHiid + ";" + ProgramsText(fitting) + ";" + FineTuningState.Capture(f => f == side ? fitting : null).Text + ";" + FittingSettingsText(fitting)
				+ ";" + fitting.GetInSituNode().FeedbackManagerNode.IsFeedbackCancellerEnabled;
		}

		/// <summary>What the side's instrument holds: the side's SideText, the program manager's and the voice messages' settings.</summary>
		private string InstrumentText(Side side)
		{
			return SideText(side) + "|" + ((ProgramManagerNode)ProgramManagerNode).SettingsText() + "|" + VoiceMessages.SettingsText();
		}

		/// <summary>The fitting's settings (FittingNode.SettingsText) and its data logging's on/off and learning, '/' between.</summary>
		private static string FittingSettingsText(FittingNode fitting, bool all = false)
		{
			IDataLoggingProvider log = fitting.DataLoggingInterface;
			return fitting.SettingsText(all) + "/" + log.Enabled + "/" + log.LearningEnabled;
		}

		/// <summary>Takes back the settings of a FittingSettingsText; one without the data logging (an older client file's) leaves it
		/// as it is.</summary>
		private static void RestoreFittingSettings(FittingNode fitting, string text)
		{
			string[] parts = text.Split('/');
			fitting.RestoreSettings(parts[0]);
			if (parts.Length < 3)
				return;
			IDataLoggingProvider log = fitting.DataLoggingInterface;
			log.Enabled = bool.Parse(parts[1]);
			if (log.LearningEnabled != bool.Parse(parts[2]))
				log.LearningEnabled = bool.Parse(parts[2]);
		}

		/// <summary>The fitting of the side (or both) is as its instrument holds it: loaded, read from it or written to it.</summary>
		internal void KeepWritten(Side side)
		{
			foreach (Side s in new[] { Side.Left, Side.Right })
				if (side == Side.Both || side == s)
					_writtenFittings[(int)s] = InstrumentText(s);
		}

		/// <summary>A side whose detected instrument is of its fitting's model needs writing to it when the fitting differs from what the instrument holds.</summary>
		partial void QueryInstrumentSave(Save save)
		{
			string[] detected = _root.GetHiNode().GetDetectionResult().HIID;
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = MadeFitting(s);
				save.Hi[(int)s] = fitting != null && detected[(int)s] != null && ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(detected[(int)s]) == ZalleRo.AppFramework.Utils.IdInterpreter.GetBaseId(fitting.ComposedHiid.Id)
					&& InstrumentText(s) != _writtenFittings[(int)s];
			}
		}

		private MixedModeManager _mixedModeManager;

		/// <summary>The mixed mode, when the program manager holds automatic and manual programs; else null.</summary>
		public IMixedModeManager MixedModeManager
		{
			get
			{
				IProgramManagerNode pm = ProgramManagerNode;
				if (!pm.HasClassifier || !pm.HasManualProgramSelected)
					return null;
				if (_mixedModeManager == null)
					_mixedModeManager = new MixedModeManager(pm);
				return _mixedModeManager;
			}
		}

		private TransferFittingNode _transferFittingNode;
		private ExtModuleNode _extModuleNode;

		public bool HasAnyFitting
		{
			get { return Fitting(Side.Left) != null || Fitting(Side.Right) != null; }
		}

		/// <summary>The transfer function of the ear: the measured one where given, else the one stored for the ear,
		/// else an average one of this stand-in (RECD rising from 5 to 15 dB, no open ear gain).</summary>
		public Measurement GetCompletedAcousticTransferFunction(Measurement measured, AcousticTransferFunctionType transferType, Side side)
		{
			if (measured != null && measured.Points != null && measured.Points.Count > 0)
				return measured;
			Measurement stored = GetAcousticalCoupling(side).AcousticTransfer[transferType];
			if (stored != null && stored.Points != null && stored.Points.Count > 0)
				return stored;
			double[] f = FittingNode.Frequencies;
			double[] v = new double[f.Length];
			for (int i = 0; i < f.Length; i++)
				v[i] = transferType == AcousticTransferFunctionType.RECD ? 5 + 10.0 * i / (f.Length - 1) : 0;
			return new Measurement { Source = DataSource.Derived, Points = new TwoAssociationArray(f, v) };
		}

		public IExtModuleNode GetExtModuleNode()
		{
			return _extModuleNode ?? (_extModuleNode = new ExtModuleNode(this));
		}

		public ITransferFittingNode TransferFittingNode
		{
			get
			{
				if (_transferFittingNode == null)
					_transferFittingNode = new TransferFittingNode(GetExtraBlobNode, s => Fitting(s) != null);
				return _transferFittingNode;
			}
		}

		/// <summary>Recalculates each fitting from the stored audiogram and returns the targets (real-ear insertion gain).</summary>
		public CompositeShapeDictionary[] CalculateTarget()
		{
			CompositeShapeDictionary[] targets = new CompositeShapeDictionary[2];
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = Fitting(s);
				if (fitting == null)
					continue;
				fitting.SetHearingLoss(RecalcNode.HearingLoss(GetDiagnostics(s), false));
				double[] f = FittingNode.Frequencies;
				double[] gain = new double[f.Length];
				for (int i = 0; i < f.Length; i++)
					gain[i] = fitting.TargetGainAt(f[i]);
				targets[(int)s] = new CompositeShapeDictionary(new FrequencyResponse(f, gain));
			}
			return targets;
		}

		/// <summary>The fitting of the ear; for both ears the fitting of both when both are fitted, else the one fitted.</summary>
		public IFittingNode GetCurrentFitting(Side side)
		{
			if (side != Side.Both)
				return Fitting(side);
			FittingNode left = Fitting(Side.Left), right = Fitting(Side.Right);
			if (left != null && right != null)
				return new BinauralFittingNode(left, right);
			return left ?? right;
		}

		public IProgramManagerNode ProgramManagerNode
		{
			get
			{
				if (_programManagerNode == null)
					_programManagerNode = new ProgramManagerNode(Fitting, () => GetRecalcNode().IsTransferFittingActive);
				return _programManagerNode;
			}
		}

		public ICurrentHiNode GetCurrentHiNode()
		{
			if (_currentHiNode == null)
				_currentHiNode = new CurrentHiNode(Fitting) { Root = _root };
			return _currentHiNode;
		}

		/// <summary>A copy of the fine tuning of the fittings made so far, for undo.</summary>
		public FineTuningState CaptureFineTuning()
		{
			return FineTuningState.Capture(MadeFitting);
		}

		public void RestoreFineTuning(FineTuningState state)
		{
			if (state != null)
				state.Restore(MadeFitting);
		}

		/// <summary>Each side's programs (ProgramsText) and the program manager's settings, ';' between, for snapshots.</summary>
		internal string SidesProgramsText()
		{
			FittingNode left = MadeFitting(Side.Left), right = MadeFitting(Side.Right);
			return (left == null ? null : ProgramsText(left)) + ";" + (right == null ? null : ProgramsText(right)) + ";" + ((ProgramManagerNode)ProgramManagerNode).SettingsText();
		}

		/// <summary>Takes back a SidesProgramsText (none, an older snapshot's or an undo entry's, leaves the programs): a fitting made whose programs differ
		/// gives up those besides its base program for them; the program manager takes them and its settings, as a client loaded.</summary>
		internal void RestoreSidesPrograms(string text)
		{
			if (string.IsNullOrEmpty(text))
				return;
			string[] parts = text.Split(new[] { ';' }, 3);
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = MadeFitting(s);
				if (fitting == null || ProgramsText(fitting) == parts[(int)s])
					continue;
				foreach (IProgramNode p in fitting.ProgramNodes.Skip(1))
					fitting.RemoveProgram(p.ProgramID);
				RestorePrograms(fitting, parts[(int)s]);
			}
			((ProgramManagerNode)ProgramManagerNode).TakeFittingsPrograms();
			((ProgramManagerNode)ProgramManagerNode).TakeSettings(parts[2]);
		}

		/// <summary>The settings, for undo: per side of the fittings made so far every setting and the data logging's on/off
		/// and learning; the program manager's settings with its start-up program; the voice messages; per side the feedback
		/// test result and the learnt values applied.</summary>
		public string CaptureSettings()
		{
			List<string> parts = new List<string>();
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = MadeFitting(s);
				parts.Add(fitting == null ? string.Empty : FittingSettingsText(fitting, true));
			}
			parts.Add(((ProgramManagerNode)ProgramManagerNode).SettingsText());
			parts.Add(VoiceMessages.SettingsText());
			parts.Add(SidesFollowUpText());
			return string.Join("|", parts.ToArray());
		}

		/// <summary>Takes back the settings of a CaptureSettings; a side whose fitting was not made then keeps its own.</summary>
		public void RestoreSettings(string state)
		{
			if (state == null)
				return;
			string[] parts = state.Split('|');
			foreach (Side s in new[] { Side.Left, Side.Right }) {
				FittingNode fitting = MadeFitting(s);
				if (fitting != null)
					RestoreFittingSettings(fitting, parts[(int)s]);
			}
			((ProgramManagerNode)ProgramManagerNode).TakeSettings(parts[2]);
			VoiceMessages.TakeSettings(parts[3]);
			RestoreSidesFollowUp(string.Join("|", parts, 4, parts.Length - 4));
		}

		private FittingNode MadeFitting(Side side)
		{
			return side == Side.Left || side == Side.Right ? _fittings[(int)side] : null;
		}

		public IRecalcNode GetRecalcNode()
		{
			if (_recalcNode == null)
				_recalcNode = new RecalcNode(Fitting, GetDiagnostics, e => _root.FireEvent(_root, e));
			return _recalcNode;
		}

		/// <summary>The strategy of the whole fitting, as the program manager last applied it (the family's default at first).</summary>
		public FittingStrategyType FittingStrategy
		{
			get { return ((ProgramManagerNode)ProgramManagerNode).AppliedGeneralStrategy; }
			set { ((ProgramManagerNode)ProgramManagerNode).AppliedGeneralStrategy = value; }
		}

		/// <summary>The strategy of this stand-in for the loss: linear for mild losses (below 40 dB HL on average), else WDRC.</summary>
		public FittingStrategyType ProposedFittingStrategy
		{
			get
			{
				FittingNode fitting = Fitting(Side.Left) ?? Fitting(Side.Right);
				if (fitting == null)
					return FittingStrategyType.WDRC;
				double sum = 0;
				foreach (double f in FittingNode.Frequencies)
					sum += fitting.HearingLossAt(f);
				return sum / FittingNode.Frequencies.Length < 40 ? FittingStrategyType.Linear : FittingStrategyType.WDRC;
			}
		}

		public bool HasFittingStrategy
		{
			get { return Fitting(Side.Left) != null || Fitting(Side.Right) != null; }
		}

		/// <summary>Sets the frequency compression of the base program to what the target (the audiogram) proposes.</summary>
		public void UpdateFrC_ForBaseProgTemporary(Side side)
		{
			FittingNode fitting = Fitting(side);
			if (fitting == null)
				return;
			IProgramNode program = fitting.BaseProgramNode;
			IFrequencyCompressionA frc = program.GetFeature<IFrequencyCompressionA>();
			FrCParameter target = program.TargetFrequencyCompression;
			if (frc == null)
				return;
			frc.Enabled = target.Enabled;
			if (frc.CutOffFrequency.DynamicRange.IsInRange(target.CutOffFrequency))
				frc.SetCutOffFrequency(target.CutOffFrequency);
			int compression = (int)Math.Round(target.Compression * 10);
			if (frc.Compression.DynamicRange.IsInRange(compression))
				frc.SetCompression(compression);
		}
	}
}
