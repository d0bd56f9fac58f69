// Stand-in for the platform's value range of a hearing instrument parameter.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IValueRange
	{
		bool IsValueObjectInRange(object value);
	}
}
