// Stand-in for the platform's remote control feature: the remote controls an instrument accepts.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IRemoteControlA : IHIFeature
	{
		IIntArrayParam AcceptedSerialNumbers { get; }
		void SetIntoLearningMode(bool learning);
		bool RecordedSerialNumber(ref int serialNumber);
		bool RecordedSerialNumber(ref uint serialNumber);
	}
}
