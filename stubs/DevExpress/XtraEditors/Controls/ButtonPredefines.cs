// Stand-in for DevExpress ButtonPredefines (the kinds of editor button src/ and the form resources name).
namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines
	{
		Combo,
		Down,
		Up,
		Plus
	}
}
