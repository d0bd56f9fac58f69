// Stand-in for the platform's tree list control, a DevExpress tree list.
namespace ZalleRo.AppPlatform.Gui
{
	public class TreeList : DevExpress.XtraTreeList.TreeList
	{
	}
}
