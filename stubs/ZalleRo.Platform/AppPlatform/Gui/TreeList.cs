// Stand-in for the platform's tree list: a DevExpress tree list with a selected node, a hover node, a header font style
// and per-cell colour and font style events.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZalleRo.AppPlatform.Gui
{
	public class TreeList : DevExpress.XtraTreeList.TreeList
	{
		private TreeListNode _hoverNode;

		public event GetCustomCellFontStyleHandler GetCustomCellFontStyle;
		public event GetCustomCellColorHandler GetCustomCellForeColor;
		public event GetCustomCellColorHandler GetCustomCellBackColor;

		public TreeList()
		{
			HoverNodeEnabled = true;
		}

		/// <summary>The selected node: the focused one.</summary>
		public TreeListNode SelectedNode
		{
			get { return FocusedNode; }
			set { FocusedNode = value; }
		}

		/// <summary>The node under the mouse, while hovering is enabled.</summary>
		public TreeListNode HoverNode
		{
			get { return _hoverNode; }
			set
			{
				if (_hoverNode == value)
					return;
				_hoverNode = value;
				Invalidate();
			}
		}

		public bool HoverNodeEnabled { get; set; }

		public FontStyle HeaderFontStyle
		{
			get { return Appearance.HeaderPanel.Font.Style; }
			set { Appearance.HeaderPanel.Font = new Font(Appearance.HeaderPanel.Options.UseFont ? Appearance.HeaderPanel.Font : Font, value); }
		}

		public Color HeaderForeColor
		{
			get { return Appearance.HeaderPanel.ForeColor; }
			set { Appearance.HeaderPanel.ForeColor = value; }
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (HoverNodeEnabled)
				HoverNode = CalcHitInfo(e.Location).Node;
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			HoverNode = null;
		}

		/// <summary>Asks the cell colour and font style events, and underlines the hover node.</summary>
		protected override void OnNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
		{
			bool selected = Selection.Contains(e.Node) || e.Node == FocusedNode;
			if (GetCustomCellBackColor != null && !selected)
			{
				GetCustomCellColorEventArgs back = new GetCustomCellColorEventArgs(e.Node, e.Column, e.Appearance.BackColor);
				GetCustomCellBackColor(this, back);
				e.Appearance.BackColor = back.Color;
			}
			if (GetCustomCellForeColor != null && !selected)
			{
				GetCustomCellColorEventArgs fore = new GetCustomCellColorEventArgs(e.Node, e.Column, e.Appearance.ForeColor);
				GetCustomCellForeColor(this, fore);
				e.Appearance.ForeColor = fore.Color;
			}
			FontStyle style = e.Appearance.Font.Style;
			if (HoverNodeEnabled && e.Node == _hoverNode)
				style |= FontStyle.Underline;
			if (GetCustomCellFontStyle != null)
			{
				GetCustomCellFontStyleEventArgs font = new GetCustomCellFontStyleEventArgs(e.Node, e.Column, style);
				GetCustomCellFontStyle(this, font);
				style = font.FontStyle;
			}
			if (style != e.Appearance.Font.Style)
				e.Appearance.Font = new Font(e.Appearance.Font, style);
			base.OnNodeCellStyle(e);
		}
	}
}
