// Stand-in for the platform's error when the instrument's file system cannot be accessed.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HiFileSystemAccessException : Exception
	{
		public HiFileSystemAccessException() : base("Msg.HiFileSystemAccessException") { }
		public HiFileSystemAccessException(string message) : base(message) { }
		public HiFileSystemAccessException(string message, Exception inner) : base(message, inner) { }
	}
}
