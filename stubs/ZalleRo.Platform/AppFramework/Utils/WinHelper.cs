// Stand-in for the framework's window helpers.
using System.Windows.Forms;

namespace ZalleRo.AppFramework.Utils
{
	public static class WinHelper
	{
		/// <summary>Lets the UI thread handle the window messages waiting in its queue (all of them, or paint only).</summary>
		public static void ProcessPendingMessages(bool allMessages)
		{
			if (allMessages)
			{
				Application.DoEvents();
				return;
			}
			foreach (Form form in Application.OpenForms)
				form.Update();
		}
	}
}
