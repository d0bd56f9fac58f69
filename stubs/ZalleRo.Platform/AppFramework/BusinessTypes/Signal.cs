// Stand-in for the platform's signal of the in-situ signal generator.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public abstract class Signal
	{
		public double Frequency { get; set; }
		public double Level { get; set; }
	}
}
