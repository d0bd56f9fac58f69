// Stand-in for the platform's group of listening situations: a head situation with sub groups.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface ISituationInfoGroup
	{
		ISituationInfo HeadSituation { get; }
		ISituationInfoGroup[] SubSituationGroup { get; }
		bool IsAvailable { get; set; }
		bool IsRepresentativeMember(string situationId);
	}
}
