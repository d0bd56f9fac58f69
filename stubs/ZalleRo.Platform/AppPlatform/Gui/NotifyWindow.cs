// Stand-in for the platform's notification window: a small window with a title and a message that appears in the
// lower right corner of a frame rectangle and closes itself after WaitTime milliseconds or on a click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class NotifyWindow : Form
	{
		private readonly string _title;
		private readonly string _message;
		private readonly Timer _timer = new Timer();

		public NotifyWindow(string message) : this("", message)
		{
		}

		public NotifyWindow(string title, string message)
		{
			_title = title ?? "";
			_message = message ?? "";
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
			BackColor = SystemColors.Info;
			ForeColor = SystemColors.InfoText;
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			_timer.Tick += delegate { Close(); };
			Click += delegate { Close(); };
		}

		/// <summary>Screen rectangle in whose lower right corner the window appears.</summary>
		public Rectangle FrameRectangle { get; set; } = Rectangle.Empty;

		/// <summary>Milliseconds until the window closes.</summary>
		public int WaitTime { get; set; } = 5000;

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>Shows the window; it closes after WaitTime.</summary>
		public void Notify()
		{
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				Size title = TextRenderer.MeasureText(_title, bold, new Size(280, int.MaxValue), TextFormatFlags.WordBreak);
				Size message = TextRenderer.MeasureText(_message, Font, new Size(280, int.MaxValue), TextFormatFlags.WordBreak);
				Size = new Size(Math.Max(200, Math.Max(title.Width, message.Width) + 20), title.Height + message.Height + 24);
			}
			Rectangle frame = FrameRectangle.IsEmpty ? Screen.PrimaryScreen.WorkingArea : FrameRectangle;
			Location = new Point(frame.Right - Width - 8, frame.Bottom - Height - 8);
			_timer.Interval = Math.Max(1, WaitTime);
			_timer.Start();
			Show();
		}

		/// <summary>Shows the window from the message loop, without holding up the caller.</summary>
		public void AsyncNotify()
		{
			if (IsHandleCreated) BeginInvoke(new MethodInvoker(Notify));
			else
			{
				Timer start = new Timer();
				start.Interval = 1;
				start.Tick += delegate { start.Dispose(); Notify(); };
				start.Start();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
			int y = 8;
			if (_title.Length > 0)
			{
				using (Font bold = new Font(Font, FontStyle.Bold))
				{
					Rectangle r = new Rectangle(10, y, Width - 20, bold.Height * 3);
					TextRenderer.DrawText(e.Graphics, _title, bold, r, ForeColor, TextFormatFlags.WordBreak);
					y += TextRenderer.MeasureText(_title, bold, new Size(Width - 20, int.MaxValue), TextFormatFlags.WordBreak).Height + 4;
				}
			}
			TextRenderer.DrawText(e.Graphics, _message, Font, new Rectangle(10, y, Width - 20, Height - y - 4), ForeColor, TextFormatFlags.WordBreak);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
