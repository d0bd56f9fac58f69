// Stand-in for a warning of a business operation (done, but with something the user should know).
namespace ZalleRo.AppPlatform.Facade
{
	public class Warning
	{
		public Warning(string id)
		{
			ID = id;
		}

		/// <summary>The message key of the warning.</summary>
		public string ID { get; private set; }
	}
}
