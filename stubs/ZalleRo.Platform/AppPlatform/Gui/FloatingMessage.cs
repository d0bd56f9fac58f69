// Stand-in for the platform's floating message: one floating window with an icon and a text, put beside a screen rectangle.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public static class FloatingMessage
	{
		private static FloatControl _window;
		private static Timer _closeTimer;

		public static void Show(string text, Rectangle exclude, bool autoClose)
		{
			Show(text, exclude, MessageBoxIcon.None, AnchorStyles.Bottom, autoClose, SystemColors.Info);
		}

		/// <summary>Shows the message; it closes by itself after 5 seconds.</summary>
		public static void Show(string text, Rectangle exclude, MessageBoxIcon icon, AnchorStyles anchor)
		{
			Show(text, exclude, icon, anchor, true, SystemColors.Info);
		}

		public static void Show(string text, Rectangle exclude, MessageBoxIcon icon, AnchorStyles anchor, bool autoClose)
		{
			Show(text, exclude, icon, anchor, autoClose, SystemColors.Info);
		}

		/// <summary>Shows text above or below (anchor Top or Bottom) the screen rectangle exclude; autoClose closes it after 5 seconds.</summary>
		public static void Show(string text, Rectangle exclude, MessageBoxIcon icon, AnchorStyles anchor, bool autoClose, Color backColor)
		{
			Close();
			_window = new FloatControl(null);
			_window.BackColor = backColor;
			_window.Text = icon == MessageBoxIcon.None ? text : IconText(icon) + " " + text;
			Size size = TextRenderer.MeasureText(_window.Text, _window.Font, new Size(400, int.MaxValue), TextFormatFlags.WordBreak);
			size = new Size(size.Width + 12, size.Height + 8);
			int y = (anchor & AnchorStyles.Bottom) != 0 ? exclude.Bottom + 2 : exclude.Top - size.Height - 2;
			_window.SetBounds(exclude.Left, y, size.Width, size.Height);
			_window.ShowFloating();
			if (autoClose)
			{
				_closeTimer = new Timer();
				_closeTimer.Interval = 5000;
				_closeTimer.Tick += delegate { Close(); };
				_closeTimer.Start();
			}
		}

		public static void Close()
		{
			if (_closeTimer != null)
			{
				_closeTimer.Dispose();
				_closeTimer = null;
			}
			if (_window != null)
			{
				_window.Dispose();
				_window = null;
			}
		}

		private static string IconText(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Error: return "\u2716";
				case MessageBoxIcon.Warning: return "\u26A0";
				default: return "\u2139";
			}
		}
	}
}
