// Stand-in for the platform's hearing-loss simulator: keeps the audiograms and the on/off switch.
namespace ZalleRo.AppPlatform.MultiMedia
{
	public static class HearingLoss
	{
		private static double[][] _threshold = new double[2][];
		private static double[][] _ucl = new double[2][];

		public static bool SimulationOn { get; set; }

		public static void SetAudiogram(double[] thresholdLeft, double[] thresholdRight, double[] uclLeft, double[] uclRight)
		{
			_threshold = new[] { thresholdLeft, thresholdRight };
			_ucl = new[] { uclLeft, uclRight };
		}
	}
}
