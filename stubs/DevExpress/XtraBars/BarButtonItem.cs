// Stand-in for DevExpress.XtraBars.BarButtonItem: a bar button or menu command, optionally with a down (checked) state.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public class BarButtonItem : BarItem
	{
		private bool _down;
		private BarButtonStyle _buttonStyle;

		public BarButtonStyle ButtonStyle
		{
			get { return _buttonStyle; }
			set { _buttonStyle = value; UpdateLinks(); }
		}

		/// <summary>The pressed state of a Check style button.</summary>
		public bool Down
		{
			get { return _down; }
			set
			{
				if (_down == value)
					return;
				_down = value;
				UpdateLinks();
			}
		}

		protected override void OnClick(BarItemLink link)
		{
			if (!Enabled)
				return;
			if (_buttonStyle == BarButtonStyle.Check || _buttonStyle == BarButtonStyle.CheckDropDown)
				Down = !_down;
			RaiseItemClick(link);
		}

		protected override void UpdateStripItem(BarItemLink link, ToolStripItem stripItem)
		{
			base.UpdateStripItem(link, stripItem);
			if (stripItem is ToolStripMenuItem)
				((ToolStripMenuItem)stripItem).Checked = _down;
			else if (stripItem is ToolStripButton)
				((ToolStripButton)stripItem).Checked = _down;
		}
	}
}
