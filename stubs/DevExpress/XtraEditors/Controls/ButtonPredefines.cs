// Stand-in for DevExpress ButtonPredefines (the values the form resources hold).
namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines
	{
		Combo
	}
}
