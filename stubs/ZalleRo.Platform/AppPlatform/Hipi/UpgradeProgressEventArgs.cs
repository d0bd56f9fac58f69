// Stand-in for the platform's progress of a firmware upgrade.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class UpgradeProgressEventArgs : EventArgs
	{
		public UpgradeProgressEventArgs(int percentComplete)
		{
			PercentComplete = percentComplete;
		}

		public int PercentComplete { get; private set; }
	}
}
