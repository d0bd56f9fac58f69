// Stand-in for the platform's long-term spectrum of a sound type: lower and upper levels over frequency.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class SoundTypeData
	{
		public SoundTypeData(double[] frequencies, double[] lsl, double[] usl)
		{
			Frequencies = frequencies;
			LSL = lsl;
			USL = usl;
		}

		public double[] Frequencies { get; private set; }
		public double[] LSL { get; private set; }
		public double[] USL { get; private set; }
	}
}
