// Stand-in for the platform's listening situation (sound type) known to the fine tuning.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface ISituationInfo
	{
		string SituationId { get; }
		bool IsSupported { get; }
		bool IsAddedItem { get; }
	}
}
