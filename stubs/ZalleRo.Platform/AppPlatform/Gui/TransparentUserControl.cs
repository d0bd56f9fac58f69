// Stand-in for the platform's transparent user control: a user control whose background shows its parent.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class TransparentUserControl : System.Windows.Forms.UserControl
	{
		public TransparentUserControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
			BackColor = Color.Transparent;
		}
	}
}
