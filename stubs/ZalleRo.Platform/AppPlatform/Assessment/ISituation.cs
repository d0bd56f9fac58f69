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
	}
}
