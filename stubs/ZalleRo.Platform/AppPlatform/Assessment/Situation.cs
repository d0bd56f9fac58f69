// Stand-in for one listening situation of a COSI session, kept in memory.
namespace ZalleRo.AppPlatform.Assessment
{
	public class Situation : ISituation
	{
		public Category Category { get; set; }
		public Priority Priority { get; set; }
		public string SituationDescription { get; set; } = string.Empty;
		public string SoundType { get; set; } = string.Empty;
		public string AudioSample { get; set; }
		public int DegreeOfChange { get; set; } = -1;
		public int FinalAbility { get; set; } = -1;

		/// <summary>True when nothing is entered: each value is as a new situation has it (no text counts as an empty one).</summary>
		public bool IsEmpty
		{
			get
			{
				return Category == Category.UnKnown && Priority == Priority.UnKnown && string.IsNullOrEmpty(SituationDescription)
					&& string.IsNullOrEmpty(SoundType) && string.IsNullOrEmpty(AudioSample) && DegreeOfChange == -1 && FinalAbility == -1;
			}
		}

		public Situation Clone()
		{
			return (Situation)MemberwiseClone();
		}
	}
}
