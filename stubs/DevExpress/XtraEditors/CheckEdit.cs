// Stand-in for DevExpress.XtraEditors.CheckEdit: a check box editor whose edit value is a bool, on a WinForms CheckBox.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// The box is a WinForms CheckBox here, whereas the DevExpress CheckEdit paints its own check
	/// mark.
	/// </summary>
	public class CheckEdit : BaseEdit
	{
		private readonly CheckBox _checkBox = new CheckBox();
		private bool _updating;

		public CheckEdit()
		{
			_checkBox.Dock = DockStyle.Fill;
			_checkBox.CheckedChanged += delegate
			{
				if (!_updating)
					EditValue = _checkBox.Checked;
			};
			Controls.Add(_checkBox);
			EditValue = false;
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemCheckEdit();
		}

		public bool Checked
		{
			get { return EditValue is bool && (bool)EditValue; }
			set { EditValue = value; }
		}

		protected override void OnPropertiesChanged()
		{
			RepositoryItemCheckEdit properties = Properties as RepositoryItemCheckEdit;
			_checkBox.Text = properties != null ? properties.Caption : string.Empty;
			_checkBox.Enabled = !Properties.ReadOnly;
			base.OnPropertiesChanged();
		}

		protected override void UpdateDisplay()
		{
			_updating = true;
			_checkBox.Checked = Checked;
			_updating = false;
			base.UpdateDisplay();
		}
	}
}
