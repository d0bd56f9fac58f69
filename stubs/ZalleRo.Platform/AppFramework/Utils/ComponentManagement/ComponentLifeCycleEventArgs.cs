// Stand-in for the arguments of the component manager's life cycle events.
using System;

namespace ZalleRo.AppFramework.Utils.ComponentManagement
{
	public class ComponentLifeCycleEventArgs : EventArgs
	{
		public ComponentLifeCycleEventArgs(string componentName)
		{
			ComponentName = componentName;
		}

		public string ComponentName { get; private set; }
	}
}
