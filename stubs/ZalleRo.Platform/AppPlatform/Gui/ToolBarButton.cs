// Stand-in for the platform's tool bar button: a flat button with an image from the tool bar's image set, a tool tip and an optional drop-down menu.
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ToolBarButton : Button
	{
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
			set { _dropDownClickArea = value; }
		}

		/// <summary>Takes the tool tip away and sets it again from ToolTipText.</summary>
		public void ResetToolTips()
		{
			_toolTip.RemoveAll();
			_toolTip.SetToolTip(this, _toolTipText);
		}

		protected override void ShowDropDownMenu()
		{
			if (ButtonStyle != ButtonStyle.DropDown) return;
			Point p = PointToClient(Cursor.Position);
			if (_dropDownClickArea == DropDownClickArea.Entire || p.X >= Width - 14)
			{
				base.ShowDropDownMenu();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
