// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit: settings of a numeric editor with up and down buttons.
namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		public RepositoryItemSpinEdit()
		{
			MaxValue = 100m;
			Increment = 1m;
		}

		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
		public decimal Increment { get; set; }

		public override BaseEdit CreateEditor()
		{
			SpinEdit edit = new SpinEdit();
			edit.SetProperties(this);
			return edit;
		}
	}
}
