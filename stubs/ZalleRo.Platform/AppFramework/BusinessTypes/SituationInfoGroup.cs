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
		public bool IsAvailable { get; set; }

		/// <summary>True when the situation is the head of this group or of one of its sub groups.</summary>
		public bool IsRepresentativeMember(string situationId)
		{
			if (HeadSituation != null && HeadSituation.SituationId == situationId)
				return true;
			foreach (ISituationInfoGroup sub in SubSituationGroup)
				if (sub.IsRepresentativeMember(situationId))
					return true;
			return false;
		}
	}
}
