using System;
using System.Collections.Generic;
using System.Text;

using SharpBits.Base;

using ZalleRo.AppPlatform.Gui;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging {
	/// <summary>
	/// Enumerates BITS jobs on a pool thread so a hanging BITS service can be timed out without
	/// freezing the UI.
	/// </summary>
	class BitsTools2 {
		// Threadpool delegate
		private delegate List<BitsJob> GetJobsDelegate(
			string jobDescriptionFilter);

		#region BITS timeout handling
		/// <summary>
		/// Gets the BITS jobs whose description contains the filter.
		/// </summary>
		/// <param name="jobDescriptionFilter"></param>
		/// <returns></returns>
		public static List<BitsJob> GetJobs(string jobDescriptionFilter) {
			// Errors are logged and an empty list is returned, so callers cannot tell failure from
			// no matching jobs.
			List<BitsJob> myJobs = new List<BitsJob>();
			try {
				BitsManager bitsManager = new BitsManager();
				BitsJobs jobs = bitsManager.EnumJobs(JobOwner.CurrentUser);
				if (jobs != null) 
				{
					foreach (BitsJob job in jobs.Values) 
					{
						// Substring match, so any job whose description contains the filter text
						// is included.
						if (job.Description.Contains(jobDescriptionFilter)) {
							myJobs.Add(job);
						}
					}
				}
			}
			catch (Exception e) {
				// exception is handled in calling function
				ZalleRo.AppFramework.ExceptionMsgBuilder.LogExceptionMessage("GetJobs failed", e, null);
			}
			return myJobs;
		}

		/// <summary>
		/// GetJobs call with timeout.
		/// </summary>
		/// <param name="jobDescriptionFilter"></param>
		/// <returns></returns>
		/// <exception cref="ZalleRo.AppFramework.ChinookBaseException">if timeout is reached.</exception>
		public static List<BitsJob> GetJobsWithServiceCheck(
			string jobDescriptionFilter, int _BitsCallTimeout) {

			GetJobsDelegate methodGetJobs = new GetJobsDelegate(GetJobs);

			// The pool call keeps running after a timeout; its result is then never collected.
			IAsyncResult ar = methodGetJobs.BeginInvoke(jobDescriptionFilter, null, null);

			// Wait with message pump and check timeout
			DateTime timeoutReachAt = DateTime.Now.AddMilliseconds(_BitsCallTimeout);
			// Waits in 200 ms slices and pumps messages between them so the UI stays responsive;
			// the timeout is checked only after each slice.
			while (!ar.AsyncWaitHandle.WaitOne(200, true)) {
				GuiTools.ProcessPendingMessages(true);
				if (timeoutReachAt < DateTime.Now) {
					throw new ZalleRo.AppFramework.ChinookBaseException(GuiStrings.GetString("FLog.BITS.DoesNotRespond"));
				}
			}

			return methodGetJobs.EndInvoke(ar);
		}

		#endregion


	}

}
