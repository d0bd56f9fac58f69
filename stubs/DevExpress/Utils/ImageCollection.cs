// Stand-in for DevExpress.Utils.ImageCollection: a component holding a list of images, e.g. the state images of a tree list.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
	public class ImageCollection : Component, ISupportInitialize
	{
		private readonly List<Image> _images = new List<Image>();
		private ImageCollectionStreamer _imageStream;

		public ImageCollection()
		{
			ImageSize = new Size(16, 16);
		}

		public ImageCollection(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public List<Image> Images
		{
			get { return _images; }
		}

		public Size ImageSize { get; set; }

		public ImageCollectionStreamer ImageStream
		{
			get { return _imageStream; }
			set
			{
				_imageStream = value;
				_images.Clear();
				if (value != null)
					_images.AddRange(value.Images);
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
