// Stand-in for the platform's program manager: program slots of the instruments with the program item on each,
// the last applied state (for reset, sniffers included: the programs removed or given another item since come back with their
// fine tuning, the start-up program and the toggle as applied), sniffers, program toggle, fitting strategy and remote controls. Setting an
// item on a slot adds or changes the program in the fittings of both sides. The AutoPilot has a slot of its own;
// a free manual slot (and None, no slot) holds the empty entry of the fitted family (no program, Undefined, where that entry is
// Unknown), and the program types offered are those of the module's families (each program manager screen lists those of its
// family). The families of the program manager with the slot icons (Platform..., NairobiD) name their manual slots
// Program1..Program5 and the AutoPilot's Automatic, the others P1..P3 (Jakarta, Bangkok P1..P2), the slots that each program manager
// shows; there a program item asked for by P<n> is that of Program<n>.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class ProgramManagerNode : IProgramManagerNodeA
	{
		private static readonly ProgramSelectorID[] _pSelectors = {
			ProgramSelectorID.P1, ProgramSelectorID.P2, ProgramSelectorID.P3, ProgramSelectorID.P4, ProgramSelectorID.P5 };
		private static readonly ProgramSelectorID[] _twoPSelectors = { ProgramSelectorID.P1, ProgramSelectorID.P2 };
		private static readonly ProgramSelectorID[] _threePSelectors = { ProgramSelectorID.P1, ProgramSelectorID.P2, ProgramSelectorID.P3 };
		private static readonly ProgramSelectorID[] _wholeFitting = {
			ProgramSelectorID.General, ProgramSelectorID.NotSet, ProgramSelectorID.None, ProgramSelectorID.All, ProgramSelectorID.P1HiPro };
		private static readonly ProgramSelectorID[] _programSelectors = {
			ProgramSelectorID.Program1, ProgramSelectorID.Program2, ProgramSelectorID.Program3, ProgramSelectorID.Program4, ProgramSelectorID.Program5 };
		private static readonly ProgramTypeBaseType[] _manualTypes = {
			ProgramTypeBaseType.Comfort, ProgramTypeBaseType.Speech, ProgramTypeBaseType.Speech_in_Noise, ProgramTypeBaseType.Music,
			ProgramTypeBaseType.Telephone, ProgramTypeBaseType.Telecoil, ProgramTypeBaseType.Tinnitus, ProgramTypeBaseType.Audibility };
		private static readonly ProgramTypeBaseType[] _familyTypes = {
			ProgramTypeBaseType.Omni, ProgramTypeBaseType.DirAdapt, ProgramTypeBaseType.ZoomInfo, ProgramTypeBaseType.ZoomTuning, ProgramTypeBaseType.HP,
			ProgramTypeBaseType.Cellular, ProgramTypeBaseType.Speech, ProgramTypeBaseType.Speech_in_Noise, ProgramTypeBaseType.Surround,
			ProgramTypeBaseType.FM, ProgramTypeBaseType.FM_Plus, ProgramTypeBaseType.Comfort, ProgramTypeBaseType.Noise, ProgramTypeBaseType.Music,
			ProgramTypeBaseType.Standard, ProgramTypeBaseType.P1, ProgramTypeBaseType.P2, ProgramTypeBaseType.P3, ProgramTypeBaseType.P4,
			ProgramTypeBaseType.P1Plus, ProgramTypeBaseType.P2Plus, ProgramTypeBaseType.P3Plus, ProgramTypeBaseType.P123, ProgramTypeBaseType.P123Plus,
			ProgramTypeBaseType.P1MainBasicTypeOne, ProgramTypeBaseType.P1MainBasicTypeTwo, ProgramTypeBaseType.P1MainBasicTypeThree,
			ProgramTypeBaseType.P1MainBasicTypeMix, ProgramTypeBaseType.P1MainBasicTypeDOS, ProgramTypeBaseType.P1TeleCoil, ProgramTypeBaseType.P1AudioInput,
			ProgramTypeBaseType.P1UserProgram, ProgramTypeBaseType.P1PFMMicro, ProgramTypeBaseType.P1PFMPickup, ProgramTypeBaseType.P1PFMHybrid,
			ProgramTypeBaseType.P1PFMBoostR, ProgramTypeBaseType.NFProgram1, ProgramTypeBaseType.NFProgram2, ProgramTypeBaseType.NFProgram3,
			ProgramTypeBaseType.NFProgram5, ProgramTypeBaseType.NFProgram6, ProgramTypeBaseType.NFProgram7,
			ProgramTypeBaseType.NFRemoteTestProgram, ProgramTypeBaseType.FMOnly, ProgramTypeBaseType.FMMicOnly };

		/// <summary>The program types the platform offers: the universal program and the manual ones.</summary>
		public static IProgramItem[] ProgramTypes
		{
			get
			{
				List<IProgramItem> list = new List<IProgramItem> { new ProgramItem(ProgramTypeBaseType.Universal, ProgramTypeBaseType.Base) };
				foreach (ProgramTypeBaseType type in _manualTypes)
					list.Add(ManualItem(type));
				return list.ToArray();
			}
		}

		/// <summary>The manual program of a type, on the base program; an Audibility program is a numbered variation
		/// (ProgramItem) of the standard program, which Export settings gives as its kind.</summary>
		private static ProgramItem ManualItem(ProgramTypeBaseType type)
		{
			return new ProgramItem(type, type == ProgramTypeBaseType.Audibility ? ProgramTypeBaseType.Standard : ProgramTypeBaseType.Base);
		}

		private readonly Func<Side, FittingNode> _fitting;
		private readonly Func<bool> _transferFitting;
		// In slot order, the AutoPilot's first: the program lists show the programs in the order given.
		private SortedDictionary<ProgramSelectorID, IProgramItem> _items = new SortedDictionary<ProgramSelectorID, IProgramItem>(Comparer<ProgramSelectorID>.Create(
			(a, b) => (a == ProgramSelectorID.AutoPilot ? int.MinValue : (int)a).CompareTo(b == ProgramSelectorID.AutoPilot ? int.MinValue : (int)b)));
		private Dictionary<ProgramSelectorID, IProgramItem> _applied = new Dictionary<ProgramSelectorID, IProgramItem>();
		private readonly Dictionary<ProgramSelectorID, FittingStrategyType> _strategies = new Dictionary<ProgramSelectorID, FittingStrategyType>();
		private readonly Dictionary<ProgramSelectorID, FittingStrategyType> _appliedStrategies = new Dictionary<ProgramSelectorID, FittingStrategyType>();
		private readonly HashSet<ProgramSelectorID> _sniffers = new HashSet<ProgramSelectorID>();
		private readonly HashSet<ProgramSelectorID> _appliedSniffers = new HashSet<ProgramSelectorID>();
		private readonly ArrayList _toggle = new ArrayList();
		// For Reset: the programs removed from the fittings since the last ApplyChanges, the fine tuning before the first program
		// was removed or given another item, the start-up program and the toggle as applied.
		private readonly List<KeyValuePair<FittingNode, ProgramNode>> _removed = new List<KeyValuePair<FittingNode, ProgramNode>>();
		private FineTuningState _appliedTuning;
		private ProgramSelectorID _appliedStartUp = ProgramSelectorID.AutoPilot;
		private readonly ArrayList _appliedToggle = new ArrayList();
		private readonly IIntArray[] _acceptedSerialNumbers = new IIntArray[2];
		private RemoteControlType _remoteControls = RemoteControlType.None;
		private IProgramItem _easyTCBefore;

		public ProgramManagerNode(Func<Side, FittingNode> fitting, Func<bool> transferFitting)
		{
			_fitting = fitting;
			_transferFitting = transferFitting;
			ProgramItem autoPilot = new ProgramItem(ProgramTypeBaseType.Universal, ProgramTypeBaseType.Base) { ProgramSelector = ProgramSelectorID.AutoPilot };
			autoPilot.SetProgramId(1);
			_items[ProgramSelectorID.AutoPilot] = autoPilot;
			_applied = new Dictionary<ProgramSelectorID, IProgramItem>(_items);
			StartUpProgram = ProgramSelectorID.AutoPilot;
			AcousticIntroTiming = AcousticIntroTimingRange[1];
			ClassifierSensitivity = "moderate";
		}

		public int NumberOfDynamicPrograms { get { return ManualSelectors.Length; } }
		public ProgramSelectorID StartUpProgram { get; set; }
		public Side HasProgramToggle { get { return ModelHasSelector(ProgramSelectorID.Toggle) || ModelHasSelector(ProgramSelectorID.PushButton) ? FittedSides : Side.NotSet; } }
		public Side HasManualToggle { get { return ModelHasSelector(ProgramSelectorID.Toggle) ? FittedSides : Side.NotSet; } }
		public Side ManualProgramSide { get { return HasManualProgramSelected ? FittedSides : Side.NotSet; } }
		public bool HasManualProgramSelected { get { return GetAllProgramItems().Length > GetAutoPilotProgramItems().Length; } }
		public bool HasFMProgramSelected { get { return HasType(ProgramTypeBaseType.FM); } }
		public bool HasRemoteControl { get { return _remoteControls != RemoteControlType.None; } }
		public bool HasClassifier { get { return GetAutoPilotProgramItems().Length > 0; } }
		public bool IsDirListeningPossible { get { return FittedSides == Side.Both; } }
		public bool OptimizedForRemoteControl { get; set; }
		public bool RemoteControlEnabled { get; set; }
		public bool LastMuteInToggle { get; set; }
		public ArrayList ProgToggleUserSelected { get { return _toggle; } }
		public string AcousticIntroTiming { get; set; }
		public string[] AcousticIntroTimingRange { get { return new[] { "fast", "moderate", "slow" }; } }
		public string ClassifierSensitivity { get; set; }

		private Side FittedSides
		{
			get
			{
				bool left = _fitting(Side.Left) != null, right = _fitting(Side.Right) != null;
				return left && right ? Side.Both : left ? Side.Left : right ? Side.Right : Side.NotSet;
			}
		}

		/// <summary>A fitted model carries the selector (a push button, a toggle or a phone program).</summary>
		private bool ModelHasSelector(ProgramSelectorID selector)
		{
			foreach (FittingNode f in Fittings)
				if (f.ComposedHiid != null && ProductCatalog.HasProgramSelector(f.ComposedHiid.Id, selector))
					return true;
			return false;
		}

		/// <summary>The family of the first fitted model (empty when none is fitted).</summary>
		private string Family
		{
			get
			{
				foreach (FittingNode f in Fittings) {
					IHiSelectionInfo info = f.ComposedHiid == null ? null : ProductCatalog.FindByHiid(f.ComposedHiid.Id);
					if (info != null)
						return info.Family.ToString();
				}
				return string.Empty;
			}
		}

		/// <summary>The manual slots of the fitted family, those that its program manager shows: Program1..Program5 (Platform...,
		/// NairobiD), P1..P2 (Jakarta, Bangkok), else P1..P3.</summary>
		private ProgramSelectorID[] ManualSelectors
		{
			get
			{
				string family = Family;
				if (family.StartsWith("Platform") || family.StartsWith("NairobiD"))
					return _programSelectors;
				return family.StartsWith("Jakarta") || family.StartsWith("Bangkok") ? _twoPSelectors : _threePSelectors;
			}
		}

		/// <summary>The empty entry of a free manual slot in the fitted family's program lists; None while a transfer
		/// fitting (settings import) is active, which places programs on free slots whatever the family.</summary>
		private ProgramTypeBaseType EmptyType
		{
			get
			{
				if (_transferFitting())
					return ProgramTypeBaseType.None;
				{
					string family = Family;
					if (family.StartsWith("Bangkok"))
						return ProgramTypeBaseType.None;
					if (family.StartsWith("Chicago") || family == "MicroPowerPlus" || family == "NanoBTE")
						return ProgramTypeBaseType.P1NoProgram;
					if (family.StartsWith("Jakarta"))
						return ProgramTypeBaseType.Unused;
				}
				return ProgramTypeBaseType.Unknown;
			}
		}

		private IEnumerable<FittingNode> Fittings
		{
			get
			{
				foreach (Side s in new[] { Side.Left, Side.Right }) {
					FittingNode f = _fitting(s);
					if (f != null)
						yield return f;
				}
			}
		}

		private bool HasType(ProgramTypeBaseType type)
		{
			foreach (IProgramItem item in _items.Values)
				if (item.Type == type)
					return true;
			return false;
		}

		public IProgramItem GetProgramItem(ProgramSelectorID selector)
		{
			// HI options' program toggle list asks the slots P1..P6: in a family naming them Program1..Program5, P<n> is Program<n>.
			int slot = Array.IndexOf(_pSelectors, selector);
			if (ManualSelectors == _programSelectors && slot >= 0)
				selector = _programSelectors[slot];
			IProgramItem item;
			if (_items.TryGetValue(selector, out item))
				return item;
			// A Chicago family (P1NoProgram) has a P1HiPro item, the whole fitting's, on which its screen sets the overall strategy.
			return selector == ProgramSelectorID.None || Array.IndexOf(ManualSelectors, selector) >= 0 || ModelHasSelector(selector)
				|| (selector == ProgramSelectorID.P1HiPro && FreeType == ProgramTypeBaseType.P1NoProgram) ? new ProgramItem(FreeType, ProgramTypeBaseType.None) { ProgramSelector = selector } : null;
		}

		/// <summary>The type of a free slot: the empty entry, but where that is Unknown a free slot holds no program (Undefined),
		/// as HI options' program toggle list reads it; the program lists take it as their Unknown entry (ProgramItem.EqualsBasic).</summary>
		private ProgramTypeBaseType FreeType
		{
			get { return EmptyType == ProgramTypeBaseType.Unknown ? ProgramTypeBaseType.Undefined : EmptyType; }
		}

		public IProgramItem GetProgramItemClone(ProgramSelectorID selector)
		{
			IProgramItem item = GetProgramItem(selector);
			return item == null ? null : new ProgramItem(item);
		}

		public IProgramItem[] GetAllProgramItems()
		{
			return new List<IProgramItem>(_items.Values).ToArray();
		}

		public IProgramItem[] GetAutoPilotProgramItems()
		{
			List<IProgramItem> list = new List<IProgramItem>();
			foreach (IProgramItem item in _items.Values)
				if (item.IsAutoPilotProgram)
					list.Add(item);
			return list.ToArray();
		}

		public IProgramItem[] GetAdditionalProgramItems()
		{
			List<IProgramItem> list = new List<IProgramItem>();
			foreach (IProgramItem item in _items.Values)
				if (!item.IsAutoPilotProgram)
					list.Add(item);
			return list.ToArray();
		}

		public List<IProgramItem> GetPossibleProgramItems()
		{
			List<IProgramItem> list = new List<IProgramItem>();
			foreach (ProgramTypeBaseType type in _manualTypes)
				list.Add(ManualItem(type));
			return list;
		}

		public IProgramItem[] GetPossibleProgramItems(ProgramSelectorID selector)
		{
			List<IProgramItem> list = new List<IProgramItem>();
			foreach (ProgramTypeBaseType type in _familyTypes)
				list.Add(new ProgramItem(type, ProgramTypeBaseType.Base));
			list.Add(new ProgramItem(EmptyType, ProgramTypeBaseType.None));
			foreach (IProgramItem item in list)
				item.ProgramSelector = selector;
			return list.ToArray();
		}

		public IProgramItem[] GetPossibleStartUpItems()
		{
			// EasyPhone's program (Bangkok's EasyTC) is reached by the phone, not chosen as a program to start in.
			return GetAllProgramItems().Where(p => p.ProgramSelector != ProgramSelectorID.EasyTC).ToArray();
		}

		public ProgramSelectorID[] GetManualProgramSelectors()
		{
			return (ProgramSelectorID[])ManualSelectors.Clone();
		}

		public ProgramSelectorID[] GetPossibleProgramSelectors()
		{
			return GetManualProgramSelectors();
		}

		public List<ProgramSelectorID> GetSettableProgramSelectors()
		{
			List<ProgramSelectorID> list = new List<ProgramSelectorID>();
			foreach (ProgramSelectorID s in ManualSelectors)
				if (GetProgramItem(s) == null || !GetProgramItem(s).IsAutoPilotProgram)
					list.Add(s);
			return list;
		}

		public ProgramSelectorID[] GetProgramSelectorIDs(ushort programId)
		{
			List<ProgramSelectorID> list = new List<ProgramSelectorID>();
			foreach (KeyValuePair<ProgramSelectorID, IProgramItem> entry in _items)
				if (entry.Value.ProgramId == programId)
					list.Add(entry.Key);
			return list.ToArray();
		}

		public ProgramSelectorID[] GetProgramSelectorIDs(IProgramItem programItem)
		{
			List<ProgramSelectorID> list = new List<ProgramSelectorID>();
			foreach (KeyValuePair<ProgramSelectorID, IProgramItem> entry in _items)
				if (programItem != null && entry.Value.EqualsBasic(programItem))
					list.Add(entry.Key);
			return list.ToArray();
		}

		public IProgramNode GetProgram(ProgramSelectorID selector)
		{
			IProgramItem item = GetProgramItem(selector);
			return item == null ? null : GetProgram(item.ProgramId);
		}

		public IProgramNode GetProgram(ushort programId)
		{
			foreach (FittingNode f in Fittings) {
				IProgramNode node = f.GetProgramNode(programId);
				if (node != null)
					return node;
			}
			return null;
		}

		public Side GetProgramItemSide(IProgramItem item)
		{
			return FittedSides;
		}

		public bool HasProgramSelector(ProgramSelectorID selector)
		{
			return _items.ContainsKey(selector) || Array.IndexOf(ManualSelectors, selector) >= 0 || ModelHasSelector(selector)
				|| (selector == ProgramSelectorID.Automatic && ManualSelectors == _programSelectors && _items.ContainsKey(ProgramSelectorID.AutoPilot));
		}

		public bool IsSelectorEnabled(ProgramSelectorID selector)
		{
			IProgramItem item = GetProgramItem(selector);
			return item != null && !item.IsNoneProgram;
		}

		public bool IsProgramItemAllowed(ProgramSelectorID selector, IProgramItem item)
		{
			return CheckItem(selector, item) == ProgramManagerErrorCodes.NoError;
		}

		private ProgramManagerErrorCodes CheckItem(ProgramSelectorID selector, IProgramItem item)
		{
			if (item == null)
				return ProgramManagerErrorCodes.INVALID_PROG_ITEM;
			if (IsNoProgram(item))
				return ProgramManagerErrorCodes.NoError;
			// A phone program's selector that no fitted model carries takes none: settings import from Bangkok_V into another family.
			bool easyTC = selector == ProgramSelectorID.EasyTC;
			if ((easyTC || selector == ProgramSelectorID.EasyPhone) && !ModelHasSelector(selector))
				return ProgramManagerErrorCodes.ResourceNotAvailable;
			// EasyPhone's program may be a slot's: Bangkok's screen copies onto EasyTC the item offered for the slot where that program
			// stands (P2's), and settings import brings both as they were; another program chosen for EasyTC or a slot stays a duplicate.
			if (easyTC && StandsWhereOffered(item))
				return ProgramManagerErrorCodes.NoError;
			foreach (KeyValuePair<ProgramSelectorID, IProgramItem> entry in _items)
				if (entry.Key != selector && entry.Value.EqualsBasic(item) && item.Type != ProgramTypeBaseType.Custom
					&& !(_transferFitting() && (easyTC || entry.Key == ProgramSelectorID.EasyTC)))
					return ProgramManagerErrorCodes.DuplicatedProgram;
			return ProgramManagerErrorCodes.NoError;
		}

		/// <summary>The item stands on the slot it was offered for (its selector).</summary>
		private bool StandsWhereOffered(IProgramItem item)
		{
			IProgramItem named;
			return _items.TryGetValue(item.ProgramSelector, out named) && named.EqualsBasic(item);
		}

		/// <summary>No program: a none program or the fitted family's empty entry (Jakarta's Unused), which frees its slot.</summary>
		private bool IsNoProgram(IProgramItem item)
		{
			return item.IsNoneProgram || item.Type == EmptyType;
		}

		public bool IsSwapAllowed(ProgramSelectorID selector1, ProgramSelectorID selector2)
		{
			return Array.IndexOf(ManualSelectors, selector1) >= 0 && Array.IndexOf(ManualSelectors, selector2) >= 0;
		}

		public bool CanMakeZoomControlProgramItemIndependent(ProgramSelectorID selector, IProgramItem item)
		{
			return item != null && item.Type == ProgramTypeBaseType.ZoomControl;
		}

		public ProgramManagerErrorCodes SetProgramItem(ProgramSelectorID selector, IProgramItem item)
		{
			return SetProgramItem(selector, item, false, false);
		}

		public ProgramManagerErrorCodes SetProgramItem(ProgramSelectorID selector, IProgramItem item, bool keepContent, bool swap)
		{
			// swap: the program standing on another manual slot trades slots with this slot's program (onto a free slot it moves),
			// each keeping its fine tuning, toggle place and start-up; the screens ask for it when the program is a duplicate.
			// An item given with no base type (Import settings builds its programs so) is the program of its type as the platform offers it.
			IProgramItem offered = item == null || item.BaseType != ProgramTypeBaseType.None || IsNoProgram(item) ? null
				: GetPossibleProgramItems(selector).Concat(ProgramTypes).FirstOrDefault(p => p.Type == item.Type);
			item = offered ?? item;
			// Right after it copied a slot's program onto EasyTC while EasyPhone was off, Bangkok's screen switches EasyPhone on and sets
			// again the entry that its EasyPhone list still shows, the program held before: EasyTC keeps the copy.
			IProgramItem before = selector == ProgramSelectorID.EasyTC ? _easyTCBefore : null;
			if (selector == ProgramSelectorID.EasyTC)
				_easyTCBefore = null;
			if (before != null && before.EqualsBasic(item))
				return ProgramManagerErrorCodes.EasyPhoneCollision;
			ProgramManagerErrorCodes result = CheckItem(selector, item);
			ProgramSelectorID other = GetProgramSelectorIDs(item).FirstOrDefault(s => s != selector);
			if (swap && result == ProgramManagerErrorCodes.DuplicatedProgram && IsSwapAllowed(selector, other)) {
				SwapPrograms(selector, other);
				return ProgramManagerErrorCodes.NoError;
			}
			if (result != ProgramManagerErrorCodes.NoError)
				return result;
			// NotDefined names no slot: the program found no free one.
			if (selector == ProgramSelectorID.NotDefined)
				return ProgramManagerErrorCodes.NoMorePrograms;
			if (IsNoProgram(item)) {
				SetNone(selector);
				return result;
			}
			ProgramItem placed = new ProgramItem(item);
			placed.ProgramSelector = selector;
			IProgramItem old = GetProgramItem(selector);
			if (selector == ProgramSelectorID.EasyTC && item.ProgramSelector != selector && StandsWhereOffered(item) && !IsSnifferEnabled(selector))
				_easyTCBefore = old;
			ushort programId = 0;
			foreach (FittingNode f in Fittings) {
				ProgramNode node = old != null && old.ProgramId != 0 ? (ProgramNode)f.GetProgramNode(old.ProgramId) : null;
				if (node == null) {
					node = f.AddProgram(placed);
					// A new program gets the whole fitting's strategy as chosen, under Mixed the family's default.
					FittingStrategyType strategy;
					if (_strategies.TryGetValue(ProgramSelectorID.General, out strategy))
						node.FittingStrategy = strategy == FittingStrategyType.Mixed ? DefaultStrategy : strategy;
				}
				else
					KeepForReset(f, null);
				node.ProgramItem = placed;
				// A program given the item it has on the slot keeps its content.
				if (!keepContent && !item.EqualsWithVariation(old))
					node.ResetFineTuning();
				programId = node.ProgramID;
			}
			placed.SetProgramId(programId);
			_items[selector] = placed;
			return result;
		}

		public ProgramManagerErrorCodes SetProgramItem(ProgramSelectorID selector, IProgramItem item, bool keepContent, bool swap, ref IProgram program)
		{
			ProgramManagerErrorCodes result = SetProgramItem(selector, item, keepContent, swap);
			IProgramNode node = result == ProgramManagerErrorCodes.NoError ? GetProgram(selector) : null;
			program = node == null ? null : node.Program;
			return result;
		}

		public void SetNone(ProgramSelectorID selector)
		{
			IProgramItem old = GetProgramItem(selector);
			if (old == null || old.IsAutoPilotProgram)
				return;
			foreach (FittingNode f in Fittings)
				if (f.GetProgramNode(old.ProgramId) != null) {
					KeepForReset(f, (ProgramNode)f.GetProgramNode(old.ProgramId));
					f.RemoveProgram(old.ProgramId);
				}
			_items.Remove(selector);
			// The program leaves the toggle; a start-up program removed gives way to the AutoPilot.
			_toggle.Remove(old.ProgramId);
			if (StartUpProgram == old.ProgramSelector)
				StartUpProgram = ProgramSelectorID.AutoPilot;
		}

		/// <summary>Before a program is removed or given another item: the fine tuning, the first time since the last ApplyChanges,
		/// and the program removed, for Reset.</summary>
		private void KeepForReset(FittingNode fitting, ProgramNode removed)
		{
			if (_appliedTuning == null)
				_appliedTuning = FineTuningState.Capture(_fitting);
			if (removed != null)
				_removed.Add(new KeyValuePair<FittingNode, ProgramNode>(fitting, removed));
		}

		/// <summary>Puts the program of the id removed since the last ApplyChanges back in its place (the first removed of an id is
		/// the applied one); answers whether there was one.</summary>
		private bool PutBackRemoved(ushort programId)
		{
			bool found = false;
			for (int i = _removed.Count - 1; i >= 0; i--)
				if (_removed[i].Value.ProgramID == programId) {
					_removed[i].Key.PutProgram(_removed[i].Value);
					found = true;
				}
			return found;
		}

		public void SetToDefault(ProgramSelectorID selector)
		{
			int index = Array.IndexOf(ManualSelectors, selector);
			if (index <= 0) {
				SetNone(selector);
				return;
			}
			SetProgramItem(selector, ManualItem(_manualTypes[(index - 1) % _manualTypes.Length]));
		}

		public void RestoreLastSelectedItem(ProgramSelectorID selector)
		{
			IProgramItem item;
			if (_applied.TryGetValue(selector, out item)) {
				// The applied program removed since comes back in its place with its id and fine tuning, again the start-up program
				// and in its place in the toggle, as applied.
				if (PutBackRemoved(item.ProgramId))
					_items[selector] = item;
				SetProgramItem(selector, item, true, true);
				if (_appliedStartUp == selector)
					StartUpProgram = selector;
				if (_appliedToggle.Contains(item.ProgramId) && !_toggle.Contains(item.ProgramId)) {
					int place = 0;
					while (place < _toggle.Count && _appliedToggle.IndexOf(_toggle[place]) < _appliedToggle.IndexOf(item.ProgramId))
						place++;
					_toggle.Insert(place, item.ProgramId);
				}
			}
			else
				SetNone(selector);
		}

		public void SwapPrograms(ProgramSelectorID selector1, ProgramSelectorID selector2)
		{
			// A free slot's empty entry stays on its slot.
			IProgramItem item1, item2;
			_items.TryGetValue(selector1, out item1);
			_items.TryGetValue(selector2, out item2);
			// The start-up program moves with its program.
			if (StartUpProgram == selector1 || StartUpProgram == selector2)
				StartUpProgram = StartUpProgram == selector1 ? selector2 : selector1;
			_items.Remove(selector1);
			_items.Remove(selector2);
			if (item1 != null) {
				item1.ProgramSelector = selector2;
				_items[selector2] = item1;
			}
			if (item2 != null) {
				item2.ProgramSelector = selector1;
				_items[selector1] = item2;
			}
		}

		public void ClearManualPrograms()
		{
			foreach (ProgramSelectorID s in ManualSelectors)
				SetNone(s);
		}

		public void CopyContent(ProgramSelectorID from, ProgramSelectorID to, bool withFineTuning)
		{
			IProgramItem source = GetProgramItem(from), target = GetProgramItem(to);
			if (source == null || target == null)
				return;
			foreach (FittingNode f in Fittings) {
				ProgramNode s = (ProgramNode)f.GetProgramNode(source.ProgramId), t = (ProgramNode)f.GetProgramNode(target.ProgramId);
				if (s != null && t != null && withFineTuning) {
					t.GainOffset = s.GainOffset;
					t.MpoOffset = s.MpoOffset;
				}
			}
		}

		public void CopyPrograms(ushort programId, Side copyTo, bool withFeatures)
		{
			Side from = copyTo == Side.Left ? Side.Right : Side.Left;
			FittingNode source = _fitting(from), target = _fitting(copyTo);
			if (source == null || target == null)
				return;
			ProgramNode s = (ProgramNode)source.GetProgramNode(programId), t = (ProgramNode)target.GetProgramNode(programId);
			if (s != null && t != null) {
				t.GainOffset = s.GainOffset;
				t.MpoOffset = s.MpoOffset;
			}
		}

		public void CopyProgramCurves(ushort? programId, Side masterSide)
		{
			FittingNode master = _fitting(masterSide);
			FittingNode other = _fitting(masterSide == Side.Left ? Side.Right : Side.Left);
			if (master == null || other == null)
				return;
			foreach (IProgramNode p in master.ProgramNodes) {
				if (programId.HasValue && p.ProgramID != programId.Value)
					continue;
				ProgramNode t = (ProgramNode)other.GetProgramNode(p.ProgramID);
				if (t != null) {
					t.GainOffset = ((ProgramNode)p).GainOffset;
					t.MpoOffset = ((ProgramNode)p).MpoOffset;
					t.Mft.CopyFrom(((ProgramNode)p).Mft);
				}
			}
		}

		public bool IsSnifferEnabled(ProgramSelectorID selector)
		{
			return _sniffers.Contains(selector);
		}

		public void EnableSniffer(ProgramSelectorID selector)
		{
			_sniffers.Add(selector);
		}

		public void DisableSniffer(ProgramSelectorID selector)
		{
			_sniffers.Remove(selector);
		}

		public Side GetSnifferSide(ProgramSelectorID selector)
		{
			return IsSnifferEnabled(selector) ? FittedSides : Side.NotSet;
		}

		/// <summary>The fitting strategies of the fitted family: the first is its default.</summary>
		public ICollection GetFittingStrategyValueRange(ProgramSelectorID selector)
		{
			string family = Family;
			if (family.StartsWith("Bangkok"))
				return new[] { FittingStrategyType.DWDRC, FittingStrategyType.DSC };
			if (family.StartsWith("MicroPower"))
				return new[] { FittingStrategyType.DesigneDWDRC, FittingStrategyType.StandardDSC };
			return new[] { FittingStrategyType.WDRC, FittingStrategyType.Linear };
		}

		/// <summary>A slot with a program: that program's own strategy; else the strategy kept for the selector (the whole fitting's for its names).</summary>
		public FittingStrategyType GetFittingStrategy(ProgramSelectorID selector)
		{
			IProgramNode program = GetProgram(selector);
			if (program != null)
				return program.FittingStrategy;
			FittingStrategyType strategy;
			if (!_strategies.TryGetValue(StrategyKey(selector), out strategy))
				return DefaultStrategy;
			// Mixed needs programs to mix: with the AutoPilot alone, the whole fitting has the AutoPilot's strategy.
			return strategy == FittingStrategyType.Mixed && !HasManualProgramSelected && !HasFMProgramSelected ? GetFittingStrategy(ProgramSelectorID.AutoPilot) : strategy;
		}

		/// <summary>The screens name the strategy of the whole fitting by General, NotSet, None, All or P1HiPro: one strategy, kept under General.</summary>
		private static ProgramSelectorID StrategyKey(ProgramSelectorID selector)
		{
			return Array.IndexOf(_wholeFitting, selector) >= 0 ? ProgramSelectorID.General : selector;
		}

		private FittingStrategyType DefaultStrategy
		{
			get
			{
				foreach (FittingStrategyType s in GetFittingStrategyValueRange(ProgramSelectorID.General))
					return s;
				return FittingStrategyType.WDRC;
			}
		}

		/// <summary>The strategy of the whole fitting as last applied, else the family's default.</summary>
		public FittingStrategyType AppliedGeneralStrategy
		{
			get
			{
				FittingStrategyType strategy;
				return _appliedStrategies.TryGetValue(ProgramSelectorID.General, out strategy) ? strategy : DefaultStrategy;
			}
			set
			{
				_strategies[ProgramSelectorID.General] = _appliedStrategies[ProgramSelectorID.General] = value;
			}
		}

		public void SetFittingStrategy(ProgramSelectorID selector, FittingStrategyType strategy)
		{
			_strategies[StrategyKey(selector)] = strategy;
			// Mixed (the whole fitting's, as Chicago's screen sets it) leaves each program its own strategy.
			if (strategy == FittingStrategyType.Mixed)
				return;
			IProgramNode node = GetProgram(selector);
			foreach (FittingNode f in Fittings)
				foreach (IProgramNode p in f.ProgramNodes)
					if (node == null || p.ProgramID == node.ProgramID)
						((ProgramNode)p).FittingStrategy = strategy;
		}

		public bool HasFittingStrategyChanged()
		{
			foreach (KeyValuePair<ProgramSelectorID, FittingStrategyType> entry in _strategies) {
				FittingStrategyType applied;
				if (!_appliedStrategies.TryGetValue(entry.Key, out applied) || applied != entry.Value)
					return true;
			}
			return false;
		}

		public bool IsProgramToggleSelected(ProgramSelectorID selector)
		{
			IProgramItem item = GetProgramItem(selector);
			return item != null && _toggle.Contains(item.ProgramId);
		}

		public void SetProgramToggle(ProgramSelectorID selector, bool selected)
		{
			IProgramItem item = GetProgramItem(selector);
			if (item == null)
				return;
			ushort programId = item.ProgramId;
			if (selected && !_toggle.Contains(programId))
				_toggle.Add(programId);
			else if (!selected)
				_toggle.Remove(programId);
		}

		/// <summary>The sides whose model has a program toggle (the manual toggle feature) and has it on.</summary>
		public List<Side> GetProgramToggleEnabled()
		{
			List<Side> sides = new List<Side>();
			foreach (FittingNode f in Fittings) {
				IHIFeature toggle = f.GetFeature(typeof(IManualToggleA));
				if (toggle != null && toggle.Enabled)
					sides.Add(f.Side);
			}
			return sides;
		}

		public void SetProgramToggleEnabled(bool enabled)
		{
			foreach (FittingNode f in Fittings) {
				IHIFeature toggle = f.GetFeature(typeof(IManualToggleA));
				if (toggle != null)
					toggle.Enabled = enabled;
			}
		}

		public RemoteControlType GetRemoteControls()
		{
			return _remoteControls;
		}

		public void SetRemoteControls(RemoteControlType types, bool apply)
		{
			_remoteControls = types;
			RemoteControlEnabled = types != RemoteControlType.None;
		}

		public IIntArray[] GetAcceptedSerialNumbers()
		{
			return (IIntArray[])_acceptedSerialNumbers.Clone();
		}

		public void SetAcceptedSerialNumbers(IIntArray serialNumbers)
		{
			foreach (FittingNode f in Fittings)
				_acceptedSerialNumbers[(int)f.Side] = serialNumbers;
		}

		public bool AreProgramItemsAllowed(Dictionary<ProgramSelectorID, IProgramItem> items)
		{
			return CheckAll(items) == ProgramManagerErrorCodes.NoError;
		}

		private ProgramManagerErrorCodes CheckAll(Dictionary<ProgramSelectorID, IProgramItem> items)
		{
			if (items.Count > ManualSelectors.Length + 1)
				return ProgramManagerErrorCodes.MaxNumberProgramsExceeded;
			List<IProgramItem> seen = new List<IProgramItem>();
			foreach (IProgramItem item in items.Values) {
				if (item == null)
					return ProgramManagerErrorCodes.INVALID_PROG_ITEM;
				foreach (IProgramItem other in seen)
					if (!item.IsNoneProgram && other.EqualsBasic(item) && item.Type != ProgramTypeBaseType.Custom)
						return ProgramManagerErrorCodes.DuplicatedProgram;
				seen.Add(item);
			}
			return ProgramManagerErrorCodes.NoError;
		}

		public ProgramManagerErrorCodes SetProgramItems(Dictionary<ProgramSelectorID, IProgramItem> items)
		{
			ProgramManagerErrorCodes result = CheckAll(items);
			if (result != ProgramManagerErrorCodes.NoError)
				return result;
			// The items are the settable slots' new assignment (deleting a program moves the later ones up): a
			// program that stays keeps its program, on whatever slot, and the start-up program stays with it; the programs left out are removed.
			IProgramItem startUp;
			_items.TryGetValue(StartUpProgram, out startUp);
			List<ushort> kept = new List<ushort>();
			foreach (IProgramItem item in items.Values)
				kept.Add(item.ProgramId);
			foreach (ProgramSelectorID s in GetSettableProgramSelectors()) {
				IProgramItem old;
				if (_items.TryGetValue(s, out old) && !kept.Contains(old.ProgramId))
					SetNone(s);
				_items.Remove(s);
			}
			foreach (KeyValuePair<ProgramSelectorID, IProgramItem> entry in items) {
				if (entry.Value.ProgramId == 0) {
					SetProgramItem(entry.Key, entry.Value, true, true);
					continue;
				}
				ProgramItem placed = new ProgramItem(entry.Value);
				Place(entry.Key, placed);
				if (startUp != null && placed.ProgramId == startUp.ProgramId)
					StartUpProgram = entry.Key;
			}
			return result;
		}

		public Dictionary<IProgramItem, ProgramManagerErrorCodes> CheckProgramItems()
		{
			Dictionary<IProgramItem, ProgramManagerErrorCodes> result = new Dictionary<IProgramItem, ProgramManagerErrorCodes>();
			foreach (KeyValuePair<ProgramSelectorID, IProgramItem> entry in _items)
				result[entry.Value] = CheckItem(entry.Key, entry.Value);
			return result;
		}

		public void ApplyChanges()
		{
			// Mixed applied with the AutoPilot alone becomes the AutoPilot's strategy, so that a program placed later doesn't bring it back unshown.
			if (_strategies.ContainsKey(ProgramSelectorID.General))
				_strategies[ProgramSelectorID.General] = GetFittingStrategy(ProgramSelectorID.General);
			_appliedStrategies.Clear();
			foreach (KeyValuePair<ProgramSelectorID, FittingStrategyType> entry in _strategies)
				_appliedStrategies[entry.Key] = entry.Value;
			_appliedSniffers.Clear();
			_appliedSniffers.UnionWith(_sniffers);
			KeepSlotsAsApplied();
			foreach (FittingNode f in Fittings)
				f.ApplyChanges();
		}

		/// <summary>The slots, the start-up program and the toggle count as applied, and nothing is kept for Reset to put back.</summary>
		private void KeepSlotsAsApplied()
		{
			_applied = new Dictionary<ProgramSelectorID, IProgramItem>(_items);
			_removed.Clear();
			_appliedTuning = null;
			_appliedStartUp = StartUpProgram;
			_appliedToggle.Clear();
			_appliedToggle.AddRange(_toggle);
		}

		/// <summary>Puts the item on the slot, and the fittings' program of its id under it.</summary>
		private void Place(ProgramSelectorID selector, IProgramItem item)
		{
			item.ProgramSelector = selector;
			_items[selector] = item;
			foreach (FittingNode f in Fittings) {
				ProgramNode node = (ProgramNode)f.GetProgramNode(item.ProgramId);
				if (node != null)
					node.ProgramItem = item;
			}
		}

		public void Reset()
		{
			// The programs placed since the last ApplyChanges go, those removed come back, and each applied program is on its slot
			// with its item and fine tuning; the start-up program and the toggle as applied.
			foreach (KeyValuePair<ProgramSelectorID, IProgramItem> entry in new List<KeyValuePair<ProgramSelectorID, IProgramItem>>(_items)) {
				IProgramItem applied;
				if (!_applied.TryGetValue(entry.Key, out applied) || applied.ProgramId != entry.Value.ProgramId)
					SetNone(entry.Key);
			}
			foreach (IProgramItem item in _applied.Values)
				PutBackRemoved(item.ProgramId);
			if (_appliedTuning != null)
				_appliedTuning.Restore(_fitting);
			_removed.Clear();
			_appliedTuning = null;
			foreach (KeyValuePair<ProgramSelectorID, IProgramItem> entry in _applied)
				Place(entry.Key, entry.Value);
			StartUpProgram = _appliedStartUp;
			_toggle.Clear();
			_toggle.AddRange(_appliedToggle);
			_strategies.Clear();
			foreach (KeyValuePair<ProgramSelectorID, FittingStrategyType> entry in _appliedStrategies)
				_strategies[entry.Key] = entry.Value;
			_sniffers.Clear();
			_sniffers.UnionWith(_appliedSniffers);
		}

		/// <summary>The start-up delay and program, the program toggle's programs (their ids, in the toggle's order), whether mute is
		/// in the toggle, the sniffers and the fitting strategies as applied: "AcousticIntroTiming=value", "StartUpProgram=selector", "Toggle=id,id",
		/// "LastMuteInToggle=value", "Sniffers=selector,selector" and "Strategy.selector=strategy", separated by ';'.</summary>
		internal string SettingsText()
		{
			List<string> texts = new List<string> { "AcousticIntroTiming=" + AcousticIntroTiming, "StartUpProgram=" + StartUpProgram,
				"Toggle=" + string.Join(",", _toggle.ToArray()), "LastMuteInToggle=" + LastMuteInToggle, "Sniffers=" + string.Join(",", _appliedSniffers) };
			foreach (KeyValuePair<ProgramSelectorID, FittingStrategyType> entry in _appliedStrategies)
				texts.Add("Strategy." + entry.Key + "=" + entry.Value);
			return string.Join(";", texts.ToArray());
		}

		/// <summary>Takes back the settings of a SettingsText, as applied.</summary>
		internal void TakeSettings(string text)
		{
			foreach (string entry in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
				string key = entry.Substring(0, entry.IndexOf('=')), value = entry.Substring(entry.IndexOf('=') + 1);
				if (key == "AcousticIntroTiming")
					AcousticIntroTiming = value;
				else if (key == "StartUpProgram")
					StartUpProgram = _appliedStartUp = (ProgramSelectorID)Enum.Parse(typeof(ProgramSelectorID), value);
				else if (key == "Toggle") {
					_toggle.Clear();
					foreach (string id in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						_toggle.Add(ushort.Parse(id));
					_appliedToggle.Clear();
					_appliedToggle.AddRange(_toggle);
				}
				else if (key == "LastMuteInToggle")
					LastMuteInToggle = bool.Parse(value);
				else if (key == "Sniffers") {
					_sniffers.Clear();
					foreach (string selector in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
						_sniffers.Add((ProgramSelectorID)Enum.Parse(typeof(ProgramSelectorID), selector));
					_appliedSniffers.Clear();
					_appliedSniffers.UnionWith(_sniffers);
				}
				else {
					ProgramSelectorID selector = (ProgramSelectorID)Enum.Parse(typeof(ProgramSelectorID), key.Substring("Strategy.".Length));
					_strategies[selector] = _appliedStrategies[selector] = (FittingStrategyType)Enum.Parse(typeof(FittingStrategyType), value);
				}
			}
		}

		/// <summary>The slots hold the programs of the fittings (only those), as applied: the programs of a client loaded or of a snapshot restored;
		/// both sides' programs of an id share the slot's item, so that a swap or a move takes both.</summary>
		public void TakeFittingsPrograms()
		{
			_items.Clear();
			foreach (FittingNode f in Fittings)
				foreach (IProgramNode p in f.ProgramNodes)
					_items[p.ProgramItem.ProgramSelector] = p.ProgramItem;
			foreach (KeyValuePair<ProgramSelectorID, IProgramItem> entry in _items.ToList())
				Place(entry.Key, entry.Value);
			_applied = new Dictionary<ProgramSelectorID, IProgramItem>(_items);
		}

		/// <summary>After a conversion: the programs on slots that the family doesn't show (the other naming, P&lt;n&gt; or Program&lt;n&gt;,
		/// or beyond its slots) take its free manual slots in their order, each the slot of its number unless a free slot before it
		/// closes (the slot-icon families' lists are filled in order), the start-up program with its program; a program that finds
		/// no free slot is removed, as a delete does, and so is EasyPhone's program in a family without EasyTC, its sniffer off; as applied.</summary>
		public void TakeFamilySlots()
		{
			int taken = 0;
			ProgramSelectorID[] shown = ManualSelectors;
			foreach (ProgramSelectorID old in _pSelectors.Concat(_programSelectors)) {
				IProgramItem item;
				if (Array.IndexOf(shown, old) >= 0 || !_items.TryGetValue(old, out item))
					continue;
				taken++;
				int free = Array.FindIndex(shown, s => !_items.ContainsKey(s));
				if (free < 0) {
					SetNone(old);
					continue;
				}
				_items.Remove(old);
				Place(shown[free], item);
				if (StartUpProgram == old)
					StartUpProgram = item.ProgramSelector;
			}
			if (_items.ContainsKey(ProgramSelectorID.EasyTC) && !ModelHasSelector(ProgramSelectorID.EasyTC)) {
				taken++;
				SetNone(ProgramSelectorID.EasyTC);
				DisableSniffer(ProgramSelectorID.EasyTC);
				_appliedSniffers.Remove(ProgramSelectorID.EasyTC);
			}
			if (taken > 0)
				KeepSlotsAsApplied();
		}
	}
}
