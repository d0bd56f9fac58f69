// Stand-in for the platform's fitting data exchanged with other fitting applications, with a plain text form
// of its own (key=value lines, programs and curves as lists) for files and blobs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class TransferFittingData : ITransferFittingData
	{
		public TransferFittingData()
		{
			GlobalDegreeOfCompression = new double[2];
			HearingInstrumentData = new IHearingInstrumentData[2];
			ApplicationID = ApplicationVersion = ClientType = string.Empty;
			LastModificationTimestamp = DateTime.Now;
		}

		public string ApplicationID { get; set; }
		public string ApplicationVersion { get; set; }
		public string ClientType { get; set; }
		public double ExperienceLevel { get; set; }
		public double OcclusionLevel { get; set; }
		public double[] GlobalDegreeOfCompression { get; private set; }
		public IHearingInstrumentData[] HearingInstrumentData { get; private set; }
		public DateTime LastModificationTimestamp { get; set; }
		public bool IsBinaural { get { return IsFittingAvailable(Side.Left) && IsFittingAvailable(Side.Right); } }

		public bool IsFittingAvailable(Side side)
		{
			int i = side == Side.Right ? 1 : 0;
			return HearingInstrumentData[i] != null && HearingInstrumentData[i].ProgramStructure.Count > 0;
		}

		private static string FormatNumber(double d) { return d.ToString("R", CultureInfo.InvariantCulture); }
		private static double ParseNumber(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

		private static string Curve(FrequencyResponse r)
		{
			if (r == null)
				return string.Empty;
			List<string> parts = new List<string>();
			for (int i = 0; i < r.Count; i++)
				parts.Add(FormatNumber(r.Key[i]) + ":" + FormatNumber(r.Value[i]));
			return string.Join(",", parts.ToArray());
		}

		private static FrequencyResponse Curve(string s)
		{
			if (string.IsNullOrEmpty(s))
				return null;
			string[] parts = s.Split(',');
			double[] k = new double[parts.Length], v = new double[parts.Length];
			for (int i = 0; i < parts.Length; i++) {
				string[] kv = parts[i].Split(':');
				k[i] = ParseNumber(kv[0]);
				v[i] = ParseNumber(kv[1]);
			}
			return new FrequencyResponse(k, v);
		}

		public string Write()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("ApplicationID=" + ApplicationID).AppendLine("ApplicationVersion=" + ApplicationVersion)
				.AppendLine("ClientType=" + ClientType).AppendLine("ExperienceLevel=" + FormatNumber(ExperienceLevel))
				.AppendLine("OcclusionLevel=" + FormatNumber(OcclusionLevel))
				.AppendLine("GlobalDegreeOfCompression=" + FormatNumber(GlobalDegreeOfCompression[0]) + ";" + FormatNumber(GlobalDegreeOfCompression[1]))
				.AppendLine("LastModification=" + LastModificationTimestamp.ToString("o", CultureInfo.InvariantCulture));
			for (int side = 0; side < 2; side++) {
				IHearingInstrumentData hi = HearingInstrumentData[side];
				if (hi == null)
					continue;
				sb.AppendLine("HI=" + side + "\t" + hi.DisplayName + "\t" + hi.SerialNumber + "\t" + hi.FittingFormula + "\t" + Curve(hi.RealEarInsertionGain));
				foreach (ProgramStructureItem p in hi.ProgramStructure)
					sb.AppendLine("Program=" + side + "\t" + p.ProgramNr + "\t" + p.ProgramName + "\t" + p.CustomProgramName + "\t" + p.AppSpecificType
						+ "\t" + p.MainUsageProgram + "\t" + string.Join(",", p.AccessMethods.ToArray()) + "\t" + p.CurveInputMode
						+ "\t" + p.FrequencyCompression.FeatureState + "\t" + p.FrequencyCompression.CutOffFrequency + "\t" + p.FrequencyCompression.Slope
						+ "\t" + Curve(p.DeltaFineTuningMpo) + "\t" + Curve(p.DeltaFineTuningExpansionShape) + "\t" + Curve(p.DeltaFineTuningGainShape));
			}
			return sb.ToString();
		}

		public static TransferFittingData Read(string text)
		{
			TransferFittingData data = new TransferFittingData();
			using (StringReader reader = new StringReader(text)) {
				string line;
				while ((line = reader.ReadLine()) != null) {
					int eq = line.IndexOf('=');
					if (eq < 0)
						continue;
					string key = line.Substring(0, eq), value = line.Substring(eq + 1);
					string[] f = value.Split('\t');
					switch (key) {
						case "ApplicationID": data.ApplicationID = value; break;
						case "ApplicationVersion": data.ApplicationVersion = value; break;
						case "ClientType": data.ClientType = value; break;
						case "ExperienceLevel": data.ExperienceLevel = ParseNumber(value); break;
						case "OcclusionLevel": data.OcclusionLevel = ParseNumber(value); break;
						case "GlobalDegreeOfCompression":
							string[] g = value.Split(';');
							data.GlobalDegreeOfCompression[0] = ParseNumber(g[0]);
							data.GlobalDegreeOfCompression[1] = ParseNumber(g[1]);
							break;
						case "LastModification": data.LastModificationTimestamp = DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind); break;
						case "HI":
							data.HearingInstrumentData[int.Parse(f[0])] = new HearingInstrumentData {
								DisplayName = f[1], SerialNumber = f[2], FittingFormula = f[3], RealEarInsertionGain = Curve(f[4]) };
							break;
						case "Program":
							ProgramStructureItem p = new ProgramStructureItem {
								ProgramNr = int.Parse(f[1]), ProgramName = f[2], CustomProgramName = f[3], AppSpecificType = f[4],
								MainUsageProgram = f[5], CurveInputMode = f[7],
								DeltaFineTuningMpo = Curve(f[11]), DeltaFineTuningExpansionShape = Curve(f[12]), DeltaFineTuningGainShape = Curve(f[13]) };
							if (f[6].Length > 0)
								p.AccessMethods.AddRange(f[6].Split(','));
							p.FrequencyCompression.FeatureState = (FrequencyCompressionData.State)Enum.Parse(typeof(FrequencyCompressionData.State), f[8]);
							p.FrequencyCompression.CutOffFrequency = f[9].Length == 0 ? (int?)null : int.Parse(f[9]);
							p.FrequencyCompression.Slope = f[10].Length == 0 ? (int?)null : int.Parse(f[10]);
							data.HearingInstrumentData[int.Parse(f[0])].ProgramStructure.Add(p);
							break;
					}
				}
			}
			return data;
		}
	}
}
