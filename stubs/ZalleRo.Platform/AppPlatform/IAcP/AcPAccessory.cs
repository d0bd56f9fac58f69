// Stand-in for the platform's accessory configuration: its type and version and the setting groups that the
// accessory type supports (remote controls with a display have all of them, simple ones only the device group).
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.IAcP.Features;
using ZalleRo.AppPlatform.IAcP.InfoModel;

namespace ZalleRo.AppPlatform.IAcP
{
	public class AcPAccessory : IInfoModelConfigure, IAccessory, IParamGroupContainerSubset
	{
		private static readonly Type[] _simpleGroups = { typeof(IDeviceA) };

		public AcPAccessory(AccTypeVersion typeId)
		{
			TypeId = typeId;
			Settings = new AccessorySettings();
		}

		public AcPAccessory(AccTypeVersion typeId, AccessorySettings settings)
		{
			TypeId = typeId;
			Settings = settings.Clone();
		}

		public AccTypeVersion TypeId { get; private set; }
		public AccessorySettings Settings { get; private set; }

		public bool HasDisplay
		{
			get { return TypeId.Type == "MyPilot" || TypeId.Type == "CommButton"; }
		}

		public object GetFirstGroupSupportingInterface(Type featureInterface)
		{
			if (featureInterface == null || !featureInterface.IsInstanceOfType(Settings))
				return null;
			return HasDisplay || Array.IndexOf(_simpleGroups, featureInterface) >= 0 ? Settings : null;
		}

		public AcPAccessory Clone()
		{
			AcPAccessory copy = new AcPAccessory(TypeId);
			copy.Settings = Settings.Clone();
			return copy;
		}
	}
}
