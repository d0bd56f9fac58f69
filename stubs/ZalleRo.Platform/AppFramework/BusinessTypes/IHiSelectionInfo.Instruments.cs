// Stand-in for the instrument side of the platform's product data of a hearing instrument model.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial interface IHiSelectionInfo
	{
		AcousticalCouplingParametersInfo AcousticalCouplingParametersInfo { get; }
	}
}
