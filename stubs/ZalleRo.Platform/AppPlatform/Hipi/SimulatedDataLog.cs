// Stand-in for the data logging memory of a simulated instrument: wearing time per day, time per program,
// per program kind and per noise canceller strength and microphone mode, volume corrections per program.
// A simulated instrument comes with a week of use (FewDaysOfUse); the host (or a test) may clear or change it.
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
		}

		/// <summary>A week of use up to <paramref name="end"/>: 8 to 12 hours a day, mostly in the automatic program
		/// (id 1, the wearer turned it up 3.5 dB), some time in manual programs 2 and 3 (the latter hardly used).</summary>
		public static SimulatedDataLog FewDaysOfUse(DateTime end)
		{
			SimulatedDataLog log = new SimulatedDataLog();
			log.HoursPerDay.AddRange(new[] { 10.0, 11.5, 9.0, 12.0, 8.5, 10.0, 11.0 });
			log.Start = end.Date.AddDays(-log.HoursPerDay.Count);
			double total = log.TotalHours;
			log.AutomaticProgramHours[1] = 0.8 * total;
			log.ProgramHours[2] = 0.17 * total;
			log.ProgramHours[3] = 0.03 * total;
			log.VolumeCorrections[1] = 3.5;
			log.VolumeCorrections[2] = -1.0;
			log.WirelessHours = 0.05 * total;
			string[] strengths = { "weak", "moderate", "strong", "wind", "reverberation" };
			double[] shares = { 0.2, 0.3, 0.1, 0.05, 0.05 };
			for (int i = 0; i < strengths.Length; i++)
				log.NoiseCancellerHours[strengths[i]] = shares[i] * total;
			string[] modes = { "omni", "realearsound", "surroundzoom", "fixzoom", "dirlist" };
			shares = new[] { 0.3, 0.25, 0.25, 0.1, 0.1 };
			for (int i = 0; i < modes.Length; i++)
				log.MicModeHours[modes[i]] = shares[i] * total;
			return log;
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
