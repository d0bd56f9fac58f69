// Stand-in for the platform's sound type with its spectrum.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class SoundTypeInfo : ISoundTypeInfo
	{
		public SoundTypeInfo(string situationId, SoundTypeData soundTypeData, bool isAddedItem)
		{
			SituationId = situationId;
			SoundTypeData = soundTypeData;
			IsAddedItem = isAddedItem;
		}

		public string SituationId { get; private set; }
		public SoundTypeData SoundTypeData { get; private set; }
		public bool IsSupported { get { return true; } }
		public bool IsAddedItem { get; private set; }
		public bool IsAlias { get { return false; } }
	}
}
