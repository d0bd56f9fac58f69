// Stand-in for the platform's animation control. The animations sit in a resource library of the host that is not
// here, so the control plays a busy animation of its own while an animation (ResourceId) is chosen.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class AnimationControl : Control
	{
		private readonly Timer _timer = new Timer();
		private string _fileName;
		private int _resourceId = -1;
		private bool _autoPlay;
		private bool _transparent;
		private AVIFileType _aviFileType = AVIFileType.AVI;
		private int _frame;

		public AnimationControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			_timer.Interval = 100;
			_timer.Tick += delegate { _frame = (_frame + 1) % 12; Invalidate(); };
		}

		/// <summary>The library holding the animations.</summary>
		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; UpdatePlaying(); }
		}

		/// <summary>The animation in the library; -1 for none.</summary>
		public int ResourceId
		{
			get { return _resourceId; }
			set { _resourceId = value; UpdatePlaying(); }
		}

		public bool IsOpen
		{
			get { return !string.IsNullOrEmpty(_fileName) && _resourceId != -1; }
		}

		public bool AutoPlay
		{
			get { return _autoPlay; }
			set { _autoPlay = value; UpdatePlaying(); }
		}

		public bool Transparent
		{
			get { return _transparent; }
			set
			{
				_transparent = value;
				if (value) BackColor = Color.Transparent;
			}
		}

		public AVIFileType AVIFileType
		{
			get { return _aviFileType; }
			set { _aviFileType = value; }
		}

		private void UpdatePlaying()
		{
			_timer.Enabled = IsOpen && (_autoPlay || _aviFileType == AVIFileType.AVI);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!IsOpen) return;
			int size = Math.Min(Width, Height) - 4;
			if (size <= 4) return;
			Point center = new Point(Width / 2, Height / 2);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			for (int i = 0; i < 12; i++)
			{
				double angle = i * Math.PI / 6;
				int alpha = 255 - ((i - _frame + 12) % 12) * 18;
				int r = size / 2 - size / 10, dot = Math.Max(2, size / 8);
				using (Brush b = new SolidBrush(Color.FromArgb(alpha, ForeColor)))
				{
					e.Graphics.FillEllipse(b, center.X + (int)(r * Math.Cos(angle)) - dot / 2, center.Y + (int)(r * Math.Sin(angle)) - dot / 2, dot, dot);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
