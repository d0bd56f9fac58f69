// Stand-in for the platform's redraw switch: while an instance lives, the control is not laid out or painted;
// disposing it lays it out and repaints it.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class SuspendDrawing : IDisposable
	{
		private readonly Control _control;
		private bool _disposed;

		public SuspendDrawing(Control control)
		{
			_control = control;
			SetRedraw(control, false, false);
		}

		public void Dispose()
		{
			if (_disposed) return;
			_disposed = true;
			SetRedraw(_control, true, true);
		}

		/// <summary>Switches the control's drawing off or on; refresh repaints it when switched on.</summary>
		public static void SetRedraw(Control control, bool redraw, bool refresh)
		{
			if (control == null) return;
			if (!redraw)
			{
				control.SuspendLayout();
				return;
			}
			control.ResumeLayout(true);
			if (refresh) control.Refresh();
		}
	}
}
