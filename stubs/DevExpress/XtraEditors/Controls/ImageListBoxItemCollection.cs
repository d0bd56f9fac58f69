// Stand-in for DevExpress.XtraEditors.Controls.ImageListBoxItemCollection: the items of an ImageListBoxControl.
namespace DevExpress.XtraEditors.Controls
{
	public class ImageListBoxItemCollection
	{
		private readonly ImageListBoxControl _owner;

		internal ImageListBoxItemCollection(ImageListBoxControl owner)
		{
			_owner = owner;
		}

		public int Add(object value, int imageIndex)
		{
			return _owner.BaseItems.Add(new ImageListBoxItem(value, imageIndex));
		}

		public void Clear()
		{
			_owner.BaseItems.Clear();
		}
	}
}
