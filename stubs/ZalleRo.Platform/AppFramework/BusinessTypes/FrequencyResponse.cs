// Stand-in for the platform's frequency response (levels over frequencies).
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class FrequencyResponse : TwoAssociationArray, IFrequencyResponse
	{
		public FrequencyResponse(int count) : base(count)
		{
		}

		public FrequencyResponse(double[] frequencies, double[] levels) : base(frequencies, levels)
		{
		}

		public FrequencyResponse(ITwoAssociationArray source) : base(source)
		{
		}

		/// <summary>True when the other curve has a level within the tolerance at each of this curve's frequencies.</summary>
		public bool Equals(ITwoAssociationArray other, double tolerance)
		{
			if (other == null)
				return false;
			for (int i = 0; i < Count; i++)
				if (System.Math.Abs(_value[i] - other.ValueFromKey(_key[i])) > tolerance)
					return false;
			return true;
		}

		/// <summary>Fills points without a level (NaN) at either end with the nearest known level.</summary>
		public void ExtrapolateHorizontal()
		{
			int first = 0, last = Count - 1;
			while (first < Count && double.IsNaN(_value[first]))
				first++;
			while (last >= 0 && double.IsNaN(_value[last]))
				last--;
			if (first > last)
				return;
			for (int i = 0; i < first; i++)
				_value[i] = _value[first];
			for (int i = last + 1; i < Count; i++)
				_value[i] = _value[last];
		}
	}
}
