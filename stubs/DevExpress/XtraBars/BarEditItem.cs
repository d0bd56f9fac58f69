// Stand-in for DevExpress.XtraBars.BarEditItem: a bar item that shows an editor (made from its repository item) and keeps its value.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	/// <summary>
	/// Each link hosts its own live editor, made once with the Edit and Width in effect at that
	/// moment, unlike DevExpress, which opens an in-place editor only when the item is activated.
	/// </summary>
	public class BarEditItem : BarItem
	{
		private object _editValue;
		private bool _updating;

		public event EventHandler EditValueChanged;

		public BarEditItem()
		{
			Width = 100;
		}

		public RepositoryItem Edit { get; set; }
		public int Width { get; set; }

		public object EditValue
		{
			get { return _editValue; }
			set
			{
				if (Equals(_editValue, value))
					return;
				_editValue = value;
				UpdateLinks();
				if (EditValueChanged != null)
					EditValueChanged(this, EventArgs.Empty);
			}
		}

		protected override ToolStripItem CreateStripItem(bool onToolBar)
		{
			BaseEdit editor = (Edit ?? new RepositoryItemTextEdit()).CreateEditor();
			editor.Width = Width;
			editor.EditValueChanged += delegate
			{
				if (!_updating)
					EditValue = editor.EditValue;
			};
			ToolStripControlHost host = new ToolStripControlHost(editor);
			host.AutoSize = false;
			host.Width = Width;
			return host;
		}

		protected override void OnClick(BarItemLink link)
		{
		}

		protected override void UpdateStripItem(BarItemLink link, ToolStripItem stripItem)
		{
			base.UpdateStripItem(link, stripItem);
			BaseEdit editor = ((ToolStripControlHost)stripItem).Control as BaseEdit;
			if (editor == null)
				return;
			_updating = true;
			editor.LoadValue(_editValue);
			_updating = false;
		}
	}
}
