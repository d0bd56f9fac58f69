// Stand-in for DevExpress.XtraEditors.ColorEdit: an editor whose value is a colour, picked with the WinForms colour dialog.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ColorEdit : PopupBaseEdit
	{
		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemColorEdit();
		}

		public Color Color
		{
			get { return EditValue is Color ? (Color)EditValue : Color.Empty; }
			set { EditValue = value; }
		}

		protected override void UpdateDisplay()
		{
			base.UpdateDisplay();
			TextBox.BackColor = Color.IsEmpty ? SystemColors.Window : Color;
		}

		/// <summary>
		/// Here a modal WinForms colour dialog replaces the DevExpress drop-down colour picker, and
		/// the method returns null.
		/// </summary>
		protected override Control CreatePopupContent()
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = Color;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					Color = dialog.Color;
			}
			return null;
		}
	}
}
