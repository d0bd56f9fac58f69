// Stand-in for the platform's error when the data read from an instrument cannot be mapped.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HipMapperReadException : Exception
	{
		public HipMapperReadException(string message) : base(message)
		{
		}
	}
}
