// Stand-in for the platform's window helpers used when the module runs inside Noah. The windows are
// this process's own WinForms windows, so each call acts on the Control behind the handle.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZalleRo.AppPlatform.NoahIntegration
{
	public static class WinAPI
	{
		public const int WM_ENABLE = 0x000A;
		public const int WM_CLOSE = 0x0010;

		public const int DIALOG_STATE_OPEN = 1;
		public const int DIALOG_STATE_CLOSE = 2;
		public const int DIALOG_STATE_ENABLE = 3;
		public const int DIALOG_STATE_DISABLE = 4;

		private static readonly MethodInfo WndProcMethod = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>Hands the message to the window procedure of the control behind the handle.</summary>
		public static IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return IntPtr.Zero;
			object[] args = { Message.Create(hWnd, (int)msg, wParam, lParam) };
			WndProcMethod.Invoke(control, args);
			return ((Message)args[0]).Result;
		}

		public static IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, IntPtr lParam)
		{
			return SendMessage(hWnd, msg, new IntPtr(wParam), lParam);
		}

		public static bool EnableWindow(IntPtr hWnd, bool enable)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			bool wasDisabled = !control.Enabled;
			control.Enabled = enable;
			return wasDisabled;
		}

		public static bool SetForegroundWindow(IntPtr hWnd)
		{
			Form form = Control.FromHandle(hWnd) as Form;
			if (form == null)
				return false;
			form.Activate();
			form.BringToFront();
			return true;
		}

		public static bool SetBackgroundWindow(IntPtr hWnd)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			control.SendToBack();
			return true;
		}

		public static bool GetWindowPosition(IntPtr hWnd, ref int x, ref int y)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			x = control.Left;
			y = control.Top;
			return true;
		}

		public static bool SetWindowPosition(IntPtr hWnd, int x, int y)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			control.Location = new System.Drawing.Point(x, y);
			return true;
		}

		/// <summary>Lets the message loop handle what is queued.</summary>
		public static void ProcessPendingMessages(bool removeInput)
		{
			if (removeInput)
				RemovePendingInputMessages();
			Application.DoEvents();
		}

		/// <summary>Input already queued is handled by the message loop like all other messages; nothing is dropped here.</summary>
		public static void RemovePendingInputMessages()
		{
		}
	}
}
