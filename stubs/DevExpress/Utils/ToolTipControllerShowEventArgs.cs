// Stand-in for DevExpress.Utils.ToolTipControllerShowEventArgs: a tool tip about to show, the object under the mouse and its text.
using System;

namespace DevExpress.Utils
{
	public class ToolTipControllerShowEventArgs : EventArgs
	{
		public ToolTipControllerShowEventArgs(object selectedObject, string toolTip)
		{
			SelectedObject = selectedObject;
			ToolTip = toolTip;
		}

		public object SelectedObject { get; private set; }
		public string ToolTip { get; set; }
	}
}
