// Stand-in for the background transfer service's job credentials.
namespace SharpBits.Base
{
	public class BitsCredentials
	{
		public string UserName { get; set; }
		public string Password { get; set; }
		public AuthenticationTarget AuthenticationTarget { get; set; }
		public AuthenticationScheme AuthenticationScheme { get; set; }
	}
}
