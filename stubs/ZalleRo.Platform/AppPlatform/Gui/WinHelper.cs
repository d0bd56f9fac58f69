// Stand-in for the platform's window helper: lets the message loop catch up.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public static class WinHelper
	{
		/// <summary>Processes the window messages waiting in the queue (paints, and with includeInput also mouse and keys; here all of them).</summary>
		public static void ProcessPendingMessages(bool includeInput)
		{
			Application.DoEvents();
		}
	}
}
