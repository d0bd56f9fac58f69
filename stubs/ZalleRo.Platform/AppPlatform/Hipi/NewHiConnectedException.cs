// Stand-in for the platform's error when another instrument than the fitted one is connected.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class NewHiConnectedException : Exception
	{
		public NewHiConnectedException() : base("Msg.NewHiConnectedException") { }
		public NewHiConnectedException(string message) : base(message) { }
		public NewHiConnectedException(string message, Exception inner) : base(message, inner) { }
	}
}
