// Stand-in for the scope of a facade command: the changes made until it is disposed form one command.
using System;

namespace ZalleRo.AppPlatform.Facade
{
	public interface ICommandCaller : IDisposable
	{
	}
}
