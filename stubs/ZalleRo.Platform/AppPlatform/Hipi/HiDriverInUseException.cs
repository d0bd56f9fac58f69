// Stand-in for the platform's error when another application holds the programming interface driver.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HiDriverInUseException : ChinookBaseException
	{
		public HiDriverInUseException() : base("Msg.HiDriverInUse")
		{
		}
	}
}
