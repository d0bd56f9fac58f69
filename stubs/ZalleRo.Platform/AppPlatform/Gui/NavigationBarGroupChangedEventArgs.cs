// Stand-in for the platform's arguments raised after a navigation bar group opened or closed.
using System;

namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBarGroupChangedEventArgs : EventArgs
	{
		public NavigationBarGroupChangedEventArgs(NavigationBarGroup group)
		{
			Group = group;
		}

		public NavigationBarGroup Group { get; private set; }
	}
}
