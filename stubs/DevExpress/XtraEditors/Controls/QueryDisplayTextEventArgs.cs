// Stand-in for DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs: the text a popup container editor shows for its edit value.
using System;

namespace DevExpress.XtraEditors.Controls
{
	public class QueryDisplayTextEventArgs : EventArgs
	{
		public QueryDisplayTextEventArgs(object editValue, string displayText)
		{
			EditValue = editValue;
			DisplayText = displayText;
		}

		public object EditValue { get; private set; }
		public string DisplayText { get; set; }
	}
}
