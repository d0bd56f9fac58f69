// Stand-in for the platform's programming interface component of one side: the link quality is that of the
// simulated instrument on the side (excellent while connected, undefined without an instrument).
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes.Feature;
using ZalleRo.AppFramework.Utils.ComponentManagement;

namespace ZalleRo.AppPlatform.Hipi
{
	public class HipComponent : IComponent, IHI
	{
		private readonly Side _side;

		public HipComponent(Side side)
		{
			_side = side;
		}

		public ConnectionQoL ConnectionQuality
		{
			get { return SimulatedProgrammingInterface.Get(_side) == null ? ConnectionQoL.UNDEFINED : ConnectionQoL.EXCELLENT; }
		}

		public string[] GetInterfaceNames()
		{
			return new[] { "IHI" };
		}

		public object GetInterface(string interfaceName)
		{
			return interfaceName == "IHI" ? this : null;
		}

		public void Init()
		{
		}

		public void Clear()
		{
		}
	}
}
