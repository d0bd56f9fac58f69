// Stand-in for the platform's progress of a firmware upgrade.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class UpgradeProgressEventArgs : EventArgs
	{
		public UpgradeProgressEventArgs(int percentComplete, string text)
		{
			PercentComplete = percentComplete;
			this.text = text;
		}

		public int PercentComplete { get; private set; }
		/// <summary>Key of the text describing the step.</summary>
		public readonly string text;
	}
}
