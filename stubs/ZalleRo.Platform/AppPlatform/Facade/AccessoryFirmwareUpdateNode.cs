// Stand-in for the platform's firmware update of one simulated accessory: the newest firmware the host set for
// its type is offered; users may only update, service may also go back to the installed version.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.IAcP;
using ZalleRo.AppPlatform.IAcP.Features;

namespace ZalleRo.AppPlatform.Facade
{
	public class AccessoryFirmwareUpdateNode : IAccessoryFirmwareUpdateNode
	{
		private readonly AcPAccessoryLinkId _linkId;

		public AccessoryFirmwareUpdateNode(AcPAccessoryLinkId linkId)
		{
			_linkId = linkId;
		}

		private AcPAccessory Device
		{
			get
			{
				AcPAccessory device = SimulatedAccessoryInterface.Find(_linkId.UniqueId);
				if (device == null)
					throw new InvalidOperationException("Accessories.Msg.NotConnected");
				return device;
			}
		}

		public AccTypeVersion[] GetAvailableUpdates(AcPFirmwareUpdateUserRole userRole)
		{
			List<AccTypeVersion> list = new List<AccTypeVersion>();
			AccTypeVersion current = Device.TypeId;
			string newest = SimulatedAccessoryInterface.NewestFirmware(current.Type);
			if (newest != null && string.CompareOrdinal(newest, current.Version) > 0) {
				AccTypeVersion update = new AccTypeVersion(current.Type, newest, current.PhysIf, current.SerialNumber);
				update.AcPFirmwareUpdateRecommendation = AcPFirmwareUpdateRecommendation.RecommendUpdate;
				list.Add(update);
			}
			if (userRole == AcPFirmwareUpdateUserRole.ServiceOrManufacturer)
				list.Add(new AccTypeVersion(current.Type, current.Version, current.PhysIf, current.SerialNumber));
			return list.ToArray();
		}

		public IInfoModelConfigure ReadAccessory()
		{
			return Device.Clone();
		}

		/// <summary>All settings carry over between versions of one type; another type keeps only the device group.</summary>
		public IInfoModelConfigure ConvertAccessory(IInfoModelConfigure original, AccTypeVersion version, out IInfoModelConfigureFromConflictCollection conflicts)
		{
			InfoModelConfigureFromConflictCollection found = new InfoModelConfigureFromConflictCollection();
			AcPAccessory converted = new AcPAccessory(version);
			AcPAccessory source = original as AcPAccessory;
			if (source != null) {
				if (source.TypeId.Type == version.Type)
					CopySettings(source, converted);
				else
					found.Add("Settings", InfoModelConfigureFromTolerance.ConvertAccessory);
			}
			conflicts = found;
			return converted;
		}

		private static void CopySettings(AcPAccessory from, AcPAccessory to)
		{
			AccessorySettings s = from.Settings.Clone();
			to.Settings.FitterName = s.FitterName;
			to.Settings.FitterPhone = s.FitterPhone;
			to.Settings.FitterAddress1 = s.FitterAddress1;
			to.Settings.FitterAddress2 = s.FitterAddress2;
			to.Settings.LanguageName = s.LanguageName;
			to.Settings.SetEndUserName(s.EndUserName);
		}

		public void UpdateFirmware(AccTypeVersion version, IInfoModelConfigure configuration, AcPFirmwareUpdateUserRole userRole, AccessoryUpdateProgressDelegate progress)
		{
			AcPAccessory device = Device;
			if (userRole == AcPFirmwareUpdateUserRole.User && string.CompareOrdinal(version.Version, device.TypeId.Version) < 0)
				throw new InvalidOperationException("AccessoryFirmwareUpgrade.DownGradeForbidden");
			for (int percent = 0; percent <= 100; percent += 25)
				if (progress != null)
					progress(percent, "AccessoryFirmwareUpgrade.Progress", version.ToString());
			AcPAccessory updated = configuration as AcPAccessory ?? new AcPAccessory(version);
			int i = SimulatedAccessoryInterface.Connected.IndexOf(device);
			SimulatedAccessoryInterface.Connected[i] = updated;
		}

		public void RecoverFromFailedFirmwareUpdate(AccessoryUpdateProgressDelegate progress)
		{
			if (progress != null)
				progress(100, "AccessoryFirmwareUpgrade.Recovered", Device.TypeId.ToString());
		}
	}
}
