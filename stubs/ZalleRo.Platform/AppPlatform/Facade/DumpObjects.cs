// Stand-in for what a client dump file holds.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	[Flags]
	public enum DumpObjects
	{
		None = 0,
		Anonymize = 1,
		DumpPatientInfo = 2,
		DumpHiInfo = 4,
		DumpHiConfiguration = 8,
		DumpGuiConfiguration = 16
	}
}
