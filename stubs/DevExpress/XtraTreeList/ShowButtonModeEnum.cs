// Stand-in for DevExpress ShowButtonModeEnum (the values the form resources hold).
namespace DevExpress.XtraTreeList
{
	public enum ShowButtonModeEnum
	{
		Default
	}
}
