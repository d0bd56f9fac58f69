// Stand-in for the data logging memory of a simulated instrument: wearing time per day, time per program,
// per program kind and per noise canceller strength and microphone mode, volume corrections per program.
// The host (or a test) fills it through Log...; empty, the instrument has logged nothing.
using System;
using System.Collections.Generic;

namespace ZalleRo.AppPlatform.Hipi
{
	public class SimulatedDataLog
	{
		public SimulatedDataLog()
		{
			HoursPerDay = new List<double>();
			ProgramHours = new Dictionary<ushort, double>();
			AutomaticProgramHours = new Dictionary<ushort, double>();
			VolumeCorrections = new Dictionary<ushort, double>();
			NoiseCancellerHours = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
			MicModeHours = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
			LearningEnabled = true;
		}

		public DateTime Start { get; set; }
		public List<double> HoursPerDay { get; private set; }
		/// <summary>Hours in manual programs, by program id.</summary>
		public Dictionary<ushort, double> ProgramHours { get; private set; }
		/// <summary>Hours in the automatic program, by the program (sound class) it chose.</summary>
		public Dictionary<ushort, double> AutomaticProgramHours { get; private set; }
		/// <summary>Average volume correction the wearer made, in dB, by program id.</summary>
		public Dictionary<ushort, double> VolumeCorrections { get; private set; }
		/// <summary>Hours per noise canceller strength (weak, moderate, strong) and for "wind" and "reverberation".</summary>
		public Dictionary<string, double> NoiseCancellerHours { get; private set; }
		/// <summary>Hours per microphone mode (omni, realearsound, surroundzoom, fixzoom, dirlist).</summary>
		public Dictionary<string, double> MicModeHours { get; private set; }
		public double WirelessHours { get; set; }
		public bool LearningEnabled { get; set; }

		public bool HasData { get { return HoursPerDay.Count > 0; } }
		public DateTime End { get { return Start.AddDays(HoursPerDay.Count); } }

		public double TotalHours
		{
			get
			{
				double total = 0;
				foreach (double h in HoursPerDay)
					total += h;
				return total;
			}
		}

		public void Clear()
		{
			HoursPerDay.Clear();
			ProgramHours.Clear();
			AutomaticProgramHours.Clear();
			VolumeCorrections.Clear();
			NoiseCancellerHours.Clear();
			MicModeHours.Clear();
			WirelessHours = 0;
		}
	}
}
