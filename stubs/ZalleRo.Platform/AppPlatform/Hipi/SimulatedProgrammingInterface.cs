// Stand-in for the programming interface (fitting device) with the hearing instruments on it. A pair by
// default; the host may remove one side or both (Configure) to simulate one instrument or none.
using System.Collections.Generic;
using ZalleRo.AppFramework;

namespace ZalleRo.AppPlatform.Hipi
{
	public static class SimulatedProgrammingInterface
	{
		private static readonly SimulatedInstrument[] _instruments = new SimulatedInstrument[2];
		private static bool _connected = true;

		static SimulatedProgrammingInterface()
		{
			Configure(Side.Both);
		}

		/// <summary>Puts simulated instruments on the given sides (Both, Left, Right; NotSet for none).</summary>
		public static void Configure(Side sides)
		{
			_instruments[(int)Side.Left] = (sides == Side.Both || sides == Side.Left)
				? new SimulatedInstrument(Side.Left, "SIM.BTE.01", "L0000001") : null;
			_instruments[(int)Side.Right] = (sides == Side.Both || sides == Side.Right)
				? new SimulatedInstrument(Side.Right, "SIM.BTE.01", "R0000001") : null;
		}

		public static bool IsConnected
		{
			get { return _connected; }
			set { _connected = value; }
		}

		public static FittingDevice Device { get; set; } = FittingDevice.NoahLink;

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
