// Stand-in for DevExpress.XtraEditors.RadioGroup: a column of WinForms radio buttons, one per item; the edit value is the chosen item's value.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class RadioGroup : BaseEdit
	{
		private int _selectedIndex = -1;
		private bool _updating;

		public event EventHandler SelectedIndexChanged;

		public RadioGroup()
		{
			Properties.Items.Changed += delegate { BuildButtons(); };
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemRadioGroup();
		}

		public new RepositoryItemRadioGroup Properties
		{
			get { return (RepositoryItemRadioGroup)base.Properties; }
		}

		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				if (value < -1 || value >= Properties.Items.Count)
					value = -1;
				if (_selectedIndex == value)
					return;
				_selectedIndex = value;
				EditValue = value >= 0 ? Properties.Items[value].Value : null;
				UpdateDisplay();
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		protected override void OnPropertiesChanged()
		{
			if (Properties.Appearance.Options.UseBackColor)
				BackColor = Properties.Appearance.BackColor;
			BuildButtons();
			base.OnPropertiesChanged();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int count = Controls.Count;
			if (count == 0)
				return;
			int height = ClientSize.Height / count;
			for (int i = 0; i < count; i++)
				Controls[i].Bounds = new Rectangle(0, i * height, ClientSize.Width, height);
		}

		/// <summary>
		/// Builds one WinForms RadioButton child per item, whereas the DevExpress RadioGroup paints
		/// its items itself and has no child controls.
		/// </summary>
		private void BuildButtons()
		{
			Controls.Clear();
			for (int i = 0; i < Properties.Items.Count; i++)
			{
				int index = i;
				RadioGroupItem item = Properties.Items[i];
				RadioButton button = new RadioButton();
				button.Text = item.Description;
				button.Enabled = item.Enabled && !Properties.ReadOnly;
				button.BackColor = Color.Transparent;
				button.Checked = i == _selectedIndex;
				button.CheckedChanged += delegate
				{
					if (!_updating && button.Checked)
						SelectedIndex = index;
				};
				Controls.Add(button);
			}
			PerformLayout();
		}

		protected override void UpdateDisplay()
		{
			_updating = true;
			for (int i = 0; i < Controls.Count; i++)
			{
				RadioButton button = Controls[i] as RadioButton;
				if (button != null)
					button.Checked = i == _selectedIndex;
			}
			_updating = false;
			base.UpdateDisplay();
		}
	}
}
