// Stand-in for the platform's curve: level values at frequencies.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class FrequencyResponse
	{
		private double[] _key;
		private double[] _value;

		public FrequencyResponse(int count)
		{
			_key = new double[count];
			_value = new double[count];
		}

		public FrequencyResponse(double[] key, double[] value)
		{
			_key = (double[])key.Clone();
			_value = (double[])value.Clone();
		}

		/// <summary>Frequencies in Hz.</summary>
		public double[] Key
		{
			get { return _key; }
		}

		/// <summary>Levels in dB.</summary>
		public double[] Value
		{
			get { return _value; }
		}

		public int Count
		{
			get { return _key.Length; }
		}

		public FrequencyResponse Clone()
		{
			return new FrequencyResponse(_key, _value);
		}
	}
}
