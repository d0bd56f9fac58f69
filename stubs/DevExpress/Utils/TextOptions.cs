// Stand-in for DevExpress.Utils.TextOptions: alignment and wrapping of an appearance's text.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	/// <summary>
	/// GetFlags always adds EndEllipsis and NoPrefix. Default alignments give left and vertically
	/// centred text, and any WordWrap other than Wrap gives a single line.
	/// </summary>
	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }

		/// <summary>The TextFormatFlags that draw text with these options.</summary>
		public TextFormatFlags GetFlags()
		{
			TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
			switch (HAlignment)
			{
				case HorzAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
				case HorzAlignment.Far: flags |= TextFormatFlags.Right; break;
				default: flags |= TextFormatFlags.Left; break;
			}
			switch (VAlignment)
			{
				case VertAlignment.Top: flags |= TextFormatFlags.Top; break;
				case VertAlignment.Bottom: flags |= TextFormatFlags.Bottom; break;
				default: flags |= TextFormatFlags.VerticalCenter; break;
			}
			flags |= WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
			return flags;
		}
	}

	public enum WordWrap
	{
		Default,
		Wrap,
		NoWrap
	}
}
