// Stand-in for the platform's error when another instrument than the fitted one is connected.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class WrongHiConnectedException : Exception
	{
		public WrongHiConnectedException(string message) : base(message)
		{
		}
	}
}
