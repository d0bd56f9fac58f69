// Stand-in for DevExpress.XtraEditors.Controls.ChangingEventArgs: the old and new value of an editor about to change; Cancel keeps the old one.
using System;

namespace DevExpress.XtraEditors.Controls
{
	public class ChangingEventArgs : System.ComponentModel.CancelEventArgs
	{
		public ChangingEventArgs(object oldValue, object newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public object OldValue { get; private set; }
		public object NewValue { get; set; }
	}
}
