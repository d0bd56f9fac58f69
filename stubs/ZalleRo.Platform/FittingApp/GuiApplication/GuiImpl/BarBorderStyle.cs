// Stand-in for the host application's bar chart border styles.
namespace ZalleRo.FittingApp.GuiApplication.GuiImpl
{
	public enum BarBorderStyle
	{
		None,
		Single,
	}
}
