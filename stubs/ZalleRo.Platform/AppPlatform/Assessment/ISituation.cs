// Stand-in for one listening situation of a COSI session.
namespace ZalleRo.AppPlatform.Assessment
{
	public interface ISituation
	{
		Category Category { get; set; }
		Priority Priority { get; set; }
		string SituationDescription { get; set; }
		string SoundType { get; set; }
		string AudioSample { get; set; }
		/// <summary>The outcome answers: degree of change and final ability, 0 (worse / hardly ever) to 4; -1 when not answered.</summary>
		int DegreeOfChange { get; set; }
		int FinalAbility { get; set; }
	}
}
