// Stand-in for the platform's exchange of fitting data with other fitting applications (file or client blob).
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public interface ITransferFittingNode
	{
		ITransferFittingData TransferData { get; }
		TransferMappingHelper MappingHelper { get; }
		void SaveToFile(string fileName);
		void SaveToBlob();
		ITransferFittingData ReadFromFile(string path, string fileName);
		ITransferFittingData ReadFromBlob();
		void Reset();
	}
}
