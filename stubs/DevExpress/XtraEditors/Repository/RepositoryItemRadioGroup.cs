// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup: settings and choices of a radio group.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemRadioGroup : RepositoryItem
	{
		private readonly RadioGroupItemCollection _items = new RadioGroupItemCollection();

		public RadioGroupItemCollection Items
		{
			get { return _items; }
		}

		public override BaseEdit CreateEditor()
		{
			RadioGroup edit = new RadioGroup();
			edit.SetProperties(this);
			return edit;
		}
	}
}
