// Stand-in for DevExpress.XtraEditors.SimpleButton: a push button, on a WinForms Button.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class SimpleButton : Button
	{
	}
}
