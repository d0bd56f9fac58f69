// Stand-in for the platform's round button: a button drawn as a circle (or rounded rectangle) with its image scaled as SizeMode says.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class RoundButton : Button, ISupportInitialize
	{
		private bool _isCircle = true;
		private PictureBoxSizeMode _sizeMode = PictureBoxSizeMode.CenterImage;

		public bool IsCircle
		{
			get { return _isCircle; }
			set { _isCircle = value; Invalidate(); }
		}

		public PictureBoxSizeMode SizeMode
		{
			get { return _sizeMode; }
			set
			{
				_sizeMode = value;
				ImageSizeMode = value == PictureBoxSizeMode.StretchImage || value == PictureBoxSizeMode.Zoom ? ImageSizeMode.Zoom : ImageSizeMode.Normal;
			}
		}

		/// <summary>StretchImage stretches the image over the whole button, as a picture box does; the text lies on it.</summary>
		protected override bool ImageIsFace
		{
			get { return _sizeMode == PictureBoxSizeMode.StretchImage; }
		}

		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_isCircle && Width > 2 && Height > 2)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddEllipse(0, 0, Width - 1, Height - 1);
					e.Graphics.SetClip(path);
				}
				Size edgeSize = new Size(Width / 2, Height / 2);
				if (EdgeSize != edgeSize)
					EdgeSize = edgeSize;
			}
			base.OnPaint(e);
			e.Graphics.ResetClip();
		}
	}
}
