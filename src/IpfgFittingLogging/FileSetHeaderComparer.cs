using System;
using System.Collections.Generic;

namespace ZalleRo.FittingApp.Fentanix.IpfgFittingLogging
{
	/// <summary>
	/// Orders log headers by client (installation and client number), then by the start of the
	/// log; null sorts first.
	/// </summary>
	public class FileSetHeaderComparer : IComparer<FileSetHeader>
	{
		public int Compare(FileSetHeader x, FileSetHeader y)
		{
			if (x == null)
			{
				return y == null ? 0 : -1;
			}
			if (y == null)
			{
				return 1;
			}
			int result = String.Compare(x.PatientGUID, y.PatientGUID, StringComparison.Ordinal);
			return result != 0 ? result : x.StartDateTimeOfLog.CompareTo(y.StartDateTimeOfLog);
		}
	}
}
