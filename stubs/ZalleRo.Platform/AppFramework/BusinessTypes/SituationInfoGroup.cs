// Stand-in for the platform's group of listening situations (sound types).
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class SituationInfoGroup : ISoundTypeInfoGroup
	{
		public SituationInfoGroup(ISituationInfo headSituation, ISituationInfoGroup[] subSituationGroup, bool isAvailable)
		{
			HeadSituation = headSituation;
			SubSituationGroup = subSituationGroup ?? new ISituationInfoGroup[0];
			IsAvailable = isAvailable;
		}

		public ISituationInfo HeadSituation { get; private set; }
		public ISituationInfoGroup[] SubSituationGroup { get; private set; }
		public bool IsAvailable { get; private set; }
	}
}
