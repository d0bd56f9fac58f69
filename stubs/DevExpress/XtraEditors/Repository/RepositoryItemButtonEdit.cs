// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit: settings of a text editor with buttons.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private readonly EditorButtonCollection _buttons = new EditorButtonCollection();

		public event ButtonPressedEventHandler ButtonClick;

		public RepositoryItemButtonEdit()
		{
			_buttons.DefaultButton = new EditorButton();
			_buttons.Add(_buttons.DefaultButton);
		}

		public EditorButtonCollection Buttons
		{
			get { return _buttons; }
		}

		public TextEditStyles TextEditStyle { get; set; }

		public override BaseEdit CreateEditor()
		{
			ButtonEdit edit = new ButtonEdit();
			edit.SetProperties(this);
			return edit;
		}

		internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (ButtonClick != null)
				ButtonClick(sender, e);
		}
	}
}
