// Stand-in for the platform's event data of a navigation bar group that was expanded or collapsed.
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
