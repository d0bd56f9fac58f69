// Stand-in for the platform's in-application help. No help files are installed: Show records the
// topic asked for; the help button shows for controls that enabled help.
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalleRo.AppFramework.Utils.InAppHelp
{
	public class Help
	{
		private static readonly HashSet<Control> _enabled = new HashSet<Control>();
		private static readonly string[] _languages = { "en" };

		protected Help()
		{
		}

		/// <summary>The topic of the last help request.</summary>
		public static string LastTopic { get; private set; }

		/// <summary>The languages that help is available in.</summary>
		public static string[] Languages
		{
			get { return _languages; }
		}

		public static void Show(string topic)
		{
			LastTopic = topic;
		}

		/// <summary>Shows the help of the control: its topic is the control's name.</summary>
		public static void Show(Control control)
		{
			LastTopic = control != null ? control.Name : null;
		}

		public static void Enable(Control control, bool enable)
		{
			if (enable)
				_enabled.Add(control);
			else
				_enabled.Remove(control);
		}

		public static bool IsEnabled(Control control)
		{
			return _enabled.Contains(control);
		}
	}
}
