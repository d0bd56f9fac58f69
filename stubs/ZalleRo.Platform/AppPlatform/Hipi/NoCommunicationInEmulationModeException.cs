// Stand-in for the platform's error when instruments are addressed in emulation mode.
using System;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class NoCommunicationInEmulationModeException : Exception
	{
		public NoCommunicationInEmulationModeException() : base("Msg.NoCommunicationInEmulationMode")
		{
		}
	}
}
