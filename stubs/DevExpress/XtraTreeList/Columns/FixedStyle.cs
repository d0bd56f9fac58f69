// Stand-in for DevExpress FixedStyle (the values the form resources hold).
namespace DevExpress.XtraTreeList.Columns
{
	public enum FixedStyle
	{
		None
	}
}
