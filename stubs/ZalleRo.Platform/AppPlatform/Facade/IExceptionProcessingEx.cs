// Stand-in for the facade's translation of exceptions into message descriptions.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IExceptionProcessingEx
	{
		MessageDescription GetDescription(Exception exception);
	}
}
