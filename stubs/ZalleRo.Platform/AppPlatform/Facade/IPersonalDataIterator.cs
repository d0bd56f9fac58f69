// Stand-in for the facade's walk over the stored clients.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IPersonalDataIterator
	{
		IPersonalData[] GetAll();
		IPersonalData[] GetNext(int count);
	}
}
