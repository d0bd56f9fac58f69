// Stand-in for the background transfer service's authentication scheme of transfer credentials.
namespace SharpBits.Base
{
	public enum AuthenticationScheme
	{
		Basic,
		Digest,
		Ntlm,
		Negotiate,
		Passport
	}
}
