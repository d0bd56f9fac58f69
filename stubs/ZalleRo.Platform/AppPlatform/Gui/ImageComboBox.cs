// Stand-in for the platform's image combo box: a combo box that draws each item's image from its image list before its text, or opens a drop-down container instead of its list.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ImageComboBox : ComboBox
	{
		private System.Windows.Forms.ImageList _imageList;
		private Color _disabledForeColor = SystemColors.GrayText;
		private DropDownContainer _dropDownContainer;

		public ImageComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public System.Windows.Forms.ImageList ImageList
		{
			get { return _imageList; }
			set { _imageList = value; Invalidate(); }
		}

		public Color DisabledForeColor
		{
			get { return _disabledForeColor; }
			set { _disabledForeColor = value; Invalidate(); }
		}

		/// <summary>Shown under the box in place of the item list.</summary>
		public DropDownContainer DropDownContainer
		{
			get { return _dropDownContainer; }
			set { _dropDownContainer = value; }
		}

		protected override void OnDropDown(EventArgs e)
		{
			base.OnDropDown(e);
			if (_dropDownContainer != null)
			{
				BeginInvoke(new MethodInvoker(delegate
				{
					DroppedDown = false;
					_dropDownContainer.ShowUnder(this);
				}));
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				object item = Items[e.Index];
				ImageComboBoxItem imageItem = item as ImageComboBoxItem;
				Rectangle rect = e.Bounds;
				int imageWidth = _imageList != null ? _imageList.ImageSize.Width : 0;
				if (imageItem != null && _imageList != null && imageItem.ImageIndex >= 0 && imageItem.ImageIndex < _imageList.Images.Count)
				{
					_imageList.Draw(e.Graphics, rect.X + 1, rect.Y + (rect.Height - _imageList.ImageSize.Height) / 2, imageItem.ImageIndex);
				}
				rect.X += imageWidth + 2;
				rect.Width -= imageWidth + 2;
				bool selected = (e.State & DrawItemState.Selected) != 0;
				Color fore = !Enabled ? _disabledForeColor : selected ? SystemColors.HighlightText
					: imageItem != null && !imageItem.ForeColor.IsEmpty ? imageItem.ForeColor : ForeColor;
				using (Font font = new Font(Font, imageItem != null && imageItem.Mark ? FontStyle.Bold : FontStyle.Regular))
				{
					TextRenderer.DrawText(e.Graphics, GetItemText(item), font, rect, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
