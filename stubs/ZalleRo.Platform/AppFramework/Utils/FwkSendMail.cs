// Stand-in for the framework's e-mail sender: the mail goes to the local mail folder (setting
// "ZalleRo.ServiceFolder", see MailFolder) instead of a mail server.
using System;
using System.Collections.Generic;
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
			MailFolder.Write(new[]
			{
				new KeyValuePair<string, string>("From", _from),
				new KeyValuePair<string, string>("To", _to),
				new KeyValuePair<string, string>("Cc", _cc),
				new KeyValuePair<string, string>("Bcc", _bcc)
			}, _subject, _body, _attachments);
		}
	}
}
