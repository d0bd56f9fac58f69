// Stand-in for the platform's error when a wireless fitting device runs a property program of another version.
using System;

namespace ZalleRo.AppPlatform.PropertyProgram
{
	public class PropertyProgramVersionMismatchException : Exception
	{
		public PropertyProgramVersionMismatchException(string uniqueId) : base("Msg.PropertyProgramVersionMismatch")
		{
			UniqueId = uniqueId;
		}

		/// <summary>Serial number of the device with the mismatching version.</summary>
		public string UniqueId { get; private set; }
	}
}
