// Stand-in for the platform's status of a running instrument operation (feedback test).
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public class StatusEventArgs : EventArgs
	{
		public StatusEventArgs(FeedbackTestStatus status, int percentComplete)
		{
			Status = status;
			PercentComplete = percentComplete;
		}

		public FeedbackTestStatus Status { get; private set; }
		public int PercentComplete { get; private set; }
	}
}
