// Stand-in for the platform tree list's cell font style event handler.
namespace ZalleRo.AppPlatform.Gui
{
	public delegate void GetCustomCellFontStyleHandler(object sender, GetCustomCellFontStyleEventArgs e);
}
