// Stand-in for the platform's list of accessories found.
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.IAcP
{
	public interface IAccessoryLinkIdCollection<T> : IEnumerable<T>
	{
		int Count { get; }
	}
}
