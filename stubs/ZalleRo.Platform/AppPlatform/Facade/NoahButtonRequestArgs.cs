// Stand-in for a request to Noah to press one of its buttons (or to ask if it is available).
namespace ZalleRo.AppPlatform.Facade
{
	public class NoahButtonRequestArgs
	{
		public NoahButtonRequestArgs(short button, bool allowUI)
		{
			Button = button;
			AllowUI = allowUI;
		}

		public short Button { get; private set; }
		public bool AllowUI { get; private set; }
		public bool Success { get; set; }
		public bool Available { get; set; }
	}
}
