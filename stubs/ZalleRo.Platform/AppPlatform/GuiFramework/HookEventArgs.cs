// Stand-in for the platform's arguments of a Windows hook call: hook code, wParam and lParam.
using System;

namespace ZalleRo.AppPlatform.GuiFramework
{
	public class HookEventArgs : EventArgs
	{
		public int HookCode;
		public IntPtr wParam;
		public IntPtr lParam;

		public HookEventArgs(int hookCode, IntPtr wParam, IntPtr lParam)
		{
			HookCode = hookCode;
			this.wParam = wParam;
			this.lParam = lParam;
		}
	}
}
