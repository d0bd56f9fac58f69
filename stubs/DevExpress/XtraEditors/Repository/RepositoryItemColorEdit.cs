// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemColorEdit: settings of a colour picking editor.
namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemColorEdit : RepositoryItemPopupBase
	{
		public override BaseEdit CreateEditor()
		{
			ColorEdit edit = new ColorEdit();
			edit.SetProperties(this);
			return edit;
		}
	}
}
