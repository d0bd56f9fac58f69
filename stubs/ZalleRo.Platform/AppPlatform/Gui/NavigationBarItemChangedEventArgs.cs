// Stand-in for the platform's arguments of a navigation bar selection change.
using System;

namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBarItemChangedEventArgs : EventArgs
	{
		public NavigationBarItemChangedEventArgs(NavigationBarItem item)
		{
			Item = item;
		}

		/// <summary>The item selected now.</summary>
		public NavigationBarItem Item { get; private set; }
	}
}
