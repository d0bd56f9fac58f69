// Stand-in for the platform's pair of associated values (a key and its value, e.g. a frequency range's lower and upper bound).
namespace ZalleRo.AppPlatform.Hipi
{
	public class TwoAssociation
	{
		public TwoAssociation(double key, double value)
		{
			Key = key;
			Value = value;
		}

		public double Key { get; set; }

		public double Value { get; set; }
	}
}
