// Stand-in for the platform's node of one accessory of the client: its configuration, and whether that was
// written to the accessory since the last change.
using ZalleRo.AppPlatform.AccessoryManager;
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public class AccessoryNode : IAccessoryNode
	{
		private readonly AccessoryManagerNode _manager;
		private ExtendedAccessory _accessory;

		public AccessoryNode(AccessoryManagerNode manager, ExtendedAccessory accessory)
		{
			_manager = manager;
			_accessory = accessory;
			Saved = false;
			Added = System.DateTime.Now;
		}

		public ExtendedAccessory Accessory { get { return _accessory; } }
		public AccTypeVersion AccessoryTypeVersion { get { return _accessory.Device.TypeId; } }
		public bool Saved { get; set; }
		public System.DateTime Added { get; private set; }

		public string SerialNumber
		{
			get
			{
				string custom = _accessory.SerialNumberCustom;
				return string.IsNullOrEmpty(custom) ? _accessory.SerialNumberFactory : custom;
			}
		}

		public string SerialNumberCustom
		{
			set
			{
				_accessory.SerialNumberCustom = value;
				Saved = false;
			}
		}

		public bool NeedsToBeSaved()
		{
			return !Saved;
		}

		public void Remove()
		{
			_manager.Remove(this);
		}

		public IExtendedAccessory CloneAccessory()
		{
			return _accessory.Clone();
		}

		/// <summary>Takes over a changed configuration; it then needs to be written to the accessory.</summary>
		public void Configure(IExtendedAccessory configuration)
		{
			_accessory = ((ExtendedAccessory)configuration).Clone();
			Saved = false;
		}
	}
}
