// Stand-in for the support mail web service: the mail goes to the local mail folder (see MailFolder).
using System.Collections.Generic;

namespace ZalleRo.AppServices.ServiceAccess
{
	public class SupportMailService
	{
		internal SupportMailService()
		{
		}

		public void SendMail(string subject, string body)
		{
			SendMailWithAttachments(subject, body, new string[0]);
		}

		public void SendMailWithAttachments(string subject, string body, string[] attachments)
		{
			MailFolder.Write(new[] { new KeyValuePair<string, string>("To", "support") }, subject, body, attachments);
		}
	}
}
