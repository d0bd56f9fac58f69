// Stand-in for the platform's tree list cell colour query handler.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void GetCustomCellColorHandler(object sender, GetCustomCellColorEventArgs e);
}
