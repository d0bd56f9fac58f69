// Stand-in for the facade's hearing instrument selection over the product data.
namespace ZalleRo.AppPlatform.Facade
{
	public partial class HiSelectionNode : IHiSelectionNode
	{
	}
}
