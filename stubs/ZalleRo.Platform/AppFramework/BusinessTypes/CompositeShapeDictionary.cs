// Stand-in for the platform's target curves of one ear calculated from the audiogram.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class CompositeShapeDictionary
	{
		public CompositeShapeDictionary(FrequencyResponse realEarInsertion)
		{
			RealEarInsertion = realEarInsertion;
		}

		/// <summary>Target real-ear insertion gain over frequency.</summary>
		public FrequencyResponse RealEarInsertion { get; private set; }
	}
}
