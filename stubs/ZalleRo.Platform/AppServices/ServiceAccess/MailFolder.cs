// Stand-in for the mail servers: a mail is written as a .eml file, with copies of its attachments,
// to the Mail folder of the service folder (see ServiceSettings).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZalleRo.AppServices.ServiceAccess
{
	internal static class MailFolder
	{
		/// <summary>Writes the mail; headers without a value are left out. Returns the .eml path.</summary>
		public static string Write(IEnumerable<KeyValuePair<string, string>> headers, string subject, string body, IEnumerable<string> attachments)
		{
			string folder = ServiceSettings.Folder("Mail");
			string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			StringBuilder mail = new StringBuilder();
			mail.Append("Date: ").Append(DateTime.Now.ToString("r")).Append("\r\n");
			foreach (KeyValuePair<string, string> header in headers)
			{
				if (!string.IsNullOrEmpty(header.Value))
					mail.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
			}
			mail.Append("Subject: ").Append(subject).Append("\r\n");
			foreach (string attachment in attachments)
			{
				string target = Path.Combine(folder, name + "-" + Path.GetFileName(attachment));
				File.Copy(attachment, target, true);
				mail.Append("X-Attachment: ").Append(Path.GetFileName(target)).Append("\r\n");
			}
			mail.Append("\r\n").Append(body);
			string path = Path.Combine(folder, name + ".eml");
			File.WriteAllText(path, mail.ToString(), Encoding.UTF8);
			return path;
		}
	}
}
