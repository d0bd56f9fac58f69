// Stand-in for the platform's image combo box item: text, the index of its image, a mark (drawn bold), a colour and a tag.
using System.Drawing;

namespace ZalleRo.AppPlatform.Gui
{
	public class ImageComboBoxItem
	{
		public ImageComboBoxItem(string text, int imageIndex)
			: this(text, imageIndex, false, Color.Empty, null)
		{
		}

		public ImageComboBoxItem(string text, int imageIndex, bool mark)
			: this(text, imageIndex, mark, Color.Empty, null)
		{
		}

		public ImageComboBoxItem(string text, int imageIndex, bool mark, Color foreColor, object tag)
		{
			Text = text;
			ImageIndex = imageIndex;
			Mark = mark;
			ForeColor = foreColor;
			Tag = tag;
		}

		public string Text { get; set; }

		public int ImageIndex { get; set; }

		public bool Mark { get; set; }

		public Color ForeColor { get; set; }

		public object Tag { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}
}
