// Stand-in for DevExpress SummaryItemType (the values the form resources hold).
namespace DevExpress.XtraTreeList
{
	public enum SummaryItemType
	{
		None
	}
}
