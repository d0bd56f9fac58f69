// Stand-in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs: the text an editor shows for a value, which a handler may replace.
using System;

namespace DevExpress.XtraEditors.Controls
{
	public class CustomDisplayTextEventArgs : EventArgs
	{
		public CustomDisplayTextEventArgs(object value, string displayText)
		{
			Value = value;
			DisplayText = displayText;
		}

		public object Value { get; private set; }
		public string DisplayText { get; set; }
	}
}
