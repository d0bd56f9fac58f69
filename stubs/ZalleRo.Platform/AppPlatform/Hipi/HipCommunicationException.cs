// Stand-in for the platform's error when the communication with an instrument fails, with its error state.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HipCommunicationException : ZalleRo.AppFramework.ChinookBaseException
	{
		public HipCommunicationException(ErrorState errorState) : base("Msg.HipCommunication." + errorState)
		{
			ErrorState = errorState;
		}

		public ErrorState ErrorState { get; private set; }
	}
}
