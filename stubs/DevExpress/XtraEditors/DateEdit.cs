// Stand-in for DevExpress.XtraEditors.DateEdit: a date editor, on a WinForms DateTimePicker.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class DateEdit : BaseEdit
	{
		/// <summary>
		/// The date is shown by a WinForms DateTimePicker, not by the DevExpress text box and
		/// calendar popup, so a value outside the picker's range is kept as EditValue but left off
		/// the display.
		/// </summary>
		private readonly DateTimePicker _picker = new DateTimePicker();
		private bool _updating;

		public DateEdit()
		{
			_picker.Dock = DockStyle.Fill;
			_picker.Format = DateTimePickerFormat.Short;
			_picker.ValueChanged += delegate
			{
				if (!_updating)
					EditValue = _picker.Value.Date;
			};
			Controls.Add(_picker);
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemDateEdit();
		}

		public new RepositoryItemDateEdit Properties
		{
			get { return (RepositoryItemDateEdit)base.Properties; }
		}

		public DateTime DateTime
		{
			get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
			set { EditValue = value; }
		}

		/// <summary>The picker that shows and takes the date.</summary>
		protected DateTimePicker Picker
		{
			get { return _picker; }
		}

		protected override void OnPropertiesChanged()
		{
			// A MaxValue of DateTime.MinValue (the designer's "new DateTime(0)") sets no upper limit.
			DateTime max = Properties.MaxValue == DateTime.MinValue || Properties.MaxValue > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : Properties.MaxValue;
			_picker.MinDate = DateTimePicker.MinimumDateTime;
			_picker.MaxDate = max;
			_picker.MinDate = Properties.MinValue < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : Properties.MinValue;
			_picker.Enabled = !Properties.ReadOnly;
			base.OnPropertiesChanged();
		}

		protected override void UpdateDisplay()
		{
			_updating = true;
			if (EditValue is DateTime)
			{
				DateTime value = (DateTime)EditValue;
				if (value >= _picker.MinDate && value <= _picker.MaxDate)
					_picker.Value = value;
			}
			_updating = false;
			base.UpdateDisplay();
		}
	}
}
