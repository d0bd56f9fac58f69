// Stand-in for the platform's navigation bar selection event data.
using System;

namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBarItemChangedEventArgs : EventArgs
	{
		public NavigationBarItemChangedEventArgs(NavigationBarItem item)
		{
			Item = item;
		}

		public NavigationBarItem Item { get; private set; }
	}
}
