// Stand-in for DevExpress.XtraTreeList.SummaryItemType: the summary a column computes in a footer.
namespace DevExpress.XtraTreeList
{
	public enum SummaryItemType
	{
		None,
		Sum,
		Min,
		Max,
		Count,
		Average,
		Custom
	}
}
