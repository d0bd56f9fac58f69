// Stand-in for the background transfer service: the job queue of this process.
using System;
using System.Collections.Generic;

namespace SharpBits.Base
{
	public class BitsManager
	{
		private static readonly List<BitsJob> _queue = new List<BitsJob>();

		public BitsJob CreateJob(string displayName, JobType jobType)
		{
			BitsJob job = new BitsJob(displayName, jobType, Environment.UserName);
			lock (_queue)
				_queue.Add(job);
			return job;
		}

		/// <summary>The jobs not yet completed or cancelled.</summary>
		public BitsJobs EnumJobs(JobOwner owner)
		{
			BitsJobs jobs = new BitsJobs();
			lock (_queue)
			{
				_queue.RemoveAll(j => j.State == JobState.Acknowledged || j.State == JobState.Cancelled);
				foreach (BitsJob job in _queue)
				{
					if (owner == JobOwner.AllUsers || job.Owner == Environment.UserName)
						jobs.Add(job.JobId, job);
				}
			}
			return jobs;
		}
	}
}
