// Stand-in for DevExpress.XtraEditors.Controls.EditorButton: a button shown at the right of a button editor.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis)
		{
		}

		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
			Caption = string.Empty;
			Enabled = true;
			Visible = true;
			Width = -1;
		}

		public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
			HorzAlignment imageAlignment, Image image, KeyShortcut shortcut, AppearanceObject appearance)
			: this(kind)
		{
			Caption = caption;
			Width = width;
			Enabled = enabled;
			Visible = visible;
			IsLeft = isLeft;
			ImageAlignment = imageAlignment;
			Image = image;
			Shortcut = shortcut;
			Appearance = appearance;
		}

		public ButtonPredefines Kind { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
		public bool Enabled { get; set; }
		public bool Visible { get; set; }
		public bool IsLeft { get; set; }
		public HorzAlignment ImageAlignment { get; set; }
		public Image Image { get; set; }
		public KeyShortcut Shortcut { get; set; }
		public AppearanceObject Appearance { get; set; }

		/// <summary>The text a plain button shows for this kind.</summary>
		public string GetDisplayText()
		{
			// Real DevExpress buttons paint skin glyphs; here a button without caption gets a text
			// symbol, and kinds not listed, such as Search, Undo or Glyph, show three dots.
			if (!string.IsNullOrEmpty(Caption))
				return Caption;
			switch (Kind)
			{
				case ButtonPredefines.Up:
				case ButtonPredefines.SpinUp: return "\u25B2";
				case ButtonPredefines.Down:
				case ButtonPredefines.SpinDown:
				case ButtonPredefines.Combo:
				case ButtonPredefines.DropDown: return "\u25BC";
				case ButtonPredefines.Plus: return "+";
				case ButtonPredefines.Minus: return "-";
				case ButtonPredefines.Close:
				case ButtonPredefines.Delete:
				case ButtonPredefines.Clear: return "x";
				case ButtonPredefines.OK: return "OK";
				case ButtonPredefines.Left:
				case ButtonPredefines.SpinLeft: return "<";
				case ButtonPredefines.Right:
				case ButtonPredefines.SpinRight: return ">";
				default: return "...";
			}
		}
	}
}
