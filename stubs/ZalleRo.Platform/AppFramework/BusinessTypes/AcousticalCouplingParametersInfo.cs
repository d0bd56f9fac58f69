// Stand-in for the platform's acoustic coupling parts an instrument model can be fitted with.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class AcousticalCouplingParametersInfo
	{
		public AcousticalCouplingParametersInfo()
		{
		}

		public AcousticalCouplingParametersInfo(IEnumValueRange tubes, IEnumValueRange hooks, IEnumValueRange vents, IEnumValueRange shells, IEnumValueRange receivers)
		{
			Tubes = tubes;
			Hooks = hooks;
			Vents = vents;
			Shells = shells;
			Receivers = receivers;
		}

		public IEnumValueRange Tubes { get; set; }
		public IEnumValueRange Hooks { get; set; }
		public IEnumValueRange Vents { get; set; }
		public IEnumValueRange Shells { get; set; }
		public IEnumValueRange Receivers { get; set; }
	}
}
