// Stand-in for the programming interface (fitting device) with the hearing instruments on it. A pair by
// default; the host may remove one side or both (Configure) to simulate one instrument or none. Its own
// settings file, SimulatedInstruments.cfg in the user's application data folder (ZalleRo), chooses the model
// on each side ("Left=Bangkok_V", "Right=None"), the serial number of the remote control beside them
// ("RemoteControl=10000001") and can make the device fail ("DeviceError=true"); it can put instruments that hold an audiogram
// written with another client ("HiAudiogram=45") or a noise canceller strength per side ("LeftNoiseCanceller=Strong"). Automatic detection goes through the
// first configured communication link: the wireless fitting device in range, or else the wired device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils;
using ZalleRo.AppFramework.Utils.ComponentManagement;
using ZalleRo.AppPlatform.PropertyProgram;

namespace ZalleRo.AppPlatform.Hipi
{
	public static class SimulatedProgrammingInterface
	{
		private static readonly SimulatedInstrument[] _instruments = new SimulatedInstrument[2];
		private static bool _connected = true;

		/// <summary>The model that the interface holds on a side that the settings file doesn't name.</summary>
		public const string DefaultModel = "SIM.BTE.01";

		static SimulatedProgrammingInterface()
		{
			Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			try
			{
				if (File.Exists(SettingsFile))
				{
					foreach (string line in File.ReadAllLines(SettingsFile))
					{
						int eq = line.IndexOf('=');
						if (eq > 0)
							settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
					}
				}
			}
			catch (IOException)
			{
			}
			string left, right, error, leftSerial, rightSerial, audiogram, leftNc, rightNc;
			LeftSerialNumber = settings.TryGetValue("LeftSerialNumber", out leftSerial) ? leftSerial : "L0000001";
			RightSerialNumber = settings.TryGetValue("RightSerialNumber", out rightSerial) ? rightSerial : "R0000001";
			double loss;
			HiAudiogram = settings.TryGetValue("HiAudiogram", out audiogram) && double.TryParse(audiogram, NumberStyles.Float, CultureInfo.InvariantCulture, out loss) ? loss : (double?)null;
			NoiseCancellerStrength = new[] { settings.TryGetValue("LeftNoiseCanceller", out leftNc) ? leftNc : null, settings.TryGetValue("RightNoiseCanceller", out rightNc) ? rightNc : null };
			Configure(settings.TryGetValue("Left", out left) ? left : DefaultModel, settings.TryGetValue("Right", out right) ? right : DefaultModel);
			int remote;
			string remoteText;
			RemoteControlSerialNumber = settings.TryGetValue("RemoteControl", out remoteText) && int.TryParse(remoteText, out remote) ? remote : 10000001;
			DeviceError = settings.TryGetValue("DeviceError", out error) && string.Equals(error, "true", StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The settings file of the simulated programming interface, in the user's application data folder.</summary>
		public static string SettingsFile
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalleRo", "SimulatedInstruments.cfg"); }
		}

		/// <summary>The serial number of the remote control beside the instruments, which a learning instrument records
		/// (setting "RemoteControl"; 0 for none).</summary>
		public static int RemoteControlSerialNumber { get; set; }

		/// <summary>The serial numbers of the instruments put on each side (settings "LeftSerialNumber", "RightSerialNumber").</summary>
		public static string LeftSerialNumber { get; set; }
		public static string RightSerialNumber { get; set; }

		/// <summary>The hearing loss (dB HL, flat) of the audiogram that the instruments put on hold, written with another client
		/// (setting "HiAudiogram"; none when null).</summary>
		public static double? HiAudiogram { get; set; }

		/// <summary>The noise canceller strength that every program of the instrument put on each side holds, [0] left, [1] right
		/// (settings "LeftNoiseCanceller", "RightNoiseCanceller": Off, Weak, Moderate, Strong; none when null).</summary>
		public static string[] NoiseCancellerStrength { get; set; }

		/// <summary>The programming device fails: detecting and reading the instruments throw its error.</summary>
		public static bool DeviceError { get; set; }

		/// <summary>Throws the device's error when the setting makes it fail.</summary>
		public static void CheckDevice(Side side)
		{
			if (DeviceError)
				throw new FittingDeviceConnectionLostException(side);
		}

		/// <summary>Puts simulated instruments on the given sides (Both, Left, Right; NotSet for none).</summary>
		public static void Configure(Side sides)
		{
			Configure(sides == Side.Both || sides == Side.Left ? DefaultModel : null, sides == Side.Both || sides == Side.Right ? DefaultModel : null);
		}

		/// <summary>Puts an instrument of the model (a product id of the catalogue) on each side; null, empty or "None" for none.</summary>
		public static void Configure(string leftModel, string rightModel)
		{
			_instruments[(int)Side.Left] = IsNone(leftModel) ? null : new SimulatedInstrument(Side.Left, leftModel, LeftSerialNumber);
			_instruments[(int)Side.Right] = IsNone(rightModel) ? null : new SimulatedInstrument(Side.Right, rightModel, RightSerialNumber);
			foreach (SimulatedInstrument instrument in _instruments)
			{
				if (instrument == null)
					continue;
				if (NoiseCancellerStrength[(int)instrument.Side] != null)
					instrument.Memory["NoiseCanceller.Strength"] = NoiseCancellerStrength[(int)instrument.Side];
				if (HiAudiogram != null)
					instrument.Memory["Diagnostics"] = FlatAudiogram(HiAudiogram.Value);
			}
		}

		/// <summary>Audiological data with a flat air conduction threshold from 250 Hz to 8 kHz.</summary>
		private static Diagnostics FlatAudiogram(double loss)
		{
			double[] frequencies = { 250, 500, 1000, 2000, 4000, 8000 };
			FrequencyResponse points = new FrequencyResponse(frequencies.Length);
			for (int i = 0; i < frequencies.Length; i++)
			{
				points.Key[i] = frequencies[i];
				points.Value[i] = loss;
			}
			Diagnostics diagnostics = new Diagnostics();
			diagnostics.Audiogram.AC = new AudiogramMeasurement(DataSource.Audiometer, points, new MeasurementConditions());
			return diagnostics;
		}

		private static bool IsNone(string model)
		{
			return string.IsNullOrEmpty(model) || string.Equals(model, "None", StringComparison.OrdinalIgnoreCase);
		}

		public static bool IsConnected
		{
			get { return _connected; }
			set { _connected = value; }
		}

		public static FittingDevice Device { get; set; } = FittingDevice.NoahLink;

		/// <summary>The device that automatic detection goes through: the first configured communication link,
		/// the wireless fitting device in range when that link names it (or is the multi-USB link and a device is
		/// selected), else the wired device.</summary>
		public static FittingDevice AutomaticDevice
		{
			get
			{
				foreach (string link in ChinookConfig.CommunicationAvailableLinks)
				{
					FittingDevice device;
					if (Enum.TryParse(link, out device))
						return device == FittingDevice.WFD || (device == FittingDevice.MultiUSB && SelectedWfd != null) ? FittingDevice.WFD : Device;
				}
				return Device;
			}
		}

		/// <summary>The wireless fitting device paired and selected in the platform's model, which the WFD and multi-USB
		/// links reach; null when none is selected.</summary>
		public static IWirelessFittingDevice SelectedWfd
		{
			get
			{
				IComponent component = ComponentManager.TheManager.GetComponent("PropertyProgramModel", "PropertyProgramModel", null, false);
				IPropertyProgramModel model = component == null ? null : component.GetInterface("IPropertyProgramModel") as IPropertyProgramModel;
				return model == null ? null : model.GetSelectedWirelessFittingDevice(PhysicalInterface.WFD);
			}
		}

		public static SimulatedInstrument Get(Side side)
		{
			if (!_connected || (side != Side.Left && side != Side.Right))
				return null;
			return _instruments[(int)side];
		}

		public static IEnumerable<SimulatedInstrument> Instruments
		{
			get
			{
				foreach (SimulatedInstrument instrument in _instruments)
					if (_connected && instrument != null)
						yield return instrument;
			}
		}

		public static SimulatedInstrument FindBySerialNumber(string serialNumber)
		{
			foreach (SimulatedInstrument instrument in Instruments)
				if (instrument.SerialNumber == serialNumber)
					return instrument;
			return null;
		}
	}
}
