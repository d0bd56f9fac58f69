// Stand-in for the platform's result of saving the configuration to one connected accessory.
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public interface ISaveConnectedAccessoryResult
	{
		AccTypeVersion AccTypeVersion { get; }
		string SerialNumber { get; }
		SaveConnectedAccessoryResultType ResultType { get; }
		AcPFirmwareUpdateRecommendation FirmwareUpdateRecommendation { get; }
		AcPFirmwareUpdateRecommendation UpdateRecommendation { get; }
		bool Considered { get; set; }
		System.Collections.Generic.IList<Warning> Warnings { get; }
		bool MayAddThisAccessoryType();
		void AddAndSynchonizeAccessory();
	}
}
