// Stand-in for the platform's window handle taken on the control's own thread, usable from any thread.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.Gui
{
	public class ThreadSafeWindowHandle : IWin32Window
	{
		private ThreadSafeWindowHandle(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; private set; }

		/// <summary>The control's handle, read on the thread that owns the control.</summary>
		public static ThreadSafeWindowHandle Create(Control control)
		{
			IntPtr handle = control.InvokeRequired ? (IntPtr)control.Invoke(new Func<IntPtr>(() => control.Handle)) : control.Handle;
			return new ThreadSafeWindowHandle(handle);
		}
	}
}
