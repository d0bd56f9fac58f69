// Stand-in for the platform's picture box: a WinForms picture box with rounded edges.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class PictureBox : System.Windows.Forms.PictureBox
	{
		private Size _edgeSize = new Size(8, 8);
		private RoundEdgeStyles _roundEdges = RoundEdgeStyles.None;
		private bool _roundBackground;
		private ImageDrawMode _imageDrawMode = ImageDrawMode.Centered;

		public Size EdgeSize
		{
			get { return _edgeSize; }
			set { _edgeSize = value; Invalidate(); }
		}

		public RoundEdgeStyles RoundEdges
		{
			get { return _roundEdges; }
			set { _roundEdges = value; Invalidate(); }
		}

		public bool RoundBackground
		{
			get { return _roundBackground; }
			set { _roundBackground = value; Invalidate(); }
		}

		public ImageDrawMode ImageDrawMode
		{
			get { return _imageDrawMode; }
			set
			{
				_imageDrawMode = value;
				SizeMode = value == ImageDrawMode.Stretched ? PictureBoxSizeMode.StretchImage
					: value == ImageDrawMode.Scale || value == ImageDrawMode.Cover ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.CenterImage;
			}
		}

		public void BeginInit()
		{
			((ISupportInitialize)this).BeginInit();
		}

		public void EndInit()
		{
			((ISupportInitialize)this).EndInit();
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (_roundEdges != RoundEdgeStyles.None && Width > 1 && Height > 1)
			{
				using (GraphicsPath path = PaintShapes.CreateRoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), _edgeSize, _roundEdges))
				{
					pe.Graphics.SetClip(path);
				}
			}
			base.OnPaint(pe);
			pe.Graphics.ResetClip();
		}
	}
}
