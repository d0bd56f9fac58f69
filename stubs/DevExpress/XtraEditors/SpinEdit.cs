// Stand-in for DevExpress.XtraEditors.SpinEdit: a numeric editor with up and down buttons, on a WinForms NumericUpDown.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class SpinEdit : BaseEdit
	{
		private readonly NumericUpDown _upDown = new NumericUpDown();
		private bool _updating;

		public SpinEdit()
		{
			_upDown.Dock = DockStyle.Fill;
			_upDown.ValueChanged += delegate
			{
				if (!_updating)
					EditValue = _upDown.Value;
			};
			Controls.Add(_upDown);
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemSpinEdit();
		}

		public decimal Value
		{
			get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); }
			set { EditValue = value; }
		}

		protected override void OnPropertiesChanged()
		{
			RepositoryItemSpinEdit properties = Properties as RepositoryItemSpinEdit;
			if (properties != null)
			{
				// With MinValue and MaxValue both 0, this stub pins the value to 0, whereas
				// DevExpress treats both limits at 0 as no range limit.
				_upDown.Minimum = properties.MinValue;
				_upDown.Maximum = Math.Max(properties.MinValue, properties.MaxValue);
				_upDown.Increment = properties.Increment;
			}
			_upDown.ReadOnly = Properties.ReadOnly;
			base.OnPropertiesChanged();
		}

		protected override void UpdateDisplay()
		{
			_updating = true;
			_upDown.Value = Math.Min(_upDown.Maximum, Math.Max(_upDown.Minimum, Value));
			_updating = false;
			base.UpdateDisplay();
		}
	}
}
