// Stand-in for DevExpress.XtraBars.BarLinkUserDefines: which link settings differ from the item's.
namespace DevExpress.XtraBars
{
	public enum BarLinkUserDefines
	{
		None,
		Caption,
		Glyph,
		PaintStyle,
		Width
	}
}
