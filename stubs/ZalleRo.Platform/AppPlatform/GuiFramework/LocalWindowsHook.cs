// Stand-in for the platform's hook on the calling thread's Windows messages (SetWindowsHookEx for the current thread).
using System;
using System.Runtime.InteropServices;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class LocalWindowsHook
	{
		public delegate void HookEventHandler(object sender, HookEventArgs e);

		private delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

		private readonly HookType _hookType;
		private readonly HookProc _filterFunc;
		private IntPtr _hhook = IntPtr.Zero;

		public event HookEventHandler HookInvoked;

		public LocalWindowsHook(HookType hook)
		{
			_hookType = hook;
			_filterFunc = CoreHookProc;
		}

		public bool IsInstalled
		{
			get { return _hhook != IntPtr.Zero; }
		}

		/// <summary>Hooks the calling thread; the handlers get every call, then the next hook gets it.</summary>
		public void Install()
		{
			if (_hhook != IntPtr.Zero)
				return;
			try
			{
				_hhook = SetWindowsHookEx((int)_hookType, _filterFunc, IntPtr.Zero, GetCurrentThreadId());
			}
			catch (DllNotFoundException)
			{
				_hhook = IntPtr.Zero;
			}
			catch (EntryPointNotFoundException)
			{
				_hhook = IntPtr.Zero;
			}
		}

		public void Uninstall()
		{
			if (_hhook == IntPtr.Zero)
				return;
			UnhookWindowsHookEx(_hhook);
			_hhook = IntPtr.Zero;
		}

		protected virtual void OnHookInvoked(HookEventArgs e)
		{
			HookEventHandler handler = HookInvoked;
			if (handler != null)
				handler(this, e);
		}

		private IntPtr CoreHookProc(int code, IntPtr wParam, IntPtr lParam)
		{
			if (code >= 0)
				OnHookInvoked(new HookEventArgs(code, wParam, lParam));
			return CallNextHookEx(_hhook, code, wParam, lParam);
		}

		[DllImport("user32.dll")]
		private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hMod, int dwThreadId);

		[DllImport("user32.dll")]
		private static extern bool UnhookWindowsHookEx(IntPtr hhook);

		[DllImport("user32.dll")]
		private static extern IntPtr CallNextHookEx(IntPtr hhook, int code, IntPtr wParam, IntPtr lParam);

		[DllImport("kernel32.dll")]
		private static extern int GetCurrentThreadId();
	}
}
