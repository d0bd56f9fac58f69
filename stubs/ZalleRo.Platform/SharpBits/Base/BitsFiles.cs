// Stand-in for the file list of a background transfer job.
using System.Collections.Generic;

namespace SharpBits.Base
{
	public class BitsFiles : List<BitsFile>
	{
	}
}
