// Stand-in for the platform's error of a binaural operation on the instruments, with the failure of each side.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HipBinauralException : Exception
	{
		public HipBinauralException(Exception leftInnerException, Exception rightInnerException)
			: base("Msg.HipBinaural", leftInnerException ?? rightInnerException)
		{
			LeftInnerException = leftInnerException;
			RightInnerException = rightInnerException;
		}

		public Exception LeftInnerException { get; private set; }
		public Exception RightInnerException { get; private set; }
	}
}
