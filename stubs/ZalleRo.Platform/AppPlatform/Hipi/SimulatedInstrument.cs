// Stand-in for a hearing instrument as the simulated programming interface holds it: its identity, firmware,
// the values written to its memory and what it logged while worn.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public class SimulatedInstrument
	{
		public SimulatedInstrument(Side side, string productId, string serialNumber)
		{
			Side = side;
			ProductId = productId;
			SerialNumber = serialNumber;
			Name = productId;
			Label = serialNumber;
			Options = new string[0];
			FirmwareVersion = "1.0";
			AvailableFirmwareVersion = ZalleRo.AppPlatform.Facade.ProductCatalog.NewestFirmwareVersion(productId);
			Memory = new Dictionary<string, object>();
			DataLog = SimulatedDataLog.FewDaysOfUse(DateTime.Today);
		}

		public Side Side { get; private set; }
		public string ProductId { get; set; }
		public string SerialNumber { get; set; }
		public string Name { get; set; }
		/// <summary>The label (display serial number) that the instrument shows.</summary>
		public string Label { get; set; }
		public string[] Options { get; set; }
		public string FirmwareVersion { get; set; }
		/// <summary>The newest firmware that the software holds for the instrument's model.</summary>
		public string AvailableFirmwareVersion { get; set; }
		/// <summary>The full instrument id: product id and firmware version.</summary>
		public string Hiid { get { return ZalleRo.AppFramework.Utils.IdInterpreter.ConstructId(ProductId, FirmwareVersion); } }
		public bool Muted { get; set; }
		public int BeepCount { get; set; }
		/// <summary>Values written to the instrument, by feature name and program.</summary>
		public Dictionary<string, object> Memory { get; private set; }
		/// <summary>What the instrument logged while worn.</summary>
		public SimulatedDataLog DataLog { get; private set; }
		public DateTime LastWrite { get; set; }
	}
}
