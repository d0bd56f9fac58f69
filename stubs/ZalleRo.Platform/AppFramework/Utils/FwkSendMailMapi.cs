// Stand-in for handing a mail to the desktop mail client: the mail goes to the local mail folder
// (setting "ZalleRo.ServiceFolder", see MailFolder).
using System.Collections.Generic;
using ZalleRo.AppServices.ServiceAccess;

namespace ZalleRo.AppFramework.Utils
{
	public class FwkSendMailMapi
	{
		public void SendEmail(Recipient[] recipients, string subject, string body, string[] attachments)
		{
			List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
			foreach (Recipient r in recipients)
			{
				string address = string.IsNullOrEmpty(r.Email) ? r.Name : (string.IsNullOrEmpty(r.Name) ? r.Email : r.Name + " <" + r.Email + ">");
				headers.Add(new KeyValuePair<string, string>(r.Cc ? "Cc" : "To", address));
			}
			MailFolder.Write(headers, subject, body, attachments ?? new string[0]);
		}
	}
}
