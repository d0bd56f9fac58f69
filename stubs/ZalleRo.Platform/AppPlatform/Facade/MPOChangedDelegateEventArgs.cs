// Stand-in for the platform's data of a change of the maximum output of a program.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public class MPOChangedDelegateEventArgs : EventArgs
	{
		public MPOChangedDelegateEventArgs(double mpoOffset)
		{
			MpoOffset = mpoOffset;
		}

		public double MpoOffset { get; private set; }
	}
}
