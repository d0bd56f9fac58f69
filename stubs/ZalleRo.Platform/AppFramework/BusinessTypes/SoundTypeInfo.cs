// Stand-in for the platform's sound type with its spectrum. Whether the fitted model supports it is set by the
// sound type tuning that lists it; an item added to a group is an alias of the group's sound type.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class SoundTypeInfo : ISoundTypeInfo
	{
		public SoundTypeInfo(string situationId, SoundTypeData soundTypeData, bool isAddedItem)
		{
			SituationId = situationId;
			SoundTypeData = soundTypeData;
			IsAddedItem = isAddedItem;
			IsSupported = true;
		}

		public string SituationId { get; private set; }
		public SoundTypeData SoundTypeData { get; private set; }
		public bool IsSupported { get; set; }
		public bool IsAddedItem { get; private set; }
		public bool IsAlias { get { return IsAddedItem; } }
	}
}
