// Stand-in for the platform's logging of exceptions with a context message.
using System;
using System.Diagnostics;

namespace ZalleRo.AppFramework
{
	public static class ExceptionMsgBuilder
	{
		/// <summary>Writes the message and the exception chain to the trace; returns the written text.</summary>
		public static string LogExceptionMessage(string message, Exception exception)
		{
			string text = message;
			for (Exception e = exception; e != null; e = e.InnerException)
				text += Environment.NewLine + e.GetType().FullName + ": " + e.Message;
			Trace.WriteLine(text);
			return text;
		}

		/// <summary>As above, with details appended to the message.</summary>
		public static string LogExceptionMessage(string message, Exception exception, params object[] details)
		{
			if (details != null && details.Length > 0)
				message += " (" + string.Join(", ", Array.ConvertAll(details, d => Convert.ToString(d))) + ")";
			return LogExceptionMessage(message, exception);
		}
	}
}
