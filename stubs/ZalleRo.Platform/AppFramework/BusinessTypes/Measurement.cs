// Stand-in for the platform's measured curve of an acoustic transfer function (RECD, open ear gain).
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class Measurement
	{
		public DataSource Source { get; set; }
		public ITwoAssociationArray Points { get; set; }
	}
}
