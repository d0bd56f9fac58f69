// Stand-in for the platform's data of a change of the maximum output of a program and the programs coupled to it.
using System;
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Facade
{
	public class MPOChangedDelegateEventArgs : EventArgs
	{
		public MPOChangedDelegateEventArgs(double mpoOffset)
		{
			MpoOffset = mpoOffset;
			LinkedPrograms = new List<LinkedProgramIoShapeModificationInfo>();
		}

		public double MpoOffset { get; private set; }
		public List<LinkedProgramIoShapeModificationInfo> LinkedPrograms { get; private set; }
	}
}
