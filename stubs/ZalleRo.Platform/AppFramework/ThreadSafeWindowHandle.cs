// Stand-in for the framework's window handle that other threads may use as a dialog owner.
using System;
using System.Windows.Forms;

namespace ZalleRo.AppFramework
{
	public sealed class ThreadSafeWindowHandle : IWin32Window
	{
		private ThreadSafeWindowHandle(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }

		/// <summary>The control's window handle, read on the control's own thread.</summary>
		public static IWin32Window Create(Control control)
		{
			IntPtr handle = control.InvokeRequired ? (IntPtr)control.Invoke(new Func<IntPtr>(() => control.Handle)) : control.Handle;
			return new ThreadSafeWindowHandle(handle);
		}
	}
}
