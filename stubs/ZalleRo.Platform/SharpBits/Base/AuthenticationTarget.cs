// Stand-in for the background transfer service's target of transfer credentials.
namespace SharpBits.Base
{
	public enum AuthenticationTarget
	{
		Server,
		Proxy
	}
}
