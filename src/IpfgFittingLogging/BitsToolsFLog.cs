using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Text;

using ZalleRo.AppServices;
using ZalleRo.AppServices.ServiceAccess;
using SharpBits.Base;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppPlatform.Gui;
using ZalleRo.AppFramework;


namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging {
	class BitsToolsFLog {
		/// <summary>
		/// Jobs are recognised by this text in their description; the suffix " removelocal" is
		/// appended when created.
		/// </summary>
		private static readonly string _jobDescriptionPrefix = "Elroto FLog";
		// BITS calls have to return in time specified here
		private static readonly int _BitsCallTimeout = 30000;
		private const string _transferTraceCategory = "FLogTransferProtocol";
		public delegate void SimpleDelegate();

		#region Properties

		/// <summary>
		/// Timeout in milliseconds.
		/// </summary>
		public static int BitsCallTimeout {
			get { return _BitsCallTimeout; }
		}

		#endregion
		#region Job creation

		/// <summary>
		/// Creates a Bits upload job with the specified URL.
		/// </summary>
		/// <param name="url">URL for upload</param>
		/// <param name="userName">WebDAV Username</param>
		/// <param name="password">Password</param>
		/// <param name="fname">Local File Name</param>
		public static void CreateJob(string url, string userName, string password, string fname) {

			// The bare file name serves as the job display name and as the remote file name;
			// duplicates are detected by it.
			string localFileName = Path.GetFileName(fname);
			string filePath = Path.GetFullPath(fname);

			// The job list is fetched here and again inside JobExists; a timeout throws before any
			// job is created.
			GetJobsWithServiceCheck();
			if (!JobExists(localFileName)) {
				BitsJob myJob = new BitsManager().CreateJob(localFileName, JobType.Upload);

				// Put your credentials for webdav accessing there, if it needs authorisation
				BitsCredentials myCredentials = new BitsCredentials();
				myCredentials.UserName = userName;
				myCredentials.Password = password;
				myCredentials.AuthenticationTarget = AuthenticationTarget.Server;
				myCredentials.AuthenticationScheme = AuthenticationScheme.Basic;
				myJob.AddCredentials(myCredentials);

				myJob.Description = _jobDescriptionPrefix;
				myJob.Description += " removelocal";
				// Ensures exactly one slash joins URL and file name, e.g. "…/logs" plus "a.zip"
				// gives "…/logs/a.zip".
				if (!url.EndsWith("/")) {
					url = url + @"/";
				}

				myJob.AddFile(url + localFileName, filePath);

				// start job
				InvokeAsyncWithTimeout(new SimpleDelegate(myJob.Resume));
			}
		}

		#endregion
		#region Job queue

		/// <summary>
		/// Checks whether a job with the given display name exists.
		/// </summary>
		/// <param name="displayName"></param>
		/// <returns></returns>
		public static bool JobExists(string displayName) {
			List<BitsJob> jobs = GetJobsWithServiceCheck();
			foreach (BitsJob job in jobs) {
				if (job.DisplayName == displayName) {
					return true;
				}
			}
			return false;
		}

		public static bool HasUncompletedJobs {
			get {
				int count = 0;
				try {
					count = GetUncompletedJobs();
				}
				catch { }
				return ( count > 0 );
			}
		}

		public static int GetUncompletedJobs() {
			List<BitsJob> jobs = GetJobsWithServiceCheck();
			if ( jobs == null ) {
				return 0;
			}
			return jobs.Count;
		}

		/// <summary>
		/// Get list of bits jobs.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="ZalleRo.AppFramework.ChinookBaseException">if timeout is reached.</exception>
		public static List<BitsJob> GetJobsWithServiceCheck() {
			return BitsTools2.GetJobsWithServiceCheck(
				_jobDescriptionPrefix, _BitsCallTimeout);
		}


		public static void SuspendAllJobs() {
			List<BitsJob> jobs = GetJobsWithServiceCheck();
			foreach (BitsJob job in jobs) {
				if (ZalleRo.AppServices.ServiceAccess.BitsTools.CanSuspendJob(job)) {
					BitsToolsFLog.InvokeAsyncWithTimeout(new SimpleDelegate(job.Suspend));
				}
			}
		}

		public static void ResumeAllJobs() {
			List<BitsJob> jobs = GetJobsWithServiceCheck();
			foreach (BitsJob job in jobs) {
				if (ZalleRo.AppServices.ServiceAccess.BitsTools.CanResumeJob(job)) {
					BitsToolsFLog.InvokeAsyncWithTimeout(new SimpleDelegate(job.Resume));
				}
			}
		}

		#endregion

		#region BITS timeout handling
		/// <summary>
		/// Invokes a synchronous method in an async way with timeout over BitsCallTimeout.
		/// </summary>
		/// <param name="method"></param>
		public static void InvokeAsyncWithTimeout(SimpleDelegate method) {
			// 30000 / 1000 = 30 seconds; integer division drops any remaining milliseconds.
			InvokeAsyncWithTimeout(method, _BitsCallTimeout / 1000);
		}

		/// <summary>
		/// Invokes a synchronous method in an async way with the given timeout.
		/// </summary>
		/// <param name="method"></param>
		/// <param name="timeoutSeconds"></param>
		public static void InvokeAsyncWithTimeout(
				SimpleDelegate method, int timeoutSeconds) {
			// Add method to thread pool
			SimpleDelegate methodDelegate = method;
			IAsyncResult asyncResult = methodDelegate.BeginInvoke(null, null);

			// Wait with message pump and check timeout
			DateTime timeoutReachAt = DateTime.Now.AddSeconds(timeoutSeconds);
			// On timeout the delegate is not ended, so an exception it throws later is never
			// observed.
			while (!asyncResult.AsyncWaitHandle.WaitOne(200, true)) {
				GuiTools.ProcessPendingMessages(true);
				if (timeoutReachAt < DateTime.Now) {
					throw new ZalleRo.AppFramework.ChinookBaseException(GuiStrings.GetString("FLog.BITS.DoesNotRespond"));
				}
			}

			// EndInvoke rethrows any exception the call raised on the pool thread.
			methodDelegate.EndInvoke(asyncResult);
		}
		#endregion


		#region BITS job control

		/// <summary>
		/// Cancels all pending jobs, deleting or restoring their local files.
		/// </summary>
		/// <param name="option"></param>
		public static void CancelAllPendingJobs(CancelUploadsOption option) {

			List<BitsJob> Jobs = GetJobsWithServiceCheck();

			foreach (BitsJob job in Jobs) {
				// Transferred jobs are skipped; they are finished by CompleteTransferredJobs
				// instead.
				if (ZalleRo.AppServices.ServiceAccess.BitsTools.CanCancelJob(job) && job.State != JobState.Transferred) {

					// Records whether the local file was already deleted, so the later move to the
					// cancelled folder is skipped.
					bool removeAttempted = false;
					string shrinkFile = GetLocalFileName(job);

					try {
						switch (option) {
							case CancelUploadsOption.Delete:
								// The real BITS cancel would attempt to remove the file anyway,
								// so remove it here and remember we did it.
								removeAttempted = RemoveLocalFile(job);
								break;
							case CancelUploadsOption.Restore:
								// restore the zip file from the uploading folder into the logged folder

								string fnameSource = Path.Combine(FLogFileTools.GetLogDir(FLogStatus.Uploading), shrinkFile);
								// Restore unpacks the zip back into the logged folder before
								// deleting the uploading copy.
								Compression.UnZip(fnameSource, FLogFileTools.GetLogDir(FLogStatus.Logged));

								Trace.WriteLine(option.ToString() + " Restored: " + shrinkFile, _transferTraceCategory);
								removeAttempted = RemoveLocalFile(job);
								break;
						}
					}
					catch (Exception e) {
						ZalleRo.AppFramework.ExceptionMsgBuilder.LogExceptionMessage("Error executing " + option.ToString(), e, null);
					}

					// Runs even if the option handling failed, so the job is still cancelled.
					try {
						// Trace Bits REMOVE
						ProtocolBitsAction("Job.Cancel", shrinkFile);

						InvokeAsyncWithTimeout(new SimpleDelegate(job.Cancel));

						// Without an earlier delete the file is moved into the cancelled folder;
						// this also applies when the job lacks the removelocal marker.
						if ( !removeAttempted ) {
							string localUploadingDir = FLogFileTools.GetLogDir(FLogStatus.Uploading);

							string localUploadingDirCancelled = FLogFileTools.GetLogDir(FLogStatus.UploadCancelled);
							File.Move(Path.Combine(localUploadingDir, shrinkFile),
												Path.Combine(localUploadingDirCancelled, Path.GetFileName(shrinkFile)));

							Trace.WriteLine(option.ToString() + " Restored: " + shrinkFile, _transferTraceCategory);
						}
					}
					catch (Exception e) {
						ZalleRo.AppFramework.ExceptionMsgBuilder.LogExceptionMessage("Error cancelling job " + shrinkFile, e, null);
					}
				}
			}
		}

		/// <summary>
		/// Get Local file name
		/// 
		/// Loops through all files suppliea with this job, uses the local filename of the
		/// first one found. Returns the job's display name if no local filename is supplied.
		/// </summary>
		/// <param name="job"></param>
		/// <returns> the file name as supplied by the Bits Job </returns>
		private static string GetLocalFileName(BitsJob job) {

			if (job.Files != null) {
				foreach (BitsFile fname in job.Files) {
					// Uses the first file with a non-empty local name; files with an empty name
					// are skipped.
					if (fname.LocalName != "") {
						return fname.LocalName;
					}
				}
			}
			// Default case, no loop matched....
			return job.DisplayName;
		}

		/// <summary>
		/// Removes the file, that was associated with this bits job from the local disk.
		/// 
		/// Does nothing is the job has not been marked as removelocal.
		/// </summary>
		/// <param name="job"></param>
		/// <returns></returns>
		static private bool RemoveLocalFile(BitsJob job) {

			// Do not even try, if we are not supposed to!!!
			if (!job.Description.Contains("removelocal")) {
				return false;
			}

			bool result = RemoveLocalFile(GetLocalFileName(job));

			// Only remember, that we did remove the file already, if we indeed did remove it...
			if (result) {
				// Removing the marker stops a second delete attempt for this job.
				job.Description = job.Description.Replace("removelocal", "");
			}

			return result;
		}

		/// <summary>
		/// Removes the file if exists.
		/// 
		/// If the filename is not fully qualified, the local file name is
		/// prependended with the upload directory.
		/// </summary>
		/// <param name="filename"> Local file name</param>
		/// <returns> bool indicating if the file was removed</returns>
		private static bool RemoveLocalFile(string filename) {

			try {
				// A bare file name resolves against the uploading folder; File.Delete does not
				// fail when the file is missing, so this still returns true.
				if ( Path.GetDirectoryName( filename ) == "") {
					string localDir = FLogFileTools.GetLogDir(FLogStatus.Uploading);
					filename = Path.Combine(localDir, filename);
				}
				File.Delete(filename);

				Trace.WriteLine("RemoveLocalFile, deleted: " + filename, _transferTraceCategory);

				return true;
			}
			catch ( Exception e ) {
				ZalleRo.AppFramework.ExceptionMsgBuilder.LogExceptionMessage("RemoveLocalFile failed", e, null);
				return false;
			}
		}

		public static void CompleteTransferredJobs() {
			List<BitsJob> jobs = GetJobsWithServiceCheck();
			foreach (BitsJob job in jobs) {
				if ( job.State == JobState.Transferred ) {
					CompleteTransferredJob(job);
				}
			}
		}

		/// <summary>
		/// Removes the local file of a transferred job, then completes the job.
		/// </summary>
		/// <param name="job">Bits Job do complete</param>
		private static void CompleteTransferredJob(BitsJob job) {
			// The job is completed only after its local file was deleted; if deletion fails or the
			// marker is gone, the job stays transferred.
			if (job.State == JobState.Transferred && RemoveLocalFile(job)) {
				// Trace Bits REMOVE
				ProtocolBitsAction("Job.Complete", GetLocalFileName(job));

				InvokeAsyncWithTimeout(new SimpleDelegate(job.Complete));
			}
		}

		public static void ProtocolBitsAction(string transferAction, string transferFile) {
			string myTraceString = "Sender=BITS Action=" + transferAction + " File=" + transferFile;

			Trace.WriteLine(myTraceString, _transferTraceCategory);
		}


		/// <summary>
		/// set jobs, in ERROR state to retry transferring into queued state.
		/// </summary>
		public static void RetryErrorJobs() {
			List<BitsJob> jobs = GetJobsWithServiceCheck();
			foreach (BitsJob job in jobs) {
				JobState state = job.State;
				// Only jobs in Error are resumed; transient error states are left alone.
				if (state == JobState.Error) {
					InvokeAsyncWithTimeout(new SimpleDelegate(job.Resume));
				}
			}
		}

		#endregion

		#region Progress computing
		/// <summary>
		/// returns the total progress of bits transfer work.
		/// </summary>
		public static TotalProgress TotalProgress {
			get {
				TotalProgress ret = new TotalProgress();
				List<BitsJob> jobs = GetJobsWithServiceCheck();
				foreach (BitsJob job in jobs) {
					ret.Add(job.Progress);
				}
				return ret;
			}
		}
		#endregion
	}

	/// <summary>
	/// Transfer details.
	/// </summary>
	public class TotalProgress {
		public ulong bytesTotal;
		public ulong bytesTransferred;
		public ulong filesTotal;
		public ulong filesTransferred;

		public void Add(JobProgress jobProgress) {
			bytesTotal += jobProgress.BytesTotal;
			bytesTransferred += jobProgress.BytesTransferred;
			filesTotal += jobProgress.FilesTotal;
			filesTransferred += jobProgress.FilesTransferred;
		}
		
		/// <summary>
		/// No bytes yet counts as 100; otherwise integer math truncates, e.g. 999 of 1000 bytes
		/// gives 99.
		/// </summary>
		public int CompletePercent {
			get {
				if ( bytesTotal == 0 ) {
					return 100;
				}
				else {
					// Multiplying by 100 first keeps precision but overflows when bytesTransferred
					// exceeds ulong.MaxValue / 100.
					return ( int ) ( ( ( 100 ) * bytesTransferred ) / bytesTotal );
				}
			}
		}
	}
}
