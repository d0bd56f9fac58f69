// Stand-in for the platform's capture and replay of accessory configurations: reads and writes the simulated
// accessories and keeps copies in the client's extra blob (type, version, serial numbers, pairing id, user name).
using System;
using System.Collections.Generic;
using System.Text;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.AccessoryManager;
using ZalleRo.AppPlatform.IAcP;

namespace ZalleRo.AppPlatform.Facade
{
	public class AccessoryCaptureReplayNode : IAccessoryCaptureReplayNode
	{
		public const string BlobName = "AccessoryCaptureReplay";

		public IExtendedAccessory ReadFromDevice(AcPAccessoryLinkId linkId)
		{
			AcPAccessory accessory = SimulatedAccessoryInterface.Find(linkId.UniqueId);
			return accessory == null ? null : new ExtendedAccessory(accessory.Clone());
		}

		public void SaveToDevice(IExtendedAccessory accessory, AcPAccessoryLinkId linkId, RebootBehavior reboot)
		{
			AcPAccessory device = SimulatedAccessoryInterface.Find(linkId.UniqueId);
			if (device == null)
				throw new InvalidOperationException("Accessories.Msg.NotConnected");
			int i = SimulatedAccessoryInterface.Connected.IndexOf(device);
			SimulatedAccessoryInterface.Connected[i] = ((ExtendedAccessory)accessory).Device.Clone();
		}

		public List<IExtendedAccessory> ReadFromExtraBlob(IExtraBlobAccess extraBlob)
		{
			List<IExtendedAccessory> list = new List<IExtendedAccessory>();
			byte[] blob = extraBlob.GetExtraBlob(BlobName);
			if (blob == null)
				return list;
			foreach (string line in Encoding.UTF8.GetString(blob).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
				string[] f = line.Split('\t');
				ExtendedAccessory accessory = new ExtendedAccessory(new AcPAccessory(new AccTypeVersion(f[0], f[1], AcDPhysIf.AcDIrDA, f[2])));
				accessory.SerialNumberCustom = f[3];
				accessory.PairingId = int.Parse(f[4]);
				string valid;
				accessory.SetEndUserName(f[5], out valid);
				list.Add(accessory);
			}
			return list;
		}

		public void SaveToExtraBlob(List<IExtendedAccessory> accessories, IExtraBlobAccess extraBlob)
		{
			StringBuilder sb = new StringBuilder();
			foreach (IExtendedAccessory a in accessories)
				sb.Append(string.Join("\t", new[] { a.Accessory.TypeId.Type, a.Accessory.TypeId.Version, a.SerialNumberFactory,
					a.SerialNumberCustom, a.PairingId.ToString(), ((ExtendedAccessory)a).Device.Settings.EndUserName })).Append('\n');
			extraBlob.SetExtraBlob(BlobName, 1, Encoding.UTF8.GetBytes(sb.ToString()));
		}

		public void ClearInExtraBlob(IExtraBlobAccess extraBlob)
		{
			extraBlob.RemoveExtraBlob(BlobName);
		}
	}
}
