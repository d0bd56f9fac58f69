// Stand-in for the platform tree list's cell colour event handler.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void GetCustomCellColorHandler(object sender, GetCustomCellColorEventArgs e);
}
