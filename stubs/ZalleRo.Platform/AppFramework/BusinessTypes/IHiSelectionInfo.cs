// Stand-in for the platform's product data of a hearing instrument model.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public partial interface IHiSelectionInfo
	{
	}
}
