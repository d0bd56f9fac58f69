// The interfaces a property program model supports. Callers read them either as property program
// interfaces (PhysicalInterface) or as accessory interfaces (AcDPhysIf), so the set converts to both
// and can be masked with either.
namespace ZalleRo.AppPlatform.PropertyProgram
{
	public struct PhysicalInterfaceSet
	{
		private readonly PhysicalInterface _interfaces;

		public PhysicalInterfaceSet(PhysicalInterface interfaces)
		{
			_interfaces = interfaces;
		}

		public static implicit operator PhysicalInterface(PhysicalInterfaceSet set)
		{
			return set._interfaces;
		}

		public static implicit operator AcDPhysIf(PhysicalInterfaceSet set)
		{
			AcDPhysIf result = AcDPhysIf.NotSet;
			if ((set._interfaces & PhysicalInterface.Bluetooth) != 0)
				result |= AcDPhysIf.Bluetooth;
			if ((set._interfaces & (PhysicalInterface.USB | PhysicalInterface.WFD)) != 0)
				result |= AcDPhysIf.FENTANIX;
			return result;
		}

		public static PhysicalInterface operator &(PhysicalInterfaceSet set, PhysicalInterface mask)
		{
			return set._interfaces & mask;
		}

		public static AcDPhysIf operator &(PhysicalInterfaceSet set, AcDPhysIf mask)
		{
			return (AcDPhysIf)set & mask;
		}

		public override string ToString()
		{
			return _interfaces.ToString();
		}
	}
}
