// Stand-in for the platform's audiological data of an instrument model.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IAudiologicalInfo
	{
		IAcousticalTransferInfo AcousticalTransferInfo { get; }
		IDiagnosticsInfo DiagnosticsInfo { get; }
	}
}
