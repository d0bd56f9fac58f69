// Stand-in for DevExpress.Utils.Win.IPopupControl: an editor that shows a popup window.
using System.Windows.Forms;

namespace DevExpress.Utils.Win
{
	public interface IPopupControl
	{
		Control PopupWindow { get; }
	}
}
