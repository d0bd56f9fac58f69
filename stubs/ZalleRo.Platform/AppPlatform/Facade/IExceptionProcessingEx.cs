// Stand-in for the facade's description of an exception as a message (key, arguments and debug text).
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IExceptionProcessingEx
	{
		MessageDescription GetDescription(Exception exception);
	}
}
