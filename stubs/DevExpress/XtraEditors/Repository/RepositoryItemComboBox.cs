// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox: settings and items of a combo box editor.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemComboBox : RepositoryItemPopupBase
	{
		private readonly ComboBoxItemCollection _items = new ComboBoxItemCollection();

		public event ListBoxDrawItemEventHandler DrawItem;

		public ComboBoxItemCollection Items
		{
			get { return _items; }
		}

		public override BaseEdit CreateEditor()
		{
			ComboBoxEdit edit = new ComboBoxEdit();
			edit.SetProperties(this);
			return edit;
		}

		internal void RaiseDrawItem(object sender, ListBoxDrawItemEventArgs e)
		{
			if (DrawItem != null)
				DrawItem(sender, e);
		}
	}
}
