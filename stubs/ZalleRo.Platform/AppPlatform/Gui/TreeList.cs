// Stand-in for the platform's tree list: the tree list that asks, for each cell it paints, for the cell's back colour,
// fore colour and font style (GetCustomCellBackColor, GetCustomCellForeColor, GetCustomCellFontStyle), highlights the
// node under the mouse and has one selected node.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZalleRo.AppPlatform.Gui
{
	public class TreeList : DevExpress.XtraTreeList.TreeList
	{
		private readonly Dictionary<KeyValuePair<Font, FontStyle>, Font> _fonts = new Dictionary<KeyValuePair<Font, FontStyle>, Font>();

		public event GetCustomCellColorHandler GetCustomCellBackColor;
		public event GetCustomCellColorHandler GetCustomCellForeColor;
		public event GetCustomCellFontStyleHandler GetCustomCellFontStyle;

		private TreeListNode _hoverNode;
		private bool _hoverNodeEnabled = true;

		/// <summary>The selected node: the focused one while it is selected; setting it selects and focuses it,
		/// setting null only clears the selection.</summary>
		public TreeListNode SelectedNode
		{
			get { return FocusedNode != null && Selection.Contains(FocusedNode) ? FocusedNode : null; }
			set
			{
				Selection.Clear();
				if (value == null) return;
				Selection.Add(value);
				FocusedNode = value;
			}
		}

		/// <summary>The node under the mouse, drawn highlighted.</summary>
		public TreeListNode HoverNode
		{
			get { return _hoverNode; }
			set
			{
				if (value == _hoverNode) return;
				_hoverNode = value;
				Invalidate();
			}
		}

		public bool HoverNodeEnabled
		{
			get { return _hoverNodeEnabled; }
			set { _hoverNodeEnabled = value; if (!value) HoverNode = null; }
		}

		public Color HeaderForeColor
		{
			get { return Appearance.HeaderPanel.GetForeColor(ForeColor); }
			set { Appearance.HeaderPanel.ForeColor = value; Invalidate(); }
		}

		/// <summary>Font style of the column headers.</summary>
		public FontStyle HeaderFontStyle
		{
			get { return Appearance.HeaderPanel.GetFont(Font).Style; }
			set { Appearance.HeaderPanel.Font = FontWithStyle(Font, value); Invalidate(); }
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_hoverNodeEnabled) HoverNode = CalcHitInfo(e.Location).Node;
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			HoverNode = null;
		}

		protected override void OnNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
		{
			base.OnNodeCellStyle(e);
			if (_hoverNodeEnabled && e.Node == _hoverNode && _hoverNode != null && !Selection.Contains(e.Node))
			{
				e.Appearance.BackColor = Color.FromArgb(229, 243, 255);
			}
			if (GetCustomCellBackColor != null)
			{
				GetCustomCellColorEventArgs back = new GetCustomCellColorEventArgs(e.Node, e.Column, e.Appearance.GetBackColor(Color.Empty));
				GetCustomCellBackColor(this, back);
				if (!back.Color.IsEmpty) e.Appearance.BackColor = back.Color;
			}
			if (GetCustomCellForeColor != null)
			{
				GetCustomCellColorEventArgs fore = new GetCustomCellColorEventArgs(e.Node, e.Column, e.Appearance.GetForeColor(ForeColor));
				GetCustomCellForeColor(this, fore);
				if (!fore.Color.IsEmpty) e.Appearance.ForeColor = fore.Color;
			}
			if (GetCustomCellFontStyle != null)
			{
				Font font = e.Appearance.GetFont(Font);
				GetCustomCellFontStyleEventArgs style = new GetCustomCellFontStyleEventArgs(e.Node, e.Column, font.Style);
				GetCustomCellFontStyle(this, style);
				if (style.FontStyle != font.Style) e.Appearance.Font = FontWithStyle(font, style.FontStyle);
			}
		}

		private Font FontWithStyle(Font font, FontStyle style)
		{
			KeyValuePair<Font, FontStyle> key = new KeyValuePair<Font, FontStyle>(font, style);
			Font result;
			if (!_fonts.TryGetValue(key, out result))
			{
				result = new Font(font, style);
				_fonts[key] = result;
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (Font font in _fonts.Values) font.Dispose();
				_fonts.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
