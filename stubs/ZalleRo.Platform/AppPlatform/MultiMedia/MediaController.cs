// Stand-in for the platform's media error display.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.MultiMedia
{
	public static class MediaController
	{
		/// <summary>Shows a media error; a null exception means no media could be loaded.</summary>
		public static void DisplayMediaControllerException(Exception exception)
		{
			string text = exception != null ? exception.Message : "Media.NotAvailable";
			Trace.WriteLine(text, "MediaController");
			MessageBox.Show(text, "Media", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
