// Stand-in for the platform's hook on the calling thread's Windows messages (SetWindowsHookEx for the current thread).
// Windows' hook isn't there under Mono: the stand-in is a WinForms message filter on the thread that installs it. It
// sees the key messages as that thread's message loop takes them, as a keyboard hook (WH_KEYBOARD) does, and passes
// them on.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class LocalWindowsHook : IMessageFilter
	{
		public delegate void HookEventHandler(object sender, HookEventArgs e);

		private const int HC_ACTION = 0;
		private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;

		private Thread _thread;
		private readonly HashSet<int> _keysDown = new HashSet<int>();

		public event HookEventHandler HookInvoked;

		public LocalWindowsHook(HookType hook)
		{
		}

		/// <summary>Hooks the calling thread's key messages; the handlers get each one, then it goes on.</summary>
		public void Install()
		{
			if (_thread != null)
				return;
			_thread = Thread.CurrentThread;
			Application.AddMessageFilter(this);
		}

		public void Uninstall()
		{
			if (_thread == null)
				return;
			Application.RemoveMessageFilter(this);
			_thread = null;
			_keysDown.Clear();
		}

		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			bool released = m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP;
			if (Thread.CurrentThread != _thread || !(released || m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN))
				return false;
			int key = m.WParam.ToInt32();
			// The keystroke's lParam: repeat count, scan code and context from the message; bit 30 the key's state
			// before it (Mono always sets it), bit 31 set on release.
			bool wasDown = released || _keysDown.Contains(key);
			if (released)
				_keysDown.Remove(key);
			else
				_keysDown.Add(key);
			int lParam = (int)(m.LParam.ToInt64() & 0x3FFFFFFF) | (wasDown ? 0x40000000 : 0) | (released ? unchecked((int)0x80000000) : 0);
			HookEventHandler handler = HookInvoked;
			if (handler != null)
				handler(this, new HookEventArgs(HC_ACTION, m.WParam, new IntPtr(lParam)));
			return false;
		}
	}
}
