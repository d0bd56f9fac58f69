// Stand-in for the exception of an operation the user cancelled.
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Facade
{
	public class CancelledException : ChinookBaseException
	{
		public CancelledException()
			: base("Msg.Cancelled")
		{
		}
	}
}
