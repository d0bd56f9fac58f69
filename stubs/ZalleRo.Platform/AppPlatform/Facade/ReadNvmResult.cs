// Stand-in for the platform's result of reading the fitting from the instruments' memory.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class ReadNvmResult
	{
		public ReadNvmResult()
		{
			Exception = new Exception[2];
			Side = Side.NotSet;
		}

		public Side Side { get; set; }
		public ReadNvmSituation SituationID { get; set; }
		public Exception[] Exception { get; private set; }
		public DetectionResult DetectionResult { get; set; }
		public bool IsCancelled { get; private set; }

		public void SetCancelled(bool cancelled)
		{
			IsCancelled = cancelled;
		}
	}
}
