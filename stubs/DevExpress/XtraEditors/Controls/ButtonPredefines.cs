// Stand-in for DevExpress.XtraEditors.Controls.ButtonPredefines: the kind (and glyph) of an editor button.
namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines
	{
		Glyph,
		Close,
		Right,
		Left,
		Up,
		Down,
		OK,
		Plus,
		Minus,
		Undo,
		Redo,
		Delete,
		Ellipsis,
		Combo,
		DropDown,
		SpinUp,
		SpinDown,
		SpinRight,
		SpinLeft,
		Search,
		Clear
	}
}
