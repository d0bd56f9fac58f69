// Stand-in for DevExpress.XtraEditors.Controls.ImageListBoxItem: an item of an ImageListBoxControl, its value and image index.
namespace DevExpress.XtraEditors.Controls
{
	public class ImageListBoxItem
	{
		public ImageListBoxItem(object value, int imageIndex)
		{
			Value = value;
			ImageIndex = imageIndex;
		}

		public object Value { get; set; }
		public int ImageIndex { get; set; }

		public override string ToString()
		{
			return Value != null ? Value.ToString() : string.Empty;
		}
	}
}
