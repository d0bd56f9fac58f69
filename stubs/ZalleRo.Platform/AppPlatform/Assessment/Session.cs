// Stand-in for a COSI session kept in memory. The proposed gain and compression follow a simple rule:
// less experienced clients and clients used to linear processing start lower.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalleRo.AppPlatform.Assessment
{
	public class Session : ISession
	{
		public const string UndefinedSoundType = "Undefined";

		private List<Situation> _situations = new List<Situation>();

		public Session()
		{
			EstablishedTime = DateTime.Now;
			Notes = string.Empty;
		}

		public string Notes { get; set; }
		public DateTime EstablishedTime { get; set; }
		public DateTime OutcomeAssessedTime { get; set; }
		public HIExperience HIExperience { get; set; }
		public SignalProcessingType SignalProcessingType { get; set; }

		public ISituation[] GetSituations()
		{
			return _situations.ToArray();
		}

		public ISituation CreateSituation()
		{
			Situation situation = new Situation();
			_situations.Add(situation);
			return situation;
		}

		/// <summary>Percent of the full gain: 80 for new users up to 100 for long-time users.</summary>
		public int GetExperienceLevel(HIExperience experience)
		{
			switch (experience)
			{
				case HIExperience.ZeroToSixMonths: return 80;
				case HIExperience.SixMonthsToThreeYears: return 90;
				case HIExperience.ThreeYearsToSixYears: return 95;
				default: return 100;
			}
		}

		/// <summary>Percent of the full compression: lower for users of linear instruments, more so the longer they used them.</summary>
		public int GetGlobalDegreeOfCompression(SignalProcessingType signalProcessing, HIExperience experience)
		{
			if (signalProcessing != SignalProcessingType.Linear)
				return 100;
			return experience >= HIExperience.ThreeYearsToSixYears ? 70 : 85;
		}

		public string[] GetSoundTypeSelections(bool definedOnly, bool distinct)
		{
			IEnumerable<string> types = _situations.Select(s => s.SoundType);
			if (definedOnly)
				types = types.Where(t => !string.IsNullOrEmpty(t) && t != UndefinedSoundType);
			if (distinct)
				types = types.Distinct();
			return types.ToArray();
		}

		/// <summary>The situations up to the last one with an entry: the empty rows that the needs screen adds after them count as none.</summary>
		internal List<Situation> EnteredSituations()
		{
			return _situations.Take(_situations.FindLastIndex(s => !s.IsEmpty) + 1).ToList();
		}

		/// <summary>True when the other session holds the same answers (times, experience, processing, notes and entered situations).</summary>
		public bool SameAs(Session other)
		{
			List<Situation> situations = EnteredSituations(), others = other.EnteredSituations();
			return other.Notes == Notes && other.EstablishedTime == EstablishedTime && other.OutcomeAssessedTime == OutcomeAssessedTime
				&& other.HIExperience == HIExperience && other.SignalProcessingType == SignalProcessingType
				&& others.Count == situations.Count
				&& situations.Zip(others, (a, b) => a.Category == b.Category && a.Priority == b.Priority
					&& a.SituationDescription == b.SituationDescription && a.SoundType == b.SoundType && a.AudioSample == b.AudioSample
					&& a.DegreeOfChange == b.DegreeOfChange && a.FinalAbility == b.FinalAbility).All(same => same);
		}

		public Session Clone()
		{
			Session copy = (Session)MemberwiseClone();
			copy._situations = _situations.Select(s => s.Clone()).ToList();
			return copy;
		}
	}
}
