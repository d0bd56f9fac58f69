// Stand-in for the platform's date picker: the date editor with the WinForms picker's Value, range, format and
// ValueChanged, a tool tip, and Enter moving on to the next control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class DateTimePicker : DevExpress.XtraEditors.DateEdit, ISupportInitialize
	{
		private readonly ToolTip _toolTip = new ToolTip();
		private string _text = "";

		public event EventHandler ValueChanged;

		public DateTimePicker()
		{
			EditValueChanged += delegate { if (ValueChanged != null) ValueChanged(this, EventArgs.Empty); };
		}

		/// <summary>
		/// Value is passed on with no range check, unlike the WinForms picker, whose Value, MinDate
		/// and MaxDate setters throw ArgumentOutOfRangeException for a date outside the range or a
		/// crossed range.
		/// </summary>
		public DateTime Value
		{
			get { return DateTime; }
			set { DateTime = value; }
		}

		public DateTime MinDate
		{
			get { return Properties.MinValue; }
			set { Properties.MinValue = value; OnPropertiesChanged(); }
		}

		public DateTime MaxDate
		{
			get { return Properties.MaxValue; }
			set { Properties.MaxValue = value; OnPropertiesChanged(); }
		}

		public DateTimePickerFormat Format
		{
			get { return Picker.Format; }
			set { Picker.Format = value; }
		}

		public Font CalendarFont
		{
			get { return Picker.CalendarFont; }
			set { Picker.CalendarFont = value; }
		}

		/// <summary>Enter moves the focus to the next control.</summary>
		public bool EnterMoveNextControl { get; set; }

		public string ToolTip
		{
			get { return _text; }
			set
			{
				_text = value ?? "";
				_toolTip.SetToolTip(this, _text);
				foreach (Control child in Controls) _toolTip.SetToolTip(child, _text);
			}
		}

		void ISupportInitialize.BeginInit()
		{
			SuspendLayout();
		}

		void ISupportInitialize.EndInit()
		{
			ResumeLayout(true);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (EnterMoveNextControl && keyData == Keys.Enter)
			{
				Form form = FindForm();
				if (form != null) form.SelectNextControl(this, true, true, true, true);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
