// Stand-in for the platform's image set proxy: an image set that shows the images of a shared set.
using System.ComponentModel;
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class ImageSetProxy : ImageSet
	{
		private readonly ImageSet _target;

		public ImageSetProxy(ImageSet target)
		{
			_target = target;
		}

		public ImageSetProxy(IContainer container, ImageSet target) : base(container)
		{
			_target = target;
		}

		public override ImageCollection Images
		{
			get { return _target.Images; }
		}

		public override Size ImageSize
		{
			get { return _target.ImageSize; }
			set { _target.ImageSize = value; }
		}

		public override Color TransparentColor
		{
			get { return _target.TransparentColor; }
			set { _target.TransparentColor = value; }
		}

		public override System.Windows.Forms.ImageList ImageList
		{
			get { return _target.ImageList; }
		}
	}
}
