// Stand-in for the platform's image set: a component holding a numbered list of images.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class ImageSet : Component
	{
		public class ImageCollection : Collection<Image>
		{
			private readonly ImageSet _owner;

			internal ImageCollection(ImageSet owner)
			{
				_owner = owner;
			}

			public new int Add(Image image)
			{
				base.Add(image);
				return Count - 1;
			}

			public void AddRange(Image[] images)
			{
				foreach (Image image in images) base.Add(image);
			}

			public void SetKeyName(int index, string name)
			{
				Image image = this[index];
				if (image != null) image.Tag = name;
			}

			protected override void InsertItem(int index, Image item)
			{
				base.InsertItem(index, item);
				_owner.ResetImageList();
			}

			protected override void SetItem(int index, Image item)
			{
				base.SetItem(index, item);
				_owner.ResetImageList();
			}

			protected override void RemoveItem(int index)
			{
				base.RemoveItem(index);
				_owner.ResetImageList();
			}

			protected override void ClearItems()
			{
				base.ClearItems();
				_owner.ResetImageList();
			}
		}

		private readonly ImageCollection _images;
		private Size _imageSize = new Size(16, 16);
		private Color _transparentColor = Color.Transparent;
		private System.Windows.Forms.ImageList _imageList;

		public ImageSet()
		{
			_images = new ImageCollection(this);
		}

		public ImageSet(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		public virtual ImageCollection Images
		{
			get { return _images; }
		}

		public virtual Size ImageSize
		{
			get { return _imageSize; }
			set { _imageSize = value; ResetImageList(); }
		}

		public virtual Color TransparentColor
		{
			get { return _transparentColor; }
			set { _transparentColor = value; ResetImageList(); }
		}

		/// <summary>The images as a WinForms image list of ImageSize; it follows the set as images are added.</summary>
		public virtual System.Windows.Forms.ImageList ImageList
		{
			get
			{
				if (_imageList == null)
				{
					_imageList = new System.Windows.Forms.ImageList();
					_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
					FillImageList();
				}
				return _imageList;
			}
		}

		internal void ResetImageList()
		{
			if (_imageList != null) FillImageList();
		}

		private void FillImageList()
		{
			_imageList.Images.Clear();
			_imageList.ImageSize = ImageSize;
			_imageList.TransparentColor = TransparentColor;
			foreach (Image image in Images)
			{
				_imageList.Images.Add(image ?? new Bitmap(ImageSize.Width, ImageSize.Height));
			}
		}
	}
}
