// Stand-in for the platform's splash screen that the host shows while the module starts.
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public static class SplashScreen
	{
		private static Form _splashForm;
		private static Label _statusLabel;
		private static bool _showProgress = true;

		/// <summary>The splash window; null when none is shown.</summary>
		public static Form SplashForm
		{
			get { return _splashForm; }
		}

		public static string Status { get; private set; }

		/// <summary>Whether the status line shows; hidden while a message box is open over the splash.</summary>
		public static bool ShowProgress
		{
			get { return _showProgress; }
			set
			{
				_showProgress = value;
				if (_statusLabel != null)
					_statusLabel.Visible = value;
			}
		}

		public static void ShowForm(string title)
		{
			if (_splashForm != null)
				return;
			_splashForm = new Form();
			_splashForm.FormBorderStyle = FormBorderStyle.FixedDialog;
			_splashForm.StartPosition = FormStartPosition.CenterScreen;
			_splashForm.ControlBox = false;
			_splashForm.Text = title;
			_splashForm.Width = 400;
			_splashForm.Height = 120;
			_statusLabel = new Label();
			_statusLabel.Dock = DockStyle.Bottom;
			_statusLabel.Text = Status;
			_statusLabel.Visible = _showProgress;
			_splashForm.Controls.Add(_statusLabel);
			_splashForm.Show();
			_splashForm.Refresh();
		}

		public static void SetStatus(string status)
		{
			Status = status;
			if (_statusLabel != null)
			{
				_statusLabel.Text = status;
				_statusLabel.Refresh();
			}
		}

		public static void CloseForm()
		{
			if (_splashForm != null)
			{
				_splashForm.Close();
				_splashForm.Dispose();
				_splashForm = null;
				_statusLabel = null;
			}
		}

		/// <summary>Waits for the splash thread; this splash runs on the GUI thread, so there is none to wait for.</summary>
		public static bool JoinThread(int millisecondsTimeout)
		{
			return true;
		}
	}
}
