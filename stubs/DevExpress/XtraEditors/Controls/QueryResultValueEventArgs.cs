// Stand-in for DevExpress.XtraEditors.Controls.QueryResultValueEventArgs: the edit value a popup container editor takes when its popup closes.
using System;

namespace DevExpress.XtraEditors.Controls
{
	public class QueryResultValueEventArgs : EventArgs
	{
		public QueryResultValueEventArgs(object value)
		{
			Value = value;
		}

		public object Value { get; set; }
	}
}
