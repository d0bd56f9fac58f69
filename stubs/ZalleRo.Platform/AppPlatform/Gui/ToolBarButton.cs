// Stand-in for the platform's tool bar button: a flat button with an image from the tool bar's image set, a tool tip and an optional drop-down menu.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ToolBarButton : Button
	{
		private static readonly System.Collections.Generic.List<ToolBarButton> _instances = new System.Collections.Generic.List<ToolBarButton>();
		private readonly ToolTip _toolTip = new ToolTip();
		private string _toolTipText = "";
		private DropDownClickArea _dropDownClickArea = DropDownClickArea.Arrow;

		public string ToolTipText
		{
			get { return _toolTipText; }
			set
			{
				_toolTipText = value ?? "";
				_toolTip.SetToolTip(this, _toolTipText);
			}
		}

		public DropDownClickArea DropDownClickArea
		{
			get { return _dropDownClickArea; }
			set { _dropDownClickArea = value; Invalidate(); }
		}

		/// <summary>A drop-down menu opened by its arrow only has the arrow drawn where a click opens it.</summary>
		protected override bool DrawsDropDownArrow
		{
			get { return DropDownMenu != null && _dropDownClickArea == DropDownClickArea.Arrow; }
		}

		public ToolBarButton()
		{
			lock (_instances) _instances.Add(this);
		}

		/// <summary>Hides the tool tips shown by tool bar buttons and sets them again from their ToolTipText.</summary>
		public static void ResetToolTips()
		{
			ToolBarButton[] buttons;
			lock (_instances) buttons = _instances.ToArray();
			foreach (ToolBarButton button in buttons)
			{
				button._toolTip.RemoveAll();
				button._toolTip.SetToolTip(button, button._toolTipText);
			}
		}

		/// <summary>Opens the drop-down menu, when one is set, for a click in the DropDownClickArea.</summary>
		protected override void ShowDropDownMenu()
		{
			Point p = PointToClient(Cursor.Position);
			if (_dropDownClickArea == DropDownClickArea.Entire || p.X >= Width - 14)
			{
				base.ShowDropDownMenu();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				lock (_instances) _instances.Remove(this);
				_toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
