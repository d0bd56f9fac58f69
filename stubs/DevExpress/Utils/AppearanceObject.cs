// Stand-in for DevExpress.Utils.AppearanceObject: colours, font and text options used to paint an element.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public class AppearanceObject
	{
		private Color _backColor = Color.Empty;
		private Color _foreColor = Color.Empty;
		private Font _font;

		public AppearanceObject()
		{
			Options = new AppearanceOptions();
			TextOptions = new TextOptions();
			BackColor2 = Color.Empty;
			BorderColor = Color.Empty;
		}

		public Color BackColor
		{
			get { return _backColor; }
			set { _backColor = value; Options.UseBackColor = !value.IsEmpty; }
		}

		public Color BackColor2 { get; set; }

		public Color ForeColor
		{
			get { return _foreColor; }
			set { _foreColor = value; Options.UseForeColor = !value.IsEmpty; }
		}

		public Color BorderColor { get; set; }

		/// <summary>The font; the default control font while none is set.</summary>
		public Font Font
		{
			get { return _font ?? Control.DefaultFont; }
			set { _font = value; Options.UseFont = value != null; }
		}

		public LinearGradientMode GradientMode { get; set; }

		public Image Image { get; set; }

		public AppearanceOptions Options { get; private set; }

		public TextOptions TextOptions { get; private set; }

		/// <summary>The back colour in use, or the fallback.</summary>
		public Color GetBackColor(Color fallback)
		{
			return Options.UseBackColor && !_backColor.IsEmpty ? _backColor : fallback;
		}

		/// <summary>The fore colour in use, or the fallback.</summary>
		public Color GetForeColor(Color fallback)
		{
			return Options.UseForeColor && !_foreColor.IsEmpty ? _foreColor : fallback;
		}

		/// <summary>The font in use, or the fallback.</summary>
		public Font GetFont(Font fallback)
		{
			return Options.UseFont && _font != null ? _font : fallback;
		}

		/// <summary>A string format with this appearance's alignment.</summary>
		public StringFormat GetStringFormat()
		{
			StringFormat format = new StringFormat();
			format.Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center
				: TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
			format.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near
				: TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
			if (TextOptions.WordWrap != WordWrap.Wrap)
				format.FormatFlags |= StringFormatFlags.NoWrap;
			return format;
		}

		/// <summary>Draws text in the bounds with this appearance's font and alignment.</summary>
		public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush brush)
		{
			using (StringFormat format = GetStringFormat())
				cache.Graphics.DrawString(text ?? string.Empty, GetFont(Control.DefaultFont), brush, bounds, format);
		}

		public void Assign(AppearanceObject source)
		{
			if (source == null)
				return;
			_backColor = source._backColor;
			_foreColor = source._foreColor;
			_font = source._font;
			BackColor2 = source.BackColor2;
			BorderColor = source.BorderColor;
			GradientMode = source.GradientMode;
			Image = source.Image;
			Options.UseBackColor = source.Options.UseBackColor;
			Options.UseForeColor = source.Options.UseForeColor;
			Options.UseFont = source.Options.UseFont;
			Options.UseBorderColor = source.Options.UseBorderColor;
			Options.UseTextOptions = source.Options.UseTextOptions;
			TextOptions.HAlignment = source.TextOptions.HAlignment;
			TextOptions.VAlignment = source.TextOptions.VAlignment;
			TextOptions.WordWrap = source.TextOptions.WordWrap;
		}
	}
}
