// Stand-in for a recipient of a mail handed to the desktop mail client.
namespace ZalleRo.AppFramework.Utils
{
	public class Recipient
	{
		public string Name { get; set; }
		public string Email { get; set; }
		public bool Cc { get; set; }
	}
}
