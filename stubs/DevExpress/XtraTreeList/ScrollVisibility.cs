// Stand-in for DevExpress ScrollVisibility (the values the form resources hold).
namespace DevExpress.XtraTreeList
{
	public enum ScrollVisibility
	{
		Auto
	}
}
