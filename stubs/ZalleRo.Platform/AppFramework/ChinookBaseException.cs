// Stand-in for the platform's base exception: a message (or message key) with format arguments.
using System;

namespace ZalleRo.AppFramework
{
	public class ChinookBaseException : ApplicationException
	{
		public ChinookBaseException(string message)
			: base(message)
		{
		}

		public ChinookBaseException(string format, params object[] args)
			: base(Format(format, args))
		{
		}

		public ChinookBaseException(string format, Exception innerException, params object[] args)
			: base(Format(format, args), innerException)
		{
		}

		/// <summary>The key of the text shown to the user, when it differs from the message.</summary>
		public string DisplayMessageKey { get; set; }

		private static string Format(string format, object[] args)
		{
			return args == null || args.Length == 0 ? format : string.Format(format, args);
		}
	}
}
