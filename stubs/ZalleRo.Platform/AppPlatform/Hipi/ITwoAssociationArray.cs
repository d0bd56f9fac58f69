// Stand-in for the platform's curve: values over keys (usually levels over frequencies).
namespace ZalleRo.AppPlatform.Hipi
{
	public interface ITwoAssociationArray
	{
		double[] Key { get; }
		double[] Value { get; }
		int Count { get; }
		TwoAssociation this[int index] { get; }
		double ValueFromKey(double key);
		double[] ValueFromKey(double[] keys);
		ITwoAssociationArray Subtract(ITwoAssociationArray other);
	}
}
