// Stand-in for the support mail web service: each mail is written as a .eml file, with its attachments, to the Mail folder (see ServiceSettings).
using System;
using System.IO;
using System.Text;

namespace ZalleRo.AppServices.ServiceAccess
{
	public class SupportMailService
	{
		private readonly string _folder;

		internal SupportMailService(string folder)
		{
			_folder = folder;
		}

		public void SendMail(string subject, string body)
		{
			SendMailWithAttachments(subject, body, new string[0]);
		}

		public void SendMailWithAttachments(string subject, string body, string[] attachments)
		{
			string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			StringBuilder mail = new StringBuilder();
			mail.Append("Date: ").Append(DateTime.Now.ToString("r")).Append("\r\n");
			mail.Append("Subject: ").Append(subject).Append("\r\n");
			foreach (string attachment in attachments)
			{
				string target = Path.Combine(_folder, name + "-" + Path.GetFileName(attachment));
				File.Copy(attachment, target, true);
				mail.Append("X-Attachment: ").Append(Path.GetFileName(target)).Append("\r\n");
			}
			mail.Append("\r\n").Append(body);
			File.WriteAllText(Path.Combine(_folder, name + ".eml"), mail.ToString(), Encoding.UTF8);
		}
	}
}
