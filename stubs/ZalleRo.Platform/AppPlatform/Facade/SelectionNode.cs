// Stand-in for the facade's selection node over the product data.
namespace ZalleRo.AppPlatform.Facade
{
	public partial class SelectionNode : ISelectionNode
	{
		private readonly HiSelectionNode _hiSelection = new HiSelectionNode();

		private readonly HIInfoToolTip _toolTip = new HIInfoToolTip();

		public IHIInfoToolTip GetHIInfoToolTip()
		{
			return _toolTip;
		}

		public IHiSelectionNode GetHiSelection()
		{
			return _hiSelection;
		}
	}
}
