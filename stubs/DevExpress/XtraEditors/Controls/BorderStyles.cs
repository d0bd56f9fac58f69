// Stand-in for DevExpress.XtraEditors.Controls.BorderStyles: the border of an editor or tree list.
namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles
	{
		Default,
		NoBorder,
		Simple,
		Flat,
		HotFlat,
		UltraFlat,
		Style3D,
		Office2003
	}
}
