// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit: settings of a text editor.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemTextEdit : RepositoryItem
	{
		private readonly MaskProperties _mask = new MaskProperties();

		public MaskProperties Mask
		{
			get { return _mask; }
		}
	}
}
