// Stand-in for the platform's client database and its client file format: the records are kept in
// memory and written, in that format, to a file under the user's application data on every change
// (personal data, audiograms and in-situ audiograms, fitting data, each side's fitting with its programs, fine tuning
// and feature settings, the program manager's settings (with the program toggle), the voice messages, the acoustic
// coupling with RECD and open ear gain, the AutoPilot preferences, feedback test results, learnt values applied, the
// client's accessories, the extra data blocks, the COSI assessment and the saved sessions with their snapshots).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Assessment;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public class PatientStore
	{
		public const string FileHeader = "ZalleRo client file 1";

		private readonly Dictionary<Guid, PatientRecord> _records = new Dictionary<Guid, PatientRecord>();
		private readonly string _fileName;

		/// <summary>The client database of the user: &lt;application data&gt;/ZalleRo/Clients.txt.</summary>
		public static string DefaultFileName
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalleRo", "Clients.txt"); }
		}

		/// <summary>Reads the records kept in the file, if it exists.</summary>
		public PatientStore(string fileName)
		{
			_fileName = fileName;
			if (File.Exists(fileName))
				foreach (PatientRecord record in ReadFile(fileName))
					_records[record.PersonalData.PatientID] = record;
		}

		internal void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(_fileName));
			WriteFile(_fileName, _records.Values, false);
		}

		public int Count
		{
			get { return _records.Count; }
		}

		public bool Contains(Guid id)
		{
			return _records.ContainsKey(id);
		}

		/// <summary>A copy of the stored record, or null.</summary>
		public PatientRecord Load(Guid id)
		{
			PatientRecord record;
			return _records.TryGetValue(id, out record) ? record.Clone() : null;
		}

		/// <summary>Stores a copy of the record under its client id.</summary>
		public void Store(PatientRecord record)
		{
			PatientRecord copy = record.Clone();
			PatientRecord old;
			copy.Sessions = _records.TryGetValue(copy.PersonalData.PatientID, out old) ? old.Sessions : record.Sessions;
			_records[copy.PersonalData.PatientID] = copy;
			Save();
		}

		public List<SessionNode> SessionsOf(Guid id)
		{
			PatientRecord record;
			return _records.TryGetValue(id, out record) ? record.Sessions : null;
		}

		public bool Remove(Guid id)
		{
			bool removed = _records.Remove(id);
			if (removed)
				Save();
			return removed;
		}

		public IPersonalData[] All()
		{
			return _records.Values.Select(r => (IPersonalData)r.PersonalData.Clone()).ToArray();
		}

		/// <summary>The next free stand-alone client number.</summary>
		public string NextPatientNumber()
		{
			long max = 0;
			foreach (PatientRecord r in _records.Values)
			{
				long n;
				if (long.TryParse(r.PersonalData.PatientNumber, out n) && n > max)
					max = n;
			}
			return PersonalData.UntrimStandAlonePatientNumber((max + 1).ToString(CultureInfo.InvariantCulture));
		}

		#region client file

		/// <summary>Writes the records as "key=value" lines, one [Client] block each.</summary>
		public static void WriteFile(string fileName, IEnumerable<PatientRecord> records, bool anonymize)
		{
			File.WriteAllText(fileName, FileText(records, anonymize), Encoding.UTF8);
		}

		private static string FileText(IEnumerable<PatientRecord> records, bool anonymize)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(FileHeader);
			foreach (PatientRecord r in records)
			{
				PersonalData pd = r.PersonalData;
				sb.AppendLine("[Client]");
				Line(sb, "PatientID", pd.PatientID.ToString());
				Line(sb, "PatientNumber", pd.PatientNumber);
				Line(sb, "FirstName", anonymize ? string.Empty : pd.FirstName);
				Line(sb, "LastName", anonymize ? Initial(pd.LastName) : pd.LastName);
				Line(sb, "MiddleName", anonymize ? string.Empty : pd.MiddleName);
				Line(sb, "Address1", anonymize ? string.Empty : pd.Address1);
				Line(sb, "Address2", anonymize ? string.Empty : pd.Address2);
				Line(sb, "Address3", anonymize ? string.Empty : pd.Address3);
				Line(sb, "City", anonymize ? string.Empty : pd.City);
				Line(sb, "Province", anonymize ? string.Empty : pd.Province);
				Line(sb, "PostalCode", anonymize ? string.Empty : pd.PostalCode);
				Line(sb, "Country", pd.Country);
				Line(sb, "WorkPhone", anonymize ? string.Empty : pd.WorkPhone);
				Line(sb, "Notes", anonymize ? string.Empty : pd.Notes);
				Line(sb, "BirthDate", Date(anonymize ? new DateTime(pd.BirthDate.Year, 1, 1) : pd.BirthDate));
				Line(sb, "Gender", pd.Gender.ToString());
				Line(sb, "DateCreated", Date(pd.DateCreated));
				Line(sb, "DateLastFitting", Date(pd.DateLastFitting));
				Line(sb, "HiModelLeft", pd.HiModelLeft.Name);
				Line(sb, "HiModelRight", pd.HiModelRight.Name);
				Line(sb, "HiModelLeft.DisplayedSerialNumber", pd.HiModelLeft.DisplayedSerialNumber);
				Line(sb, "HiModelRight.DisplayedSerialNumber", pd.HiModelRight.DisplayedSerialNumber);
				Line(sb, "LastModified", Date(r.LastModified));
				Line(sb, "ClientType", r.ClientType.ToString());
				Line(sb, "ExperienceLevel", r.ExperienceLevel.ToString(CultureInfo.InvariantCulture));
				Line(sb, "Occlusion", r.Occlusion.ToString(CultureInfo.InvariantCulture));
				Line(sb, "FittingComment", r.FittingComment);
				Line(sb, "FineTuningProgramCouplingChecked", r.FineTuningProgramCouplingChecked.ToString());
				for (int s = 0; s < 2; s++)
				{
					string side = s == 0 ? "Left" : "Right";
					Audiogram a = r.Diagnostics[s].Audiogram;
					Line(sb, side + ".AC", Curve(a.AC));
					Line(sb, side + ".BC", Curve(a.BC));
					Line(sb, side + ".UCL", Curve(a.UCL));
					Line(sb, side + ".SpeechUCL", a.SpeechUCL.ToString(CultureInfo.InvariantCulture));
					Line(sb, side + ".TargetFormula", r.TargetFormula[s]);
					Line(sb, side + ".SerialNumber", r.HiSerialNumbers[s]);
					ComposedHiid hiid = r.FittingHiid[s];
					Line(sb, side + ".Model", hiid == null ? null : hiid.Id);
					Line(sb, side + ".Options", hiid == null ? null : string.Join(",", hiid.Options));
					Line(sb, side + ".FineTuning", r.FineTuning[s]);
					Line(sb, side + ".Programs", r.Programs[s]);
				}
				WriteAccessories(sb, r.Accessories);
				Line(sb, "ManagedAccessories", r.ManagedAccessories);
				WriteCosi(sb, r.Cosi, anonymize);
				WriteSettings(sb, r);
				WriteCoupling(sb, r);
				WriteInSitu(sb, r);
				WriteFollowUp(sb, r);
				WriteExtraBlobs(sb, r.ExtraBlobs);
				WriteSessions(sb, r.Sessions, anonymize);
				sb.AppendLine("[End]");
			}
			return sb.ToString();
		}

		/// <summary>Reads the records of a file written by WriteFile.</summary>
		public static List<PatientRecord> ReadFile(string fileName)
		{
			string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
			if (lines.Length == 0 || lines[0] != FileHeader)
				throw new ZalleRo.AppFramework.ElrotoException("Msg.PatientImportFailed");
			List<PatientRecord> result = new List<PatientRecord>();
			Dictionary<string, string> values = null;
			foreach (string line in lines.Skip(1))
			{
				if (line == "[Client]")
					values = new Dictionary<string, string>();
				else if (line == "[End]" && values != null)
				{
					try { result.Add(FromValues(values)); }
					// a value that can't be read, or lacks a part, makes the file as corrupt as a wrong header
					catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is IndexOutOfRangeException)
					{
						throw new ZalleRo.AppFramework.ElrotoException("Msg.PatientImportFailed");
					}
					values = null;
				}
				else if (values != null)
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
						values[line.Substring(0, eq)] = Uri.UnescapeDataString(line.Substring(eq + 1));
				}
			}
			return result;
		}

		private static PatientRecord FromValues(Dictionary<string, string> v)
		{
			PatientRecord r = new PatientRecord();
			PersonalData pd = r.PersonalData;
			pd.PatientID = new Guid(Get(v, "PatientID"));
			pd.PatientNumber = Get(v, "PatientNumber");
			pd.FirstName = Get(v, "FirstName");
			pd.LastName = Get(v, "LastName");
			pd.MiddleName = Get(v, "MiddleName");
			pd.Address1 = Get(v, "Address1");
			pd.Address2 = Get(v, "Address2");
			pd.Address3 = Get(v, "Address3");
			pd.City = Get(v, "City");
			pd.Province = Get(v, "Province");
			pd.PostalCode = Get(v, "PostalCode");
			pd.Country = Get(v, "Country");
			pd.WorkPhone = Get(v, "WorkPhone");
			pd.Notes = Get(v, "Notes");
			pd.BirthDate = ParseDate(Get(v, "BirthDate"));
			pd.Gender = (Gender)Enum.Parse(typeof(Gender), Get(v, "Gender", "Unknown"));
			pd.DateCreated = ParseDate(Get(v, "DateCreated"));
			pd.DateLastFitting = ParseDate(Get(v, "DateLastFitting"));
			pd.HiModelLeft.Name = Get(v, "HiModelLeft");
			pd.HiModelRight.Name = Get(v, "HiModelRight");
			pd.HiModelLeft.DisplayedSerialNumber = Get(v, "HiModelLeft.DisplayedSerialNumber");
			pd.HiModelRight.DisplayedSerialNumber = Get(v, "HiModelRight.DisplayedSerialNumber");
			r.LastModified = ParseDate(Get(v, "LastModified"));
			r.ClientType = (ClientType)Enum.Parse(typeof(ClientType), Get(v, "ClientType", "Adult"));
			r.ExperienceLevel = int.Parse(Get(v, "ExperienceLevel", "100"), CultureInfo.InvariantCulture);
			r.Occlusion = int.Parse(Get(v, "Occlusion", "100"), CultureInfo.InvariantCulture);
			r.FittingComment = Get(v, "FittingComment");
			r.FineTuningProgramCouplingChecked = bool.Parse(Get(v, "FineTuningProgramCouplingChecked", "True"));
			for (int s = 0; s < 2; s++)
			{
				string side = s == 0 ? "Left" : "Right";
				Audiogram a = r.Diagnostics[s].Audiogram;
				a.AC = ParseCurve(Get(v, side + ".AC"));
				a.BC = ParseCurve(Get(v, side + ".BC"));
				a.UCL = ParseCurve(Get(v, side + ".UCL"));
				a.SpeechUCL = double.Parse(Get(v, side + ".SpeechUCL", "0"), CultureInfo.InvariantCulture);
				r.TargetFormula[s] = Get(v, side + ".TargetFormula");
				r.HiSerialNumbers[s] = Get(v, side + ".SerialNumber", null);
				string model = Get(v, side + ".Model");
				if (model.Length > 0)
					r.FittingHiid[s] = new ComposedHiid(model, Get(v, side + ".Options").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
				r.FineTuning[s] = Get(v, side + ".FineTuning");
				r.Programs[s] = Get(v, side + ".Programs");
			}
			ReadAccessories(v, r.Accessories);
			r.ManagedAccessories = Get(v, "ManagedAccessories");
			ReadCosi(v, r.Cosi);
			ReadSettings(v, r);
			ReadCoupling(v, r);
			ReadInSitu(v, r);
			ReadFollowUp(v, r);
			ReadExtraBlobs(v, r.ExtraBlobs);
			ReadSessions(v, r.Sessions);
			return r;
		}

		/// <summary>The COSI session: its data and, numbered from 1, each listening situation with its outcome answers.</summary>
		private static void WriteCosi(StringBuilder sb, Session cosi, bool anonymize)
		{
			Line(sb, "Cosi.Notes", anonymize ? string.Empty : cosi.Notes);
			Line(sb, "Cosi.EstablishedTime", Date(cosi.EstablishedTime));
			Line(sb, "Cosi.OutcomeAssessedTime", Date(cosi.OutcomeAssessedTime));
			Line(sb, "Cosi.HIExperience", cosi.HIExperience.ToString());
			Line(sb, "Cosi.SignalProcessingType", cosi.SignalProcessingType.ToString());
			List<Situation> situations = cosi.EnteredSituations();
			for (int i = 0; i < situations.Count; i++)
			{
				string key = "Cosi." + (i + 1).ToString(CultureInfo.InvariantCulture) + ".";
				Line(sb, key + "Category", situations[i].Category.ToString());
				Line(sb, key + "Priority", situations[i].Priority.ToString());
				Line(sb, key + "Description", situations[i].SituationDescription);
				Line(sb, key + "SoundType", situations[i].SoundType);
				Line(sb, key + "AudioSample", situations[i].AudioSample);
				Line(sb, key + "DegreeOfChange", situations[i].DegreeOfChange.ToString(CultureInfo.InvariantCulture));
				Line(sb, key + "FinalAbility", situations[i].FinalAbility.ToString(CultureInfo.InvariantCulture));
			}
		}

		private static void ReadCosi(Dictionary<string, string> v, Session cosi)
		{
			cosi.Notes = Get(v, "Cosi.Notes");
			cosi.EstablishedTime = ParseDate(Get(v, "Cosi.EstablishedTime", Date(cosi.EstablishedTime)));
			cosi.OutcomeAssessedTime = ParseDate(Get(v, "Cosi.OutcomeAssessedTime"));
			cosi.HIExperience = (HIExperience)Enum.Parse(typeof(HIExperience), Get(v, "Cosi.HIExperience", cosi.HIExperience.ToString()));
			cosi.SignalProcessingType = (SignalProcessingType)Enum.Parse(typeof(SignalProcessingType), Get(v, "Cosi.SignalProcessingType", cosi.SignalProcessingType.ToString()));
			for (int i = 1; v.ContainsKey("Cosi." + i.ToString(CultureInfo.InvariantCulture) + ".Category"); i++)
			{
				string key = "Cosi." + i.ToString(CultureInfo.InvariantCulture) + ".";
				ISituation situation = cosi.CreateSituation();
				situation.Category = (Category)Enum.Parse(typeof(Category), Get(v, key + "Category", "UnKnown"));
				situation.Priority = (Priority)Enum.Parse(typeof(Priority), Get(v, key + "Priority", "UnKnown"));
				situation.SituationDescription = Get(v, key + "Description");
				situation.SoundType = Get(v, key + "SoundType");
				situation.AudioSample = Get(v, key + "AudioSample", null);
				situation.DegreeOfChange = int.Parse(Get(v, key + "DegreeOfChange", "-1"), CultureInfo.InvariantCulture);
				situation.FinalAbility = int.Parse(Get(v, key + "FinalAbility", "-1"), CultureInfo.InvariantCulture);
			}
		}

		/// <summary>The client's choice of accessories, each list as "name:serial number" entries (left out where the list is
		/// null), and the shell colours and receiver lengths.</summary>
		private static void WriteAccessories(StringBuilder sb, IPatientAccessories a)
		{
			Accessories(sb, "Accessories.RemoteControl", a.RemoteControl);
			Accessories(sb, "Accessories.RemoteControlHiban", a.RemoteControlHiban);
			Accessories(sb, "Accessories.RemoteControlSmartAccessories", a.RemoteControlSmartAccessories);
			Accessories(sb, "Accessories.BridgeHiban", a.BridgeHiban);
			Accessories(sb, "Accessories.FMTransmitter", a.FMTransmitter);
			Accessories(sb, "Accessories.FMReceiverLeft", a.FMReceiverLeft == null ? null : new[] { a.FMReceiverLeft });
			Accessories(sb, "Accessories.FMReceiverRight", a.FMReceiverRight == null ? null : new[] { a.FMReceiverRight });
			Line(sb, "Accessories.ShellColorLeft", a.ShellColorLeft);
			Line(sb, "Accessories.ShellColorRight", a.ShellColorRight);
			Line(sb, "Accessories.XReceiverLengthLeft", a.XReceiverLengthLeft);
			Line(sb, "Accessories.XReceiverLengthRight", a.XReceiverLengthRight);
		}

		private static void ReadAccessories(Dictionary<string, string> v, IPatientAccessories a)
		{
			a.RemoteControl = ParseAccessories(v, "Accessories.RemoteControl");
			a.RemoteControlHiban = ParseAccessories(v, "Accessories.RemoteControlHiban");
			a.RemoteControlSmartAccessories = ParseAccessories(v, "Accessories.RemoteControlSmartAccessories");
			a.BridgeHiban = ParseAccessories(v, "Accessories.BridgeHiban");
			a.FMTransmitter = ParseAccessories(v, "Accessories.FMTransmitter");
			PatientAccessory[] receiver = ParseAccessories(v, "Accessories.FMReceiverLeft");
			a.FMReceiverLeft = receiver == null ? null : receiver[0];
			receiver = ParseAccessories(v, "Accessories.FMReceiverRight");
			a.FMReceiverRight = receiver == null ? null : receiver[0];
			a.ShellColorLeft = Get(v, "Accessories.ShellColorLeft");
			a.ShellColorRight = Get(v, "Accessories.ShellColorRight");
			a.XReceiverLengthLeft = Get(v, "Accessories.XReceiverLengthLeft", null);
			a.XReceiverLengthRight = Get(v, "Accessories.XReceiverLengthRight", null);
		}

		private static void Accessories(StringBuilder sb, string key, PatientAccessory[] list)
		{
			if (list != null)
				Line(sb, key, string.Join(",", list.Select(p => Uri.EscapeDataString(p.Name ?? string.Empty) + ":" + Uri.EscapeDataString(p.SerialNumber ?? string.Empty)).ToArray()));
		}

		private static PatientAccessory[] ParseAccessories(Dictionary<string, string> v, string key)
		{
			string text;
			if (!v.TryGetValue(key, out text))
				return null;
			return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(e => e.Split(':')).Select(f => new PatientAccessory(Uri.UnescapeDataString(f[0]), Uri.UnescapeDataString(f[1]))).ToArray();
		}

		private static string Initial(string name)
		{
			return string.IsNullOrEmpty(name) ? string.Empty : name.Substring(0, 1);
		}

		private static void Line(StringBuilder sb, string key, string value)
		{
			sb.Append(key).Append('=').AppendLine(Uri.EscapeDataString(value ?? string.Empty));
		}

		private static string Get(Dictionary<string, string> v, string key, string defaultValue = "")
		{
			string value;
			return v.TryGetValue(key, out value) && value.Length > 0 ? value : defaultValue;
		}

		private static string Date(DateTime d)
		{
			return d.ToString("o", CultureInfo.InvariantCulture);
		}

		private static DateTime ParseDate(string text)
		{
			return text.Length == 0 ? DateTime.MinValue : DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		}

		/// <summary>True when both records hold the same audiogram curves on both sides.</summary>
		public static bool SameAudiograms(PatientRecord a, PatientRecord b)
		{
			for (int s = 0; s < 2; s++)
			{
				Audiogram x = a.Diagnostics[s].Audiogram, y = b.Diagnostics[s].Audiogram;
				if (Curve(x.AC) != Curve(y.AC) || Curve(x.BC) != Curve(y.BC) || Curve(x.UCL) != Curve(y.UCL))
					return false;
			}
			return true;
		}

		/// <summary>"freq:level;freq:level", empty when there is no curve.</summary>
		private static string Curve(AudiogramMeasurement m)
		{
			if (m == null || m.Points == null)
				return string.Empty;
			StringBuilder sb = new StringBuilder(m.Source.ToString());
			for (int i = 0; i < m.Points.Count; i++)
				sb.Append(';').Append(m.Points.Key[i].ToString(CultureInfo.InvariantCulture)).Append(':').Append(m.Points.Value[i].ToString(CultureInfo.InvariantCulture));
			return sb.ToString();
		}

		private static AudiogramMeasurement ParseCurve(string text)
		{
			if (text.Length == 0)
				return null;
			string[] parts = text.Split(';');
			FrequencyResponse fr = new FrequencyResponse(parts.Length - 1);
			for (int i = 1; i < parts.Length; i++)
			{
				string[] kv = parts[i].Split(':');
				fr.Key[i - 1] = double.Parse(kv[0], CultureInfo.InvariantCulture);
				fr.Value[i - 1] = double.Parse(kv[1], CultureInfo.InvariantCulture);
			}
			return new AudiogramMeasurement((DataSource)Enum.Parse(typeof(DataSource), parts[0]), fr, new MeasurementConditions());
		}

		/// <summary>The settings of each side's fitting (its features and programs), of the program manager and of the
		/// voice messages, as the facade gives them.</summary>
		private static void WriteSettings(StringBuilder sb, PatientRecord r)
		{
			Line(sb, "Left.FittingSettings", r.FittingSettings[0]);
			Line(sb, "Right.FittingSettings", r.FittingSettings[1]);
			Line(sb, "ProgramManagerSettings", r.ProgramManagerSettings);
			Line(sb, "VoiceMessageSettings", r.VoiceMessageSettings);
		}

		private static void ReadSettings(Dictionary<string, string> v, PatientRecord r)
		{
			r.FittingSettings[0] = Get(v, "Left.FittingSettings");
			r.FittingSettings[1] = Get(v, "Right.FittingSettings");
			r.ProgramManagerSettings = Get(v, "ProgramManagerSettings");
			r.VoiceMessageSettings = Get(v, "VoiceMessageSettings");
		}

		/// <summary>Each ear's acoustic coupling, "vent;hook;tube;shell;receiver;coupling code;AOV selected;AOV mass", and its
		/// measured RECD and open ear gain as curves (as the audiogram's) with their conditions.</summary>
		private static void WriteCoupling(StringBuilder sb, PatientRecord r)
		{
			for (int s = 0; s < 2; s++)
			{
				string side = s == 0 ? "Left" : "Right";
				AcousticalCouplingParameters p = r.Coupling[s].Parameters;
				Line(sb, side + ".Coupling", string.Join(";", p.Vent, p.Hook, p.Tube, p.Shell, p.Receiver, p.AcousticalCouplingCode, p.AovSelected,
					p.AovMass == null ? string.Empty : p.AovMass.Value.ToString("R", CultureInfo.InvariantCulture)));
				Recd recd = r.Coupling[s].AcousticTransfer[AcousticTransferFunctionType.RECD] as Recd;
				Oeg oeg = r.Coupling[s].AcousticTransfer[AcousticTransferFunctionType.OEG] as Oeg;
				Line(sb, side + ".RECD", recd == null ? null : Curve(new AudiogramMeasurement(recd.Source, recd.Points, null)));
				Line(sb, side + ".RECD.Conditions", recd == null ? null : string.Join(";", recd.Conditions.MoldType, recd.Conditions.RecdVent, recd.Conditions.CouplerSize));
				Line(sb, side + ".OEG", oeg == null ? null : Curve(new AudiogramMeasurement(oeg.Source, oeg.Points, null)));
				Line(sb, side + ".OEG.Conditions", oeg == null ? null : oeg.Conditions.SoundFieldType.ToString());
			}
		}

		private static void ReadCoupling(Dictionary<string, string> v, PatientRecord r)
		{
			for (int s = 0; s < 2; s++)
			{
				string side = s == 0 ? "Left" : "Right";
				AcousticalCouplingParameters p = r.Coupling[s].Parameters;
				string[] f = Get(v, side + ".Coupling").Split(';');
				if (f.Length == 8)
				{
					p.SetVent(f[0]);
					p.SetHook(f[1]);
					p.SetTube(f[2]);
					p.SetShell(f[3]);
					p.SetReceiver(f[4]);
					p.AcousticalCouplingCode = int.Parse(f[5], CultureInfo.InvariantCulture);
					p.AovSelected = bool.Parse(f[6]);
					p.AovMass = f[7].Length == 0 ? (double?)null : double.Parse(f[7], CultureInfo.InvariantCulture);
				}
				AudiogramMeasurement curve = ParseCurve(Get(v, side + ".RECD"));
				if (curve != null)
				{
					Recd recd = new Recd(default(Style), curve.Source, curve.Points);
					string[] c = Get(v, side + ".RECD.Conditions").Split(';');
					recd.Conditions.MoldType = (MoldType)Enum.Parse(typeof(MoldType), c[0]);
					recd.Conditions.RecdVent = (RecdVent)Enum.Parse(typeof(RecdVent), c[1]);
					recd.Conditions.CouplerSize = (CouplerSize)Enum.Parse(typeof(CouplerSize), c[2]);
					r.Coupling[s].AcousticTransfer.Recd = recd;
				}
				curve = ParseCurve(Get(v, side + ".OEG"));
				if (curve != null)
				{
					r.Coupling[s].AcousticTransfer.Oeg = new Oeg(curve.Source, curve.Points);
					r.Coupling[s].AcousticTransfer.Oeg.Conditions.SoundFieldType = (SoundFieldType)Enum.Parse(typeof(SoundFieldType), Get(v, side + ".OEG.Conditions"));
				}
			}
		}

		/// <summary>Each ear's in-situ audiogram: its curves (as the audiogram's), "coupling;vent;AOV enabled;use for precalculation",
		/// and the times of both audiograms, which decide the one used for a precalculation.</summary>
		private static void WriteInSitu(StringBuilder sb, PatientRecord r)
		{
			for (int s = 0; s < 2; s++)
			{
				string side = s == 0 ? "Left" : "Right";
				Audiogram a = r.Diagnostics[s].InSituAudiogram;
				Line(sb, side + ".InSitu.AC", Curve(a.AC));
				Line(sb, side + ".InSitu.UCL", Curve(a.UCL));
				Line(sb, side + ".InSitu", string.Join(";", a.InSituMeasurement, a.InSituMeasurementVent, a.InSituAovEnabled, a.AC == null || a.AC.UseForPrecalculation));
				Line(sb, side + ".InSitu.Times", Date(a.CreationTime) + ";" + Date(a.ModificationTime));
				Line(sb, side + ".Audiogram.Times", Date(r.Diagnostics[s].Audiogram.CreationTime) + ";" + Date(r.Diagnostics[s].Audiogram.ModificationTime));
			}
		}

		private static void ReadInSitu(Dictionary<string, string> v, PatientRecord r)
		{
			for (int s = 0; s < 2; s++)
			{
				string side = s == 0 ? "Left" : "Right";
				Audiogram a = r.Diagnostics[s].InSituAudiogram;
				a.AC = ParseCurve(Get(v, side + ".InSitu.AC"));
				a.UCL = ParseCurve(Get(v, side + ".InSitu.UCL"));
				string[] f = Get(v, side + ".InSitu").Split(';');
				if (f.Length == 4)
				{
					a.InSituMeasurement = (InSituMeasurement)Enum.Parse(typeof(InSituMeasurement), f[0]);
					a.InSituMeasurementVent = (Vent)Enum.Parse(typeof(Vent), f[1]);
					a.InSituAovEnabled = bool.Parse(f[2]);
					if (a.AC != null)
						a.AC.UseForPrecalculation = bool.Parse(f[3]);
				}
				string[] t = Get(v, side + ".InSitu.Times", ";").Split(';');
				a.CreationTime = ParseDate(t[0]);
				a.ModificationTime = ParseDate(t[1]);
				t = Get(v, side + ".Audiogram.Times", ";").Split(';');
				r.Diagnostics[s].Audiogram.CreationTime = ParseDate(t[0]);
				r.Diagnostics[s].Audiogram.ModificationTime = ParseDate(t[1]);
			}
		}

		/// <summary>The AutoPilot preferences and, per side, the feedback test result and the learnt values applied.</summary>
		private static void WriteFollowUp(StringBuilder sb, PatientRecord r)
		{
			Line(sb, "AutoPilot", r.AutoPilot);
			for (int s = 0; s < 2; s++)
			{
				string side = s == 0 ? "Left" : "Right";
				Line(sb, side + ".Feedback", r.Feedback[s]);
				Line(sb, side + ".LearntValues", r.LearntValues[s]);
			}
		}

		private static void ReadFollowUp(Dictionary<string, string> v, PatientRecord r)
		{
			r.AutoPilot = Get(v, "AutoPilot");
			for (int s = 0; s < 2; s++)
			{
				string side = s == 0 ? "Left" : "Right";
				r.Feedback[s] = Get(v, side + ".Feedback");
				r.LearntValues[s] = Get(v, side + ".LearntValues");
			}
		}

		/// <summary>The extra data blocks, one line each: "ExtraBlob." with the escaped name, the bytes in base64.</summary>
		private static void WriteExtraBlobs(StringBuilder sb, Dictionary<string, byte[]> blobs)
		{
			foreach (KeyValuePair<string, byte[]> blob in blobs)
				Line(sb, "ExtraBlob." + Uri.EscapeDataString(blob.Key), Convert.ToBase64String(blob.Value));
		}

		private static void ReadExtraBlobs(Dictionary<string, string> v, Dictionary<string, byte[]> blobs)
		{
			foreach (KeyValuePair<string, string> entry in v)
				if (entry.Key.StartsWith("ExtraBlob.", StringComparison.Ordinal))
					blobs[Uri.UnescapeDataString(entry.Key.Substring("ExtraBlob.".Length))] = Convert.FromBase64String(entry.Value);
		}

		/// <summary>The saved sessions, numbered from 1, and each one's snapshots, numbered from 1: the snapshot's fine tuning
		/// (FineTuningState.Text), its follow-up (CurrentPatient.SidesFollowUpText), its programs (CurrentPatient.SidesProgramsText),
		/// its settings (CurrentPatient.CaptureSettings) and its client data, the client's lines
		/// (without sessions) each after "Session.&lt;n&gt;.&lt;m&gt;.State.".</summary>
		private static void WriteSessions(StringBuilder sb, List<SessionNode> sessions, bool anonymize)
		{
			for (int i = 0; i < sessions.Count; i++)
			{
				string key = "Session." + (i + 1).ToString(CultureInfo.InvariantCulture) + ".";
				Line(sb, key + "Id", sessions[i].Id.ToString());
				Line(sb, key + "Timestamp", Date(sessions[i].Timestamp));
				ISnapshotNode[] snapshots = sessions[i].Snapshots;
				for (int j = 0; j < snapshots.Length; j++)
				{
					SnapshotNode snapshot = (SnapshotNode)snapshots[j];
					string k = key + (j + 1).ToString(CultureInfo.InvariantCulture) + ".";
					Line(sb, k + "Id", snapshot.Id.ToString());
					Line(sb, k + "Timestamp", Date(snapshot.Timestamp));
					Line(sb, k + "Name", snapshot.Name);
					Line(sb, k + "Description", snapshot.Description);
					Line(sb, k + "UserName", snapshot.UserName);
					Line(sb, k + "FineTuning", snapshot.FineTuning.Text);
					Line(sb, k + "FollowUp", snapshot.FollowUp);
					Line(sb, k + "Programs", snapshot.Programs);
					Line(sb, k + "Settings", snapshot.Settings);
					PatientRecord state = snapshot.State.Clone();
					state.Sessions = new List<SessionNode>();
					// the state's own lines: after the file header and "[Client]", up to "[End]"
					foreach (string line in FileText(new[] { state }, anonymize).Split(new[] { Environment.NewLine }, StringSplitOptions.None).Skip(2).TakeWhile(l => l != "[End]"))
						sb.Append(k).Append("State.").AppendLine(line);
				}
			}
		}

		private static void ReadSessions(Dictionary<string, string> v, List<SessionNode> sessions)
		{
			for (int i = 1; v.ContainsKey("Session." + i.ToString(CultureInfo.InvariantCulture) + ".Id"); i++)
			{
				string key = "Session." + i.ToString(CultureInfo.InvariantCulture) + ".";
				SessionNode session = new SessionNode { Id = new Guid(Get(v, key + "Id")), Timestamp = ParseDate(Get(v, key + "Timestamp")) };
				for (int j = 1; v.ContainsKey(key + j.ToString(CultureInfo.InvariantCulture) + ".Id"); j++)
				{
					string k = key + j.ToString(CultureInfo.InvariantCulture) + ".", state = k + "State.";
					PatientRecord record = FromValues(v.Where(e => e.Key.StartsWith(state, StringComparison.Ordinal)).ToDictionary(e => e.Key.Substring(state.Length), e => e.Value));
					session.Add(new SnapshotNode(null, new Guid(Get(v, k + "Id")), Get(v, k + "Name"), Get(v, k + "Description"), record) {
						Timestamp = ParseDate(Get(v, k + "Timestamp")), UserName = Get(v, k + "UserName"), FineTuning = FineTuningState.Parse(Get(v, k + "FineTuning")), FollowUp = Get(v, k + "FollowUp"), Programs = Get(v, k + "Programs"),
						Settings = Get(v, k + "Settings", null) });
				}
				sessions.Add(session);
			}
		}

		#endregion
	}
}
