// Stand-in for the platform's accessory manager: the accessories added for the current client (each client has its
// own, kept with the client when it is saved) are listed by type; a configuration is saved into the connected
// accessories of the same type; detection lists what the simulated accessory interface holds. An accessory of a type
// that nothing in reach is of, added by hand, is the client's own, which the fitter holds within the interface's reach
// (over infrared). The user role is the ordinary user: service functions stay closed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.AccessoryManager;
using ZalleRo.AppPlatform.IAcP;
using ZalleRo.AppPlatform.IAcP.Features;

namespace ZalleRo.AppPlatform.Facade
{
	public class AccessoryManagerNode : IAccessoryManagerNode, IExceptionProcessingEx
	{
		/// <summary>How many accessories of one type a client may have.</summary>
		public const int MaxAccessoriesPerType = 4;

		private readonly Dictionary<Guid, List<AccessoryNode>> _accessories = new Dictionary<Guid, List<AccessoryNode>>();
		private readonly Func<Guid> _client;
		private readonly Func<Guid, string> _stored;
		private readonly AccessoryCaptureReplayNode _captureReplay = new AccessoryCaptureReplayNode();
		private int _serial;
		private int _monitoringPaused;

		/// <param name="client">The current client's ID.</param>
		/// <param name="stored">The accessories kept with a client (Text), null for a client not saved.</param>
		public AccessoryManagerNode(Func<Guid> client, Func<Guid, string> stored)
		{
			_client = client;
			_stored = stored;
		}

		/// <summary>The accessories of the current client, at first those kept with it.</summary>
		private List<AccessoryNode> Accessories
		{
			get
			{
				List<AccessoryNode> list;
				if (!_accessories.TryGetValue(_client(), out list))
					_accessories[_client()] = list = Parse(_stored(_client()));
				return list;
			}
		}

		/// <summary>The accessories of the current client as text, one entry each: its type, version, interface, serial number,
		/// pairing id, whether its configuration was written, and its settings.</summary>
		public string Text()
		{
			List<string> entries = new List<string>();
			foreach (AccessoryNode node in Accessories) {
				AccTypeVersion id = node.AccessoryTypeVersion;
				AccessorySettings s = node.Accessory.Device.Settings;
				string[] fields = { id.Type, id.Version, id.PhysIf.ToString(), id.SerialNumber, node.Accessory.PairingId.ToString(CultureInfo.InvariantCulture),
					node.Saved.ToString(), s.EndUserName, s.SerialNumberCustomParam.Value, s.BacklightIntervalSeconds.ToString(), s.FitterName, s.FitterPhone,
					s.FitterAddress1, s.FitterAddress2, s.DateDisplayMode.ToString(), s.TimeDisplayMode.ToString(), s.ProgramDisplayMode.ToString(),
					s.MyPilotSkin.ToString(), s.RepeatDialEnable.ToString(), s.VoiceDialEnable.ToString(), s.LanguageName };
				entries.Add(string.Join(";", fields.Select(f => Uri.EscapeDataString(f ?? string.Empty)).ToArray()));
			}
			return string.Join("|", entries.ToArray());
		}

		/// <summary>The accessories of a Text; the serial numbers of accessories added later follow theirs.</summary>
		private List<AccessoryNode> Parse(string text)
		{
			List<AccessoryNode> list = new List<AccessoryNode>();
			foreach (string entry in (text ?? string.Empty).Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries)) {
				string[] f = entry.Split(';').Select(Uri.UnescapeDataString).ToArray();
				AcPAccessory accessory = new AcPAccessory(new AccTypeVersion(f[0], f[1], (AcDPhysIf)Enum.Parse(typeof(AcDPhysIf), f[2]), f[3]));
				AccessorySettings s = accessory.Settings;
				s.SetEndUserName(f[6]);
				s.SetSerialNumberCustom(f[7]);
				s.BacklightIntervalSeconds = (BacklightIntervalSetting)Enum.Parse(typeof(BacklightIntervalSetting), f[8]);
				s.FitterName = f[9];
				s.FitterPhone = f[10];
				s.FitterAddress1 = f[11];
				s.FitterAddress2 = f[12];
				s.DateDisplayMode = (DateDisplayMode)Enum.Parse(typeof(DateDisplayMode), f[13]);
				s.TimeDisplayMode = (TimeDisplayMode)Enum.Parse(typeof(TimeDisplayMode), f[14]);
				s.ProgramDisplayMode = (ProgramDisplayMode)Enum.Parse(typeof(ProgramDisplayMode), f[15]);
				s.MyPilotSkin = (ActiveMyPilotSkin)Enum.Parse(typeof(ActiveMyPilotSkin), f[16]);
				s.RepeatDialEnable = bool.Parse(f[17]);
				s.VoiceDialEnable = bool.Parse(f[18]);
				s.LanguageName = f[19];
				ExtendedAccessory extended = new ExtendedAccessory(accessory) { PairingId = int.Parse(f[4], CultureInfo.InvariantCulture) };
				list.Add(new AccessoryNode(this, extended) { Saved = bool.Parse(f[5]) });
				int serial;
				if (f[3].StartsWith("N") && int.TryParse(f[3].Substring(1), out serial))
					_serial = Math.Max(_serial, serial);
			}
			return list;
		}

		/// <summary>The language of new accessories (the remote control's language), kept in the application's settings.</summary>
		public string DefaultLanguage
		{
			get { return ChinookConfig.GetValue("AccessoryDefaultLanguage", "en"); }
			set { ChinookConfig.SetValue("AccessoryDefaultLanguage", value); }
		}
		public string[] SupportedLanguages { get { return new[] { "en", "de", "fr", "it", "es", "ja" }; } }
		public bool IsHipMonitoringPaused { get { return _monitoringPaused > 0; } }

		private List<AccessoryNode> OfType(string accType)
		{
			return Accessories.FindAll(a => a.AccessoryTypeVersion.Type == accType);
		}

		public bool ContainsAccessories(string accType)
		{
			return OfType(accType).Count > 0;
		}

		public bool MayAddAccessory(string accType)
		{
			return !string.IsNullOrEmpty(accType) && OfType(accType).Count < MaxAccessoriesPerType;
		}

		public IAccessoryNode AddAccessory(string accType)
		{
			if (!MayAddAccessory(accType))
				throw new InvalidOperationException("Accessories.Msg.MaxReached");
			_serial++;
			AcPAccessory accessory = new AcPAccessory(new AccTypeVersion(accType, "1.0", AcDPhysIf.AcDIrDA, "N" + _serial.ToString("0000")));
			accessory.Settings.LanguageName = DefaultLanguage;
			AccessoryNode node = new AccessoryNode(this, new ExtendedAccessory(accessory));
			Accessories.Add(node);
			if (!SimulatedAccessoryInterface.Connected.Any(a => a.TypeId.Type == accType))
				SimulatedAccessoryInterface.Connect(accType, accessory.TypeId.Version, accessory.TypeId.SerialNumber);
			return node;
		}

		public void Remove(AccessoryNode node)
		{
			Accessories.Remove(node);
		}

		public ICollection GetAccessories(string accType)
		{
			return OfType(accType).ToArray();
		}

		public int GetAccessoryCount(string accType)
		{
			return OfType(accType).Count;
		}

		public IAccessoryNode GetNewestAccessory(string accType)
		{
			List<AccessoryNode> list = OfType(accType);
			return list.Count == 0 ? null : list[list.Count - 1];
		}

		public ICollection GetAccessoriesThatNeedToBeConfigured()
		{
			return Accessories.FindAll(a => a.NeedsToBeSaved()).ToArray();
		}

		public bool NeedsToBeConfigured(string accType)
		{
			return OfType(accType).Exists(a => a.NeedsToBeSaved());
		}

		public bool NeedsToBeSaved()
		{
			return Accessories.Exists(a => a.NeedsToBeSaved());
		}

		public bool AccessoryEqualsExactly(IExtendedAccessory accessory1, IExtendedAccessory accessory2)
		{
			if (accessory1 == null || accessory2 == null)
				return accessory1 == accessory2;
			return accessory1.Accessory.TypeId.Type == accessory2.Accessory.TypeId.Type
				&& accessory1.SerialNumberCustom == accessory2.SerialNumberCustom && accessory1.PairingId == accessory2.PairingId
				&& ((ExtendedAccessory)accessory1).Device.Settings.EqualsExactly(((ExtendedAccessory)accessory2).Device.Settings);
		}

		public void DistributeConfigurationAcrossEqualType(IExtendedAccessory configuration)
		{
			foreach (AccessoryNode node in OfType(configuration.Accessory.TypeId.Type))
				node.Configure(configuration);
		}

		public IAccessoryLinkIdCollection<AcPAccessoryLinkId> DetectAccessories()
		{
			List<AcPAccessoryLinkId> found = new List<AcPAccessoryLinkId>();
			foreach (AcPAccessory accessory in SimulatedAccessoryInterface.Connected) {
				AcPAccessoryLinkId link = new AcPAccessoryLinkId(accessory.TypeId);
				string newest = SimulatedAccessoryInterface.NewestFirmware(accessory.TypeId.Type);
				if (newest != null && string.CompareOrdinal(newest, accessory.TypeId.Version) > 0)
					link.AcPFirmwareUpdateRecommendation = AcPFirmwareUpdateRecommendation.RecommendUpdate;
				found.Add(link);
			}
			return new AccessoryLinkIdCollection<AcPAccessoryLinkId>(found);
		}

		/// <summary>Writes the client's configuration of that type into a connected accessory.</summary>
		public SaveConnectedAccessoryResultType SaveToConnected(AcPAccessory connected)
		{
			List<AccessoryNode> ofType = OfType(connected.TypeId.Type);
			if (ofType.Count == 0)
				return SaveConnectedAccessoryResultType.Unknown;
			string newest = SimulatedAccessoryInterface.NewestFirmware(connected.TypeId.Type);
			if (newest != null && string.CompareOrdinal(newest, connected.TypeId.Version) > 0) {
				connected.TypeId.AcPFirmwareUpdateRecommendation = AcPFirmwareUpdateRecommendation.RequestUpdate;
				return SaveConnectedAccessoryResultType.FirmwareUpdateRequired;
			}
			AccessoryNode source = ofType[ofType.Count - 1];
			AcPAccessory written = source.Accessory.Device.Clone();
			int i = SimulatedAccessoryInterface.Connected.IndexOf(connected);
			SimulatedAccessoryInterface.Connected[i] = new AcPAccessory(connected.TypeId, written.Settings);
			foreach (AccessoryNode node in ofType)
				node.Saved = true;
			return SaveConnectedAccessoryResultType.Success;
		}

		public ISaveAccessoriesSession GetNewSaveAccessoriesSession()
		{
			return new SaveAccessoriesSession(this);
		}

		public IAccessoryCaptureReplayNode GetCaptureReplayNode()
		{
			return _captureReplay;
		}

		public IAccessoryFirmwareUpdateNode GetUpdateNode(AcPAccessoryLinkId linkId)
		{
			return new AccessoryFirmwareUpdateNode(linkId);
		}

		public AcPFirmwareUpdateUserRole GetUserRole()
		{
			return AcPFirmwareUpdateUserRole.User;
		}

		/// <summary>The exception's message as the display key, the whole exception as the debug text.</summary>
		public MessageDescription GetDescription(Exception exception)
		{
			return exception == null ? null : new MessageDescription(exception.Message, exception.ToString());
		}

		public IDisposable PauseHipMonitoring()
		{
			_monitoringPaused++;
			return new MonitoringPause(this);
		}

		private sealed class MonitoringPause : IDisposable
		{
			private AccessoryManagerNode _owner;

			public MonitoringPause(AccessoryManagerNode owner)
			{
				_owner = owner;
			}

			public void Dispose()
			{
				if (_owner != null)
					_owner._monitoringPaused--;
				_owner = null;
			}
		}
	}
}
