// Stand-in for DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs: a value converted between edit value and editor text; Handled when a handler converted it.
using System;

namespace DevExpress.XtraEditors.Controls
{
	public class ConvertEditValueEventArgs : EventArgs
	{
		public ConvertEditValueEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; set; }
		public bool Handled { get; set; }
	}
}
