// Stand-in for a request to Noah for its version and the module's state.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public class NoahInfoRequestArgs
	{
		/// <summary>Noah's version, major part first.</summary>
		public short[] NoahVersion { get; set; }
		public NoahModuleState NoahModuleState { get; set; }
		public DateTime LastStoredFittingDate { get; set; }
		public Exception Exception { get; set; }
		public bool Success { get; set; }
	}
}
