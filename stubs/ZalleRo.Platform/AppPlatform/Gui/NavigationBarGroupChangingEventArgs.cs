// Stand-in for the platform's arguments raised before a navigation bar group opens or closes; a handler may cancel.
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

		/// <summary>True when the group opens, false when it closes.</summary>
		public bool WillExpand { get; private set; }

		/// <summary>True when the selected item of the bar is in this group.</summary>
		public bool HasSelectedItem { get; private set; }

		public bool Canceled { get; set; }
	}
}
