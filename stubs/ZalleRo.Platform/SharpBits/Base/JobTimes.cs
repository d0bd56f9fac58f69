// Stand-in for the times of a background transfer job.
using System;

namespace SharpBits.Base
{
	public class JobTimes
	{
		internal JobTimes(DateTime creationTime)
		{
			CreationTime = creationTime;
		}

		public DateTime CreationTime { get; }
	}
}
