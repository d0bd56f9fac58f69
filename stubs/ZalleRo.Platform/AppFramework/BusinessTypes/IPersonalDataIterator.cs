// Stand-in for the platform's walk over the stored clients.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IPersonalDataIterator
	{
		IPersonalData[] GetAll();
		IPersonalData[] GetNext(int count);
	}
}
