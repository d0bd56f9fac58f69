// Stand-in for the platform's error when an instrument firmware upgrade is recommended.
using System;

namespace ZalleRo.AppPlatform.Hipi
{
	public class UpgradeRecommendedException : Exception
	{
		public UpgradeRecommendedException() : base("Msg.UpgradeRecommendedException") { }
		public UpgradeRecommendedException(string message) : base(message) { }
		public UpgradeRecommendedException(string message, Exception inner) : base(message, inner) { }
	}
}
