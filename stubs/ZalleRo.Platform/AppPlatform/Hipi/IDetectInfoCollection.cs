// Stand-in for the platform's list of the instruments found on a programming interface.
using System.Collections;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IDetectInfoCollection : ICollection
	{
		void Add(IDetectInfo info);
		IDetectInfo this[int index] { get; }
	}
}
