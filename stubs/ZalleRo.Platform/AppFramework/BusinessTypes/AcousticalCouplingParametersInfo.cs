// Stand-in for the platform's product data of the acoustic couplings a model can be fitted with.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AcousticalCouplingParametersInfo
	{
		public IEnumValueRange Vents { get; set; }
		public IEnumValueRange Tubes { get; set; }
		public IEnumValueRange Hooks { get; set; }
		public IEnumValueRange Shells { get; set; }
		public IEnumValueRange Receivers { get; set; }
	}
}
