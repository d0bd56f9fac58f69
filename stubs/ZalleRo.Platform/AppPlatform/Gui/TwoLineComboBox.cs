// Stand-in for the platform's two-line combo box: a combo box whose items show their text on up to two lines.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class TwoLineComboBox : ComboBox
	{
		public TwoLineComboBox()
		{
			DrawMode = DrawMode.OwnerDrawVariable;
			ItemHeight = 2 * Font.Height + 2;
		}

		/// <summary>The items' height follows the font (Mono sizes the drop-down list by it).</summary>
		protected override void OnFontChanged(System.EventArgs e)
		{
			base.OnFontChanged(e);
			ItemHeight = 2 * Font.Height + 2;
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);
			e.ItemHeight = 2 * Font.Height + 2;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				bool selected = (e.State & DrawItemState.Selected) != 0;
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds,
					selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.WordBreak | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}
	}
}
