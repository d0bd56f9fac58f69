// Stand-in for DevExpress.XtraBars.BarItemPaintStyle: what a bar item link shows.
namespace DevExpress.XtraBars
{
	public enum BarItemPaintStyle
	{
		Standard,
		Caption,
		CaptionInMenu,
		CaptionGlyph
	}
}
