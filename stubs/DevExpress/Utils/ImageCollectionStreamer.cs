// Stand-in for DevExpress.Utils.ImageCollectionStreamer: the images of an ImageCollection as designer resources keep them.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
	[Serializable]
	public class ImageCollectionStreamer
	{
		private readonly List<Image> _images = new List<Image>();

		public ImageCollectionStreamer()
		{
		}

		public ImageCollectionStreamer(IEnumerable<Image> images)
		{
			if (images != null)
				_images.AddRange(images);
		}

		public IList<Image> Images
		{
			get { return _images; }
		}
	}
}
