// Stand-in for the discovery web service's description of a service.
namespace ZalleRo.AppServices.ServiceAccess.ChinookServices.DiscoveryService
{
	public class DiscoveryEntityType
	{
		public DiscoveryEntityType(string url, string username, string password)
		{
			Url = url;
			Username = username;
			Password = password;
		}

		public string Url { get; }
		public string Username { get; }
		public string Password { get; }
	}
}
