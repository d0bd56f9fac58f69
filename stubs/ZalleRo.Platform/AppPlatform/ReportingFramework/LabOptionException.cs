// Stand-in for the reporting framework's error: the lab options of the detected instrument differ from the fitted ones.
using System;

namespace ZalleRo.AppPlatform.ReportingFramework
{
	public class LabOptionException : Exception
	{
		public LabOptionException(string message, string[] detectedOptions, string[] fittedOptions)
			: base(message)
		{
			DetectedOptions = detectedOptions ?? new string[0];
			FittedOptions = fittedOptions ?? new string[0];
		}

		public string[] DetectedOptions { get; }
		public string[] FittedOptions { get; }
	}
}
