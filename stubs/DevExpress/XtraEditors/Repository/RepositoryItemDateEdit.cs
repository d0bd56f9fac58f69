// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemDateEdit: settings of a date editor.
using System;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemDateEdit : RepositoryItemPopupBase
	{
		private readonly RepositoryItemButtonEdit _vistaTimeProperties = new RepositoryItemButtonEdit();

		public RepositoryItemDateEdit()
		{
			MinValue = DateTime.MinValue;
			MaxValue = DateTime.MaxValue;
		}

		public DateTime MinValue { get; set; }
		public DateTime MaxValue { get; set; }

		/// <summary>Settings of the time part of the editor.</summary>
		public RepositoryItemButtonEdit VistaTimeProperties
		{
			get { return _vistaTimeProperties; }
		}

		public override BaseEdit CreateEditor()
		{
			DateEdit edit = new DateEdit();
			edit.SetProperties(this);
			return edit;
		}
	}
}
