// Stand-in for the GUI events capturer's captured event: the message and the control it was sent to.
using System.Windows.Forms;

namespace ZalleRo.AppFramework.Utils.CommonTools
{
	public class GEC_EventInfo
	{
		public GEC_MessageInfo message;
		public Control control;
	}
}
