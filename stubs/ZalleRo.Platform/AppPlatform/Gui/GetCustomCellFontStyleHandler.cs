// Stand-in for the platform's tree list cell font query handler.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void GetCustomCellFontStyleHandler(object sender, GetCustomCellFontStyleEventArgs e);
}
