// Stand-in for the platform's exception of an argument that is not allowed.
namespace ZalleRo.AppFramework
{
	public class ChinookArgumentException : ChinookBaseException
	{
		public ChinookArgumentException(string message)
			: base(message)
		{
		}
	}
}
