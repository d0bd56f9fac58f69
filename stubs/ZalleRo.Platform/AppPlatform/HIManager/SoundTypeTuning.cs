// Stand-in for the platform's sound type tuning and automatic fine tuning of one program. The situations are a
// fixed list of this stand-in (quiet, speech, noise, music and their variants), each with a spectrum; a
// modification or a solution changes the program's gain by one dB per step (up to five steps either way).
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.HIManager
{
	public class SoundTypeTuning : ISoundTypeTuning, IAutomaticFineTuning, ISTTCatalog
	{
		private static readonly double[] _frequencies = { 250, 500, 1000, 2000, 4000, 8000 };
		private static readonly string[][] _groups = {
			new[] { "Quiet", "QuietHome", "QuietOutdoor" },
			new[] { "Speech", "SpeechInQuiet", "SpeechInCar", "SpeechInNoise" },
			new[] { "Noise", "Traffic", "Restaurant" },
			new[] { "Music", "MusicLive", "MusicRecorded" },
		};
		private static readonly string[] _problems = { "TooLoud", "TooSoft", "TooSharp", "TooDull" };
		private const int MaxSteps = 5;

		private readonly ushort _programId;
		private readonly Action<double> _changeGain;
		private readonly Dictionary<string, int> _applied = new Dictionary<string, int>();
		private readonly Dictionary<string, List<string>> _added = new Dictionary<string, List<string>>();

		private readonly Func<bool> _premium;

		/// <summary>premium: the fitted model is a premium one; standard ones don't tune the music sound types.</summary>
		public SoundTypeTuning(ushort programId, Action<double> changeGain, Func<bool> premium)
		{
			_programId = programId;
			_changeGain = changeGain;
			_premium = premium;
		}

		public event AFTDynamicHintOverride OnAFTDynamicHintOverride;
		public event AFTDynamicHintOverride OnAFTHiProposalHintOverride;

		private static SoundTypeData Spectrum(string situationId)
		{
			int level = situationId.StartsWith("Quiet") ? 35 : situationId.StartsWith("Music") ? 70 : situationId.Contains("Noise") || situationId == "Traffic" || situationId == "Restaurant" ? 75 : 60;
			double[] lsl = new double[_frequencies.Length], usl = new double[_frequencies.Length];
			for (int i = 0; i < _frequencies.Length; i++) {
				lsl[i] = level - 10 - 2 * i;
				usl[i] = level + 10 - 2 * i;
			}
			return new SoundTypeData(_frequencies, lsl, usl);
		}

		private SoundTypeInfo Info(string situationId, bool isAddedItem)
		{
			return new SoundTypeInfo(situationId, Spectrum(situationId), isAddedItem) { IsSupported = _premium() || !situationId.StartsWith("Music") };
		}

		private ISituationInfoGroup Group(string[] group)
		{
			List<ISituationInfoGroup> subs = new List<ISituationInfoGroup>();
			for (int i = 1; i < group.Length; i++)
				subs.Add(new SituationInfoGroup(Info(group[i], false), null, true));
			List<string> added;
			if (_added.TryGetValue(group[0], out added))
				foreach (string id in added)
					subs.Add(new SituationInfoGroup(Info(id, true), null, true));
			return new SituationInfoGroup(Info(group[0], false), subs.ToArray(), true);
		}

		private ISituationInfoGroup[] Groups()
		{
			List<ISituationInfoGroup> list = new List<ISituationInfoGroup>();
			foreach (string[] group in _groups)
				list.Add(Group(group));
			return list.ToArray();
		}

		private ISituationInfo[] Listing()
		{
			List<ISituationInfo> list = new List<ISituationInfo>();
			foreach (ISituationInfoGroup group in Groups()) {
				list.Add(group.HeadSituation);
				foreach (ISituationInfoGroup sub in group.SubSituationGroup)
					list.Add(sub.HeadSituation);
			}
			return list.ToArray();
		}

		private ISituationInfoGroup Find(string headSituationId)
		{
			foreach (string[] group in _groups)
				if (group[0] == headSituationId)
					return Group(group);
			return null;
		}

		private ISituationInfoGroup Add(string headSituationId, string[] items)
		{
			if (Find(headSituationId) == null)
				return null;
			List<string> added;
			if (!_added.TryGetValue(headSituationId, out added))
				_added[headSituationId] = added = new List<string>();
			foreach (string item in items ?? new string[0])
				if (!added.Contains(item))
					added.Add(item);
			return Find(headSituationId);
		}

		public ISituationInfoGroup[] SoundTypeGroups { get { return Groups(); } }
		public ISituationInfo[] SoundTypesListing { get { return Listing(); } }
		public ISituationInfoGroup[] SituationGroups { get { return Groups(); } }
		public ISituationInfo[] SituationListing { get { return Listing(); } }
		public ISituationInfoGroup[] GetSoundTypeGroups(ProgramTypeBaseType programType) { return Groups(); }
		public ISituationInfoGroup[] GetSituationGroups(ProgramTypeBaseType programType) { return Groups(); }

		public ISoundTypeInfoGroup GetSoundTypeSelectionUpdate(ProgramTypeBaseType programType)
		{
			// The program's default sound type: the group named for its type (speech, music...), else the first one.
			return (ISoundTypeInfoGroup)(Find(programType.ToString()) ?? Groups()[0]);
		}

		public ISituationInfoGroup GetSituationSelectionUpdate(ProgramTypeBaseType programType)
		{
			return GetSoundTypeSelectionUpdate(programType);
		}

		public ISituationInfoGroup RestoreSoundTypeItems(string headSituationId)
		{
			_added.Remove(headSituationId);
			return Find(headSituationId);
		}

		public ISituationInfoGroup RestoreSituationItems(string headSituationId)
		{
			return RestoreSoundTypeItems(headSituationId);
		}

		public ISituationInfoGroup AddSoundTypeGroupItems(string headSituationId, string[] soundTypes, bool markAdded)
		{
			return Add(headSituationId, soundTypes);
		}

		public ISituationInfoGroup AddSituationGroupItems(string headSituationId, string[] situations, bool markAdded)
		{
			return Add(headSituationId, situations);
		}

		public string GetDefaultAudioSample(string situationId, ProgramTypeBaseType programType)
		{
			return situationId + ".wav";
		}

		/// <summary>The sound types are tuned in the program they belong to: this one.</summary>
		public bool GetAutoProgramSelectionUpdate(string situationId, out ushort[] programIds)
		{
			programIds = new[] { _programId };
			return true;
		}

		public SoundTypeModificationType[] GetSoundTypeModifications(string situationId, SoundTypeModifierSet modifierSet)
		{
			// A pair (more, less) for each modifier: loudness, balance, response, noise suppression.
			return new[] { SoundTypeModificationType.STMR10, SoundTypeModificationType.STMR11, SoundTypeModificationType.STMR20, SoundTypeModificationType.STMR21,
				SoundTypeModificationType.STMR30, SoundTypeModificationType.STMR31, SoundTypeModificationType.STMR40, SoundTypeModificationType.STMR41 };
		}

		private int Applied(string key)
		{
			int steps;
			return _applied.TryGetValue(key, out steps) ? steps : 0;
		}

		public bool IsSoundTypeModificationPossible(string situationId, SoundTypeModificationType modification)
		{
			return Math.Abs(Applied(situationId + "." + modification)) < MaxSteps;
		}

		/// <summary>Each pair's first modification raises, the second lowers; the loudness (STMR10/11) and response
		/// (STMR30/31) modifications change the program's gain, the others are recorded.</summary>
		public void ApplySoundTypeModification(string situationId, SoundTypeModificationType modification, int steps)
		{
			string key = situationId + "." + modification;
			int allowed = Math.Min(steps, MaxSteps - Math.Abs(Applied(key)));
			if (allowed <= 0)
				return;
			_applied[key] = Applied(key) + allowed;
			if (modification <= SoundTypeModificationType.STMR11 || modification == SoundTypeModificationType.STMR30 || modification == SoundTypeModificationType.STMR31)
				_changeGain(IsRaising(modification) ? allowed : -allowed);
		}

		public IProblemInfo[] GetProblems(string situationId, ProgramTypeBaseType programType)
		{
			List<IProblemInfo> list = new List<IProblemInfo>();
			foreach (string p in _problems)
				list.Add(new Problem(p));
			return list.ToArray();
		}

		public ISolutionInfo[] GetSolutions(string problemId, string situationId)
		{
			string solution = problemId == "TooLoud" || problemId == "TooSharp" ? "LessGain" : "MoreGain";
			if (Math.Abs(Applied(situationId + "." + solution)) >= MaxSteps) {
				if (OnAFTDynamicHintOverride != null)
					OnAFTDynamicHintOverride(this, new AFTDynamicHintOverrideEventArgs("AFT.Hint.LimitReached", new[] { situationId }));
				return new ISolutionInfo[0];
			}
			return new ISolutionInfo[] { new Solution(solution, problemId) };
		}

		public bool IsSolutionPossible(string solutionId, string situationId, bool stepUp)
		{
			int applied = Applied(situationId + "." + solutionId);
			return stepUp ? applied < MaxSteps : applied > 0;
		}

		/// <summary>Applies a solution (negative steps undo it): one dB less or more gain in the program per step.</summary>
		public void ApplySolution(string solutionId, string situationId, int steps)
		{
			string key = situationId + "." + solutionId;
			int applied = Math.Max(0, Math.Min(MaxSteps, Applied(key) + steps));
			int change = applied - Applied(key);
			if (change == 0)
				return;
			_applied[key] = applied;
			_changeGain(solutionId == "LessGain" ? -change : change);
			if (OnAFTHiProposalHintOverride != null && applied >= MaxSteps)
				OnAFTHiProposalHintOverride(this, new AFTDynamicHintOverrideEventArgs("AFT.Hint.ConsiderOtherInstrument", new[] { situationId }));
		}

		/// <summary>What a solution changes: the gain of the program, by one dB per step.</summary>
		public System.Collections.Hashtable GetModificationDescription(string solutionId, string situationId, int steps)
		{
			System.Collections.Hashtable description = new System.Collections.Hashtable();
			int db = solutionId == "LessGain" ? -steps : steps;
			description["Program.Gain"] = new[] { (db > 0 ? "+" : string.Empty) + db + " dB" };
			return description;
		}

		public System.Collections.Hashtable GetModificationDescription(string situationId, SoundTypeModificationType modification)
		{
			return GetModificationDescription(IsRaising(modification) ? "MoreGain" : "LessGain", situationId, 1);
		}

		private static bool IsRaising(SoundTypeModificationType modification)
		{
			return ((int)modification - (int)SoundTypeModificationType.STMR10) % 2 == 0;
		}

		public ISoundTypeInfo[] SoundTypeInfos
		{
			get
			{
				List<ISoundTypeInfo> list = new List<ISoundTypeInfo>();
				foreach (ISituationInfo info in Listing())
					list.Add(GetSoundTypeInfo(info.SituationId));
				return list.ToArray();
			}
		}

		public ISoundTypeInfo GetSoundTypeInfo(string soundTypeId)
		{
			return Info(soundTypeId, false);
		}

		private class Problem : IProblemInfo
		{
			public Problem(string id) { ProblemId = id; }
			public string ProblemId { get; private set; }
		}

		private class Solution : ISolutionInfo
		{
			public Solution(string id, string problemId)
			{
				SolutionId = id;
				ProblemId = problemId;
			}

			public string SolutionId { get; private set; }
			public string ProblemId { get; private set; }
		}
	}
}
