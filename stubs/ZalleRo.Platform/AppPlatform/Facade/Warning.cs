// Stand-in for a warning of a business operation (done, but with something the user should know):
// a message key and its arguments.
namespace ZalleRo.AppPlatform.Facade
{
	public class Warning
	{
		public Warning(string id, params object[] arguments)
		{
			ID = id;
			Arguments = arguments ?? new object[0];
		}

		/// <summary>The message key of the warning.</summary>
		public string ID { get; private set; }

		/// <summary>The arguments of the message.</summary>
		public object[] Arguments { get; private set; }
	}
}
