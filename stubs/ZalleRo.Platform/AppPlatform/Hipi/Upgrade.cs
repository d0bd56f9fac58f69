// Stand-in for the platform's firmware upgrade of one simulated instrument. The instrument holds its firmware
// version; the newest firmware is the one that the product catalog holds for its model (the instrument's
// available firmware version). Exchanging the module (lab tool) makes it another model of its family with a new label.
using System;
using System.Linq;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppPlatform.Hipi
{
	public class Upgrade : IUpgrade
	{
		private readonly Side _side;

		public Upgrade(Side side)
		{
			_side = side;
		}

		public event UpgradeProgressEventHandler UpgradeProgress;

		private SimulatedInstrument Instrument
		{
			get
			{
				SimulatedInstrument instrument = SimulatedProgrammingInterface.Get(_side);
				if (instrument == null)
					throw new FittingDeviceConnectionLostException(_side);
				return instrument;
			}
		}

		public HiUpgradeState GetHiUpgradeState(ref string productId, ref string serialNumber, ref string upgradeVersion)
		{
			SimulatedInstrument instrument = Instrument;
			productId = instrument.ProductId;
			serialNumber = instrument.SerialNumber;
			upgradeVersion = instrument.FirmwareVersion;
			// A newer package can be installed (or the firmware formatted); firmware newer than the package is the system's.
			int compare = string.CompareOrdinal(instrument.AvailableFirmwareVersion, instrument.FirmwareVersion);
			return compare > 0 ? HiUpgradeState.Format : compare < 0 ? HiUpgradeState.SystemNewer : HiUpgradeState.UpToDate;
		}

		public HiUpgradeState GetHiUpgradeState(ref string connectedSerialNumber, ref string productId)
		{
			string upgradeVersion = null;
			return GetHiUpgradeState(ref productId, ref connectedSerialNumber, ref upgradeVersion);
		}

		public string AvailableUpdate(string hiid)
		{
			SimulatedInstrument instrument = Instrument;
			return string.CompareOrdinal(instrument.AvailableFirmwareVersion, instrument.FirmwareVersion) > 0 ? IdInterpreter.ConstructId(IdInterpreter.GetBaseId(hiid), instrument.AvailableFirmwareVersion) : null;
		}

		public string AvailableUpdateVersion(string hiid)
		{
			return Instrument.AvailableFirmwareVersion;
		}

		/// <summary>An upgrade is mandatory when the major firmware version differs.</summary>
		public bool IsUpgradeMandatory(string hiid)
		{
			SimulatedInstrument instrument = Instrument;
			return Major(instrument.AvailableFirmwareVersion) > Major(instrument.FirmwareVersion);
		}

		public bool IsUpgradeRefittingRequired(string hiid, string availableUpdate)
		{
			return availableUpdate != null && IsUpgradeMandatory(hiid);
		}

		private static int Major(string version)
		{
			int major;
			return int.TryParse((version ?? "0").Split('.')[0], out major) ? major : 0;
		}

		public ComposedHiid GetComposedHiidAfterUpgradeToNewestPackage(ComposedHiid hiid)
		{
			return new ComposedHiid(hiid.Id, hiid.Options);
		}

		public UpgradeResult UpgradeToNewest(AreModelConversionConflictsAcceptableDelegate conflictsAcceptable, string serialNumber)
		{
			SimulatedInstrument instrument = Instrument;
			if (instrument.SerialNumber != serialNumber)
				throw new WrongHiConnectedException("FirmwareUpgrade.HiStatusChanged");
			for (int percent = 0; percent <= 100; percent += 20)
				if (UpgradeProgress != null)
					UpgradeProgress(this, new UpgradeProgressEventArgs(percent, "FirmwareUpgrade.Progress"));
			instrument.FirmwareVersion = instrument.AvailableFirmwareVersion;
			return UpgradeResult.Ok;
		}

		public UpgradeResult Format(AreModelConversionConflictsAcceptableDelegate conflictsAcceptable, string serialNumber)
		{
			UpgradeResult result = UpgradeToNewest(conflictsAcceptable, serialNumber);
			Instrument.Memory.Clear();
			return result;
		}

		public void Recover()
		{
			Instrument.Muted = false;
		}

		/// <summary>The catalog's models of the instrument's family that it can become, as full ids (with their newest firmware).</summary>
		public string[] GetReplacementHIVersions(string hiid, bool includeCurrent)
		{
			IHiSelectionInfo current = ProductCatalog.FindByHiid(hiid);
			if (current == null)
				return new string[0];
			return ProductCatalog.All.Where(p => p.Family == current.Family && (includeCurrent || p.ProductID != current.ProductID))
				.Select(p => IdInterpreter.ConstructId(p.ProductID, ProductCatalog.NewestFirmwareVersion(p.ProductID))).ToArray();
		}

		/// <summary>Makes the connected instrument (of id hiid) the replacement model, showing the given display serial number.</summary>
		public void SetupReplacementHI(string serialNumber, string hiid, string replacementHiid)
		{
			SimulatedInstrument instrument = Instrument;
			if (instrument.Hiid != hiid)
				throw new WrongHiConnectedException("FirmwareUpgrade.HiStatusChanged");
			for (int percent = 0; percent <= 100; percent += 50)
				if (UpgradeProgress != null)
					UpgradeProgress(this, new UpgradeProgressEventArgs(percent, "FirmwareUpgrade.Progress"));
			instrument.ProductId = IdInterpreter.GetBaseId(replacementHiid);
			instrument.FirmwareVersion = IdInterpreter.GetVersion(replacementHiid);
			instrument.Label = serialNumber;
			instrument.Memory.Clear();
		}
	}
}
