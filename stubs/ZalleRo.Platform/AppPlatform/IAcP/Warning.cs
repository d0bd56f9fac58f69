// Stand-in for the platform's warning raised while an accessory was written: a message key and its arguments.
namespace ZalleRo.AppPlatform.IAcP
{
	public class Warning
	{
		public Warning(string id, params object[] arguments)
		{
			ID = id;
			Arguments = arguments;
		}

		public string ID { get; private set; }
		public object[] Arguments { get; private set; }
	}
}
