// Stand-in for the platform's in-situ node of a fitting: audiometry through the instrument, feedback manager.
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IInSituNode
	{
		IFeedbackManagerNode FeedbackManagerNode { get; }
		ISignalGeneratorNode GetSignalGeneratorNode();
		ITwoAssociationArray ConvertDbSpl2DbHl(ITwoAssociationArray responseDbSpl, InSituMeasurement coupling, Vent vent);
		bool IsAudiogramMeasurementComplete(AudiogramMeasurementType type);
		bool UseInsituAudiograms();
	}
}
