// Stand-in for the platform's accessory with its identity; values outside their ranges are refused.
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;
using ZalleRo.AppPlatform.IAcP;
using ZalleRo.AppPlatform.IAcP.InfoModel;
using ZalleRo.AppPlatform.ValueTypes;

namespace ZalleRo.AppPlatform.AccessoryManager
{
	public class ExtendedAccessory : IExtendedAccessory
	{
		private static readonly IIntValueRange _pairingIdRange = new IntValueRange(0, 65535, 1);
		private int _pairingId;

		public ExtendedAccessory(AcPAccessory accessory)
		{
			Device = accessory;
		}

		/// <summary>The accessory configuration itself.</summary>
		public AcPAccessory Device { get; private set; }
		public IAccessory Accessory { get { return Device; } }
		public string SerialNumberFactory { get { return Device.TypeId.SerialNumber; } }
		public IStringValueRange SerialNumberCustomRange { get { return Device.Settings.SerialNumberCustomParam.DynamicRange; } }
		public IIntValueRange PairingIdRange { get { return _pairingIdRange; } }

		public string SerialNumberCustom
		{
			get { return Device.Settings.SerialNumberCustomParam.Value; }
			set { Device.Settings.SetSerialNumberCustom(value); }
		}

		public int PairingId
		{
			get { return _pairingId; }
			set
			{
				if (!_pairingIdRange.IsInRange(value))
					throw new ArgumentOutOfRangeException("value", value, "Not a pairing id.");
				_pairingId = value;
			}
		}

		/// <summary>Stores the name cut to the length the accessory holds; returns true when it had to be cut.</summary>
		public bool SetEndUserName(string name, out string validName)
		{
			int max = Device.Settings.EndUserNameParam.DynamicRange.MaxLength;
			validName = name == null ? string.Empty : (name.Length > max ? name.Substring(0, max) : name);
			Device.Settings.SetEndUserName(validName);
			return validName != name;
		}

		/// <summary>The accessory for another firmware of the same type keeps all settings; another type keeps none.</summary>
		public IInfoModelConfigureFromConflictCollection CheckConvertTo(AccTypeVersion typeVersion)
		{
			InfoModelConfigureFromConflictCollection conflicts = new InfoModelConfigureFromConflictCollection();
			if (typeVersion.Type != Device.TypeId.Type)
				conflicts.Add("Settings", InfoModelConfigureFromTolerance.ConvertAccessory);
			return conflicts;
		}

		public IExtendedAccessory ConvertTo(AccTypeVersion typeVersion)
		{
			ExtendedAccessory converted = new ExtendedAccessory(typeVersion.Type == Device.TypeId.Type
				? new AcPAccessory(typeVersion, Device.Settings) : new AcPAccessory(typeVersion));
			converted._pairingId = _pairingId;
			return converted;
		}

		public ExtendedAccessory Clone()
		{
			ExtendedAccessory copy = new ExtendedAccessory(Device.Clone());
			copy._pairingId = _pairingId;
			return copy;
		}
	}
}
