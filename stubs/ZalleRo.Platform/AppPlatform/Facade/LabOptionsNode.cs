// Stand-in for the platform's factory (lab) options of one simulated instrument: the options and the displayed
// serial number (the instrument's label) are set on the instrument when saved.
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class LabOptionsNode : ILabOptionsNode
	{
		/// <summary>Volume control, program switch, overtuned, telecoil, reed switch.</summary>
		private static readonly string[] _supported = { "V", "P", "O", "T", "R" };
		private readonly Side _side;
		private string[] _configured;
		private string _displayedSerialNumber;

		public LabOptionsNode(Side side)
		{
			_side = side;
			SimulatedInstrument instrument = Instrument;
			_configured = (string[])instrument.Options.Clone();
			_displayedSerialNumber = instrument.Label;
		}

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

		public string[] GetSupportedOptions() { return (string[])_supported.Clone(); }
		public string[] GetConfiguredOptions() { return (string[])_configured.Clone(); }
		public string GetSerialNumber() { return Instrument.SerialNumber; }
		public string GetDisplayedSerialNumber() { return _displayedSerialNumber; }

		public void SetConfiguredOptions(string[] options)
		{
			foreach (string option in options)
				if (Array.IndexOf(_supported, option) < 0)
					throw new ArgumentException("Option not supported: " + option);
			_configured = (string[])options.Clone();
		}

		public void SetDisplayedSerialNumber(string serialNumber)
		{
			_displayedSerialNumber = serialNumber;
		}

		public void Save()
		{
			SimulatedInstrument instrument = Instrument;
			instrument.Options = (string[])_configured.Clone();
			instrument.Label = _displayedSerialNumber;
		}
	}
}
