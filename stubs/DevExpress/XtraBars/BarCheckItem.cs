// Stand-in for DevExpress.XtraBars.BarCheckItem: a bar or menu command that toggles a checked state.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	/// <summary>
	/// Each real change of Checked updates the check mark of every link and raises CheckedChanged
	/// with the first link, or with null when the item has no link.
	/// </summary>
	public class BarCheckItem : BarItem
	{
		private bool _checked;

		public event ItemClickEventHandler CheckedChanged;

		public bool Checked
		{
			get { return _checked; }
			set
			{
				if (_checked == value)
					return;
				_checked = value;
				UpdateLinks();
				if (CheckedChanged != null)
					CheckedChanged(this, new ItemClickEventArgs(this, Links.Count > 0 ? Links[0] : null));
			}
		}

		protected override void OnClick(BarItemLink link)
		{
			if (!Enabled)
				return;
			Checked = !_checked;
			RaiseItemClick(link);
		}

		protected override void UpdateStripItem(BarItemLink link, ToolStripItem stripItem)
		{
			base.UpdateStripItem(link, stripItem);
			if (stripItem is ToolStripMenuItem)
				((ToolStripMenuItem)stripItem).Checked = _checked;
			else if (stripItem is ToolStripButton)
				((ToolStripButton)stripItem).Checked = _checked;
		}
	}
}
