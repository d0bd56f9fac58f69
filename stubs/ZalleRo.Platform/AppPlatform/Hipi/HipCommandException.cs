// Stand-in for the platform's error when an instrument rejects a command.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HipCommandException : Exception
	{
		public HipCommandException() : base("Msg.HipCommandException") { }
		public HipCommandException(string message) : base(message) { }
		public HipCommandException(string message, Exception inner) : base(message, inner) { }
	}
}
