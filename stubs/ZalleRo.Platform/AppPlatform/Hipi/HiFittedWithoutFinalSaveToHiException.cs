// Stand-in for the platform's error when an instrument was fitted but the fitting was never saved to it.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HiFittedWithoutFinalSaveToHiException : Exception
	{
		public HiFittedWithoutFinalSaveToHiException(string message) : base(message)
		{
		}
	}
}
