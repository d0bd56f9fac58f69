// Stand-in for the facade's translation of exceptions into message keys.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IExceptionProcessing
	{
		/// <summary>The message key for the exception; its own message when no key is known.</summary>
		string GetExceptionString(Exception exception);

		/// <summary>The message key for an error state of the instrument communication.</summary>
		string GetErrorStateString(ZalleRo.AppPlatform.Hipi.ErrorState errorState);
	}
}
