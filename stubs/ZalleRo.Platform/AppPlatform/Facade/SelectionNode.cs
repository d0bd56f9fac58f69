// Stand-in for the facade's selection node over the product data.
namespace ZalleRo.AppPlatform.Facade
{
	public partial class SelectionNode : ISelectionNode
	{
		private readonly HiSelectionNode _hiSelection = new HiSelectionNode();

		public IHiSelectionNode GetHiSelection()
		{
			return _hiSelection;
		}
	}
}
