// Stand-in for the background transfer service's job list, by job id.
using System;
using System.Collections.Generic;

namespace SharpBits.Base
{
	public class BitsJobs : Dictionary<Guid, BitsJob>
	{
	}
}
