// Stand-in for DevExpress.XtraEditors.ComboBoxEdit: an editor that picks its value from a drop-down list of items.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ComboBoxEdit : PopupBaseEdit
	{
		private int _lastIndex = -1;

		public event EventHandler SelectedIndexChanged;

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemComboBox();
		}

		public new RepositoryItemComboBox Properties
		{
			get { return (RepositoryItemComboBox)base.Properties; }
		}

		public int SelectedIndex
		{
			get { return EditValue == null ? -1 : Properties.Items.IndexOf(EditValue); }
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
		}

		public object SelectedItem
		{
			get { return SelectedIndex >= 0 ? EditValue : null; }
			set { EditValue = value; }
		}

		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			int index = SelectedIndex;
			if (index != _lastIndex)
			{
				_lastIndex = index;
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The drop-down is an owner-drawn WinForms ListBox, at most twelve rows high, whereas the
		/// DevExpress combo box opens its own popup list form.
		/// </summary>
		protected override Control CreatePopupContent()
		{
			ListBox list = new ListBox();
			list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			list.IntegralHeight = false;
			list.BackColor = SystemColors.Window;
			list.DrawMode = DrawMode.OwnerDrawFixed;
			list.ItemHeight = Math.Max(list.ItemHeight, Font.Height + 2);
			foreach (object item in Properties.Items)
				list.Items.Add(item);
			list.SelectedIndex = SelectedIndex;
			list.Width = Math.Max(Width, 60);
			list.Height = Math.Min(Math.Max(1, list.Items.Count), 12) * list.ItemHeight + 4;
			list.DrawItem += List_DrawItem;
			list.MouseClick += delegate
			{
				if (list.SelectedIndex >= 0)
				{
					SelectedIndex = list.SelectedIndex;
					ClosePopup();
				}
			};
			list.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter && list.SelectedIndex >= 0)
				{
					SelectedIndex = list.SelectedIndex;
					ClosePopup();
				}
				else if (e.KeyCode == Keys.Escape)
					CancelPopup();
			};
			return list;
		}

		private void List_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index < 0)
				return;
			ListBox list = (ListBox)sender;
			object item = list.Items[e.Index];
			AppearanceObject appearance = new AppearanceObject();
			appearance.Assign(Properties.Appearance);
			appearance.Font = e.Font;
			ListBoxDrawItemEventArgs args = new ListBoxDrawItemEventArgs(e.Graphics, appearance, e.Bounds, item, e.Index, e.State);
			Properties.RaiseDrawItem(this, args);
			if (args.Handled)
				return;
			e.DrawBackground();
			TextRenderer.DrawText(e.Graphics, Convert.ToString(item), e.Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : e.ForeColor,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}
	}
}
