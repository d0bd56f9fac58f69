// Stand-in for the facade's selection node: instrument selection and product tool tips.
namespace ZalleRo.AppPlatform.Facade
{
	public partial interface ISelectionNode
	{
		IHiSelectionNode GetHiSelection();
		IHIInfoToolTip GetHIInfoToolTip();
	}
}
