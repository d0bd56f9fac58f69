// Stand-in for the platform's in-process service host: it knows the application it serves and the
// GUI context that incoming calls are marshalled to.
using System.ComponentModel;

namespace ZalleRo.FittingApp.Infrastructure
{
	public static class Server
	{
		/// <summary>The context (usually the main GUI control) that incoming calls run on.</summary>
		public static ISynchronizeInvoke SynchronizeInvokeContext { get; set; }

		/// <summary>The id of the application the server serves.</summary>
		public static string ApplicationId { get; set; }

		public static void ClearSynchronizeInvokeContext()
		{
			SynchronizeInvokeContext = null;
		}
	}
}
