// Stand-in for the platform's event data of a navigation bar group about to be expanded or collapsed; Canceled stops it.
using System;

namespace ZalleRo.AppPlatform.Gui
{
	public class NavigationBarGroupChangingEventArgs : EventArgs
	{
		public NavigationBarGroupChangingEventArgs(NavigationBarGroup group, bool willExpand, bool hasSelectedItem)
		{
			Group = group;
			WillExpand = willExpand;
			HasSelectedItem = hasSelectedItem;
		}

		public NavigationBarGroup Group { get; private set; }

		public bool WillExpand { get; private set; }

		/// <summary>The group holds the bar's selected item.</summary>
		public bool HasSelectedItem { get; private set; }

		public bool Canceled { get; set; }
	}
}
