// Stand-in for the facade's hearing instrument selection: queries on the product data.
namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IHiSelectionNode
	{
	}
}
