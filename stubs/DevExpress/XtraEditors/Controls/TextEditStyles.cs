// Stand-in for DevExpress.XtraEditors.Controls.TextEditStyles: whether the text of an editor can be typed.
namespace DevExpress.XtraEditors.Controls
{
	public enum TextEditStyles
	{
		Standard,
		DisableTextEditor,
		HideTextEditor
	}
}
