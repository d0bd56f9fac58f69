// Stand-in for the platform's combo box: a WinForms combo box with border colours and a drop-down as wide as its longest item
// (items of the font's height unless drawn by the owner, as on Windows).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ComboBox : System.Windows.Forms.ComboBox, ISupportInitialize
	{
		private Color _borderColor = Color.Gray;
		private Color _disabledBackColor = SystemColors.Control;
		private Color _dropDownButtonColor = SystemColors.Control;

		public Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
		}

		public Color DisabledBackColor
		{
			get { return _disabledBackColor; }
			set { _disabledBackColor = value; Invalidate(); }
		}

		public Color DropDownButtonColor
		{
			get { return _dropDownButtonColor; }
			set { _dropDownButtonColor = value; Invalidate(); }
		}

		/// <summary>
		/// The height of an item. As on Windows, a combo box that draws its items itself (DrawMode Normal) keeps the
		/// height of its font, whatever is set; Mono's would take the set height and cut the items' text away.
		/// </summary>
		public new int ItemHeight
		{
			get { return base.ItemHeight; }
			set
			{
				if (DrawMode != DrawMode.Normal)
					base.ItemHeight = value;
			}
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}

		/// <summary>Widens the drop-down list to its widest item.</summary>
		public void SetAutoDropDownWidth()
		{
			int width = Width;
			foreach (object item in Items)
			{
				int w = TextRenderer.MeasureText(GetItemText(item), Font).Width + SystemInformation.VerticalScrollBarWidth + 4;
				if (w > width) width = w;
			}
			DropDownWidth = width;
		}
	}
}
