// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit: settings of a check box editor.
namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemCheckEdit : RepositoryItem
	{
		public string Caption { get; set; }

		public override BaseEdit CreateEditor()
		{
			CheckEdit edit = new CheckEdit();
			edit.SetProperties(this);
			return edit;
		}

		public override string GetDisplayText(object sender, object editValue)
		{
			return editValue is bool && (bool)editValue ? "\u2611" : "\u2610";
		}
	}
}
