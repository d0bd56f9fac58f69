// Stand-in for DevExpress.XtraEditors.ImageListBoxControl: a list box whose items show images of an image list, on a WinForms ListBox.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public class ImageListBoxControl : ListBox, ISupportInitialize
	{
		private readonly ImageListBoxItemCollection _items;
		private int _hotIndex = -1;

		public ImageListBoxControl()
		{
			_items = new ImageListBoxItemCollection(this);
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public new ImageListBoxItemCollection Items
		{
			get { return _items; }
		}

		public ImageList ImageList { get; set; }
		public HorzAlignment GlyphAlignment { get; set; }
		public bool HotTrackItems { get; set; }

		/// <summary>When hot tracking, whether the item under the mouse becomes selected.</summary>
		public bool SetSelectedIndexOnHotTrack { get; set; }

		/// <summary>
		/// Only NoBorder reads back as set in this stub: every other BorderStyles value becomes a
		/// FixedSingle border and reads back as Default, whereas DevExpress returns the value that
		/// was assigned.
		/// </summary>
		public new BorderStyles BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
			set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		void ISupportInitialize.BeginInit()
		{
			BeginUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			EndUpdate();
		}

		internal ObjectCollection BaseItems
		{
			get { return base.Items; }
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!HotTrackItems)
				return;
			int index = IndexFromPoint(e.Location);
			if (index == _hotIndex)
				return;
			_hotIndex = index;
			if (SetSelectedIndexOnHotTrack && index >= 0)
				SelectedIndex = index;
			Invalidate();
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			_hotIndex = -1;
			Invalidate();
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			if (e.Index < 0 || e.Index >= base.Items.Count)
				return;
			e.DrawBackground();
			if (e.Index == _hotIndex && (e.State & DrawItemState.Selected) == 0)
			{
				using (Brush hot = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight)))
					e.Graphics.FillRectangle(hot, e.Bounds);
			}
			ImageListBoxItem item = base.Items[e.Index] as ImageListBoxItem;
			Rectangle textBounds = e.Bounds;
			if (item != null && ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
			{
				Image image = ImageList.Images[item.ImageIndex];
				int x = GlyphAlignment == HorzAlignment.Center ? e.Bounds.Left + (e.Bounds.Width - image.Width) / 2
					: GlyphAlignment == HorzAlignment.Far ? e.Bounds.Right - image.Width : e.Bounds.Left;
				e.Graphics.DrawImage(image, x, e.Bounds.Top + (e.Bounds.Height - image.Height) / 2, image.Width, image.Height);
				textBounds = new Rectangle(e.Bounds.Left + image.Width + 2, e.Bounds.Top, e.Bounds.Width - image.Width - 2, e.Bounds.Height);
			}
			if (item != null && item.Value != null)
				TextRenderer.DrawText(e.Graphics, item.Value.ToString(), e.Font, textBounds, e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			e.DrawFocusRectangle();
		}
	}
}
