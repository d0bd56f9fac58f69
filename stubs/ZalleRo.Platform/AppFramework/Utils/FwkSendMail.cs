// Stand-in for the framework's e-mail sender: the mail is written as a .eml file, with its
// attachments, to the Mail folder of the service folder (setting "ZalleRo.ServiceFolder") instead of a mail server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ZalleRo.AppServices.ServiceAccess;

namespace ZalleRo.AppFramework.Utils
{
	public class FwkSendMail
	{
		private static readonly Regex _address = new Regex(@"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,]+$");

		private readonly string _from;
		private readonly string _to;
		private readonly string _cc;
		private readonly string _bcc;
		private readonly string _subject;
		private readonly string _body;
		private readonly List<string> _attachments = new List<string>();

		public FwkSendMail(string from, string to, string cc, string bcc, string subject, string body)
		{
			_from = from;
			_to = to;
			_cc = cc;
			_bcc = bcc;
			_subject = subject;
			_body = body;
		}

		/// <summary>True when every address of the list (separated by ; or ,) is valid; an empty list only when allowed.</summary>
		public static bool isValidEmailAddress(string addresses, bool emptyAllowed)
		{
			if (string.IsNullOrWhiteSpace(addresses))
				return emptyAllowed;
			foreach (string address in addresses.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (!_address.IsMatch(address.Trim()))
					return false;
			}
			return true;
		}

		public void Attach(string file)
		{
			_attachments.Add(file);
		}

		public void SendMail()
		{
			string folder = ServiceSettings.Folder("Mail");
			string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);
			StringBuilder mail = new StringBuilder();
			mail.Append("Date: ").Append(DateTime.Now.ToString("r")).Append("\r\n");
			mail.Append("From: ").Append(_from).Append("\r\n");
			mail.Append("To: ").Append(_to).Append("\r\n");
			if (!string.IsNullOrEmpty(_cc))
				mail.Append("Cc: ").Append(_cc).Append("\r\n");
			if (!string.IsNullOrEmpty(_bcc))
				mail.Append("Bcc: ").Append(_bcc).Append("\r\n");
			mail.Append("Subject: ").Append(_subject).Append("\r\n");
			foreach (string attachment in _attachments)
			{
				string target = Path.Combine(folder, name + "-" + Path.GetFileName(attachment));
				File.Copy(attachment, target, true);
				mail.Append("X-Attachment: ").Append(Path.GetFileName(target)).Append("\r\n");
			}
			mail.Append("\r\n").Append(_body);
			File.WriteAllText(Path.Combine(folder, name + ".eml"), mail.ToString(), Encoding.UTF8);
		}
	}
}
