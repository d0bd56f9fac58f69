// Stand-in for the platform's in-application help. The help viewer is the host's: no help files are
// installed, and Show opens a plain window of its own that names the topic asked for. The help button
// shows for controls that enabled help.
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

		/// <summary>The help viewer's window while it is open.</summary>
		public static Form Viewer { get; private set; }

		/// <summary>Shows the topic in the help viewer's window, which opens (or comes to the front) for it.</summary>
		public static void Show(string topic)
		{
			LastTopic = topic;
			if (Viewer == null || Viewer.IsDisposed)
			{
				Viewer = new Form { Text = "Help", Size = new System.Drawing.Size(500, 300), StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false };
				Viewer.Controls.Add(new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true });
				Viewer.FormClosed += (sender, e) => Viewer = null;
			}
			Viewer.Text = "Help - " + topic;
			Viewer.Controls[0].Text = "Help topic: " + topic;
			Viewer.Show();
			Viewer.Activate();
		}

		/// <summary>Shows the help of the control: its topic is the control's name.</summary>
		public static void Show(Control control)
		{
			Show(control != null ? control.Name : null);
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
