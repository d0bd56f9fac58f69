// Stand-in for the platform's acoustic transfer functions measured on the client.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum AcousticTransferFunctionType
	{
		RECD,
		OEG,
	}
}
