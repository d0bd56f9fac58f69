// Stand-in for everything the platform's database keeps about one client.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class PatientRecord
	{
		public PatientRecord()
		{
			PersonalData = new PersonalData();
			Diagnostics = new[] { new Diagnostics(), new Diagnostics() };
			TargetFormula = new[] { string.Empty, string.Empty };
			BassBoost = new int[2];
			GlobalDegreeOfCompression = new[] { 100, 100 };
			ExperienceLevel = 100;
			Occlusion = 100;
			FineTuningProgramCouplingChecked = true;
			FittingComment = string.Empty;
			Sessions = new List<SessionNode>();
			ExtraBlobs = new Dictionary<string, byte[]>();
			Cosi = new ZalleRo.AppPlatform.Assessment.Session();
			HiSerialNumbers = new string[2];
			FittingHiid = new ComposedHiid[2];
			FineTuning = new[] { string.Empty, string.Empty };
			Programs = new[] { string.Empty, string.Empty };
			Accessories = new PatientAccessories();
			ManagedAccessories = string.Empty;
			FittingSettings = new[] { string.Empty, string.Empty };
			ProgramManagerSettings = string.Empty;
			VoiceMessageSettings = string.Empty;
			Coupling = new[] { new AcousticalCoupling(), new AcousticalCoupling() };
			Feedback = new[] { string.Empty, string.Empty };
			LearntValues = new[] { string.Empty, string.Empty };
		}

		public PersonalData PersonalData { get; set; }

		/// <summary>Per side, [0] left, [1] right.</summary>
		public Diagnostics[] Diagnostics { get; set; }
		public string[] TargetFormula { get; set; }
		public int[] BassBoost { get; set; }
		public int[] GlobalDegreeOfCompression { get; set; }
		public int ExperienceLevel { get; set; }
		public int Occlusion { get; set; }
		public ClientType ClientType { get; set; }
		public string FittingComment { get; set; }
		public bool FineTuningProgramCouplingChecked { get; set; }

		/// <summary>The client's COSI session.</summary>
		public ZalleRo.AppPlatform.Assessment.Session Cosi { get; set; }

		/// <summary>Named extra data blocks.</summary>
		public Dictionary<string, byte[]> ExtraBlobs { get; set; }

		/// <summary>Serial numbers of the client's instruments at the last save, [0] left, [1] right; null where none.</summary>
		public string[] HiSerialNumbers { get; set; }

		/// <summary>The model (with its options) of each side's fitting at the last save, [0] left, [1] right; null where none.</summary>
		public ComposedHiid[] FittingHiid { get; set; }

		/// <summary>The fine tuning of each side's fitting at the last save (FineTuningState.Text).</summary>
		public string[] FineTuning { get; set; }

		/// <summary>The programs of each side's fitting at the last save, besides its base program (CurrentPatient.ProgramsText).</summary>
		public string[] Programs { get; set; }

		/// <summary>The client's choice of accessories and the shell colours at the last save.</summary>
		public IPatientAccessories Accessories { get; set; }

		/// <summary>The client's accessories of the accessory manager at the last save (AccessoryManagerNode.Text).</summary>
		public string ManagedAccessories { get; set; }

		/// <summary>The settings of each side's fitting at the last save, its features and its programs' (FittingNode.SettingsText), with its data logging's on/off and learning.</summary>
		public string[] FittingSettings { get; set; }

		/// <summary>The start-up delay and program, program toggle and fitting strategies of the program manager at the last save (ProgramManagerNode.SettingsText).</summary>
		public string ProgramManagerSettings { get; set; }

		/// <summary>The voice messages of the instruments at the last save (VoiceMessageProvider.SettingsText).</summary>
		public string VoiceMessageSettings { get; set; }

		/// <summary>The acoustic coupling of each ear, with its measured RECD and open ear gain, [0] left, [1] right.</summary>
		public AcousticalCoupling[] Coupling { get; set; }

		/// <summary>Time of the last change, compared on import.</summary>
		public DateTime LastModified { get; set; }

		/// <summary>Saved sessions, oldest first (not part of a copy).</summary>
		public List<SessionNode> Sessions { get; set; }

		/// <summary>The AutoPilot preferences at the last save (CurrentPatient.AutoPilotText).</summary>
		public string AutoPilot { get; set; }

		/// <summary>The feedback test result of each side's fitting at the last save (FeedbackManagerNode.Text).</summary>
		public string[] Feedback { get; set; }

		/// <summary>Whether and which learnt values of each side's data logging were applied at the last save (DataLoggingProvider.Text).</summary>
		public string[] LearntValues { get; set; }

		/// <summary>A deep copy of the client data; the sessions list is shared.</summary>
		public PatientRecord Clone()
		{
			PatientRecord copy = (PatientRecord)MemberwiseClone();
			copy.PersonalData = PersonalData.Clone();
			copy.Diagnostics = new[] { Diagnostics[0].Clone(), Diagnostics[1].Clone() };
			copy.TargetFormula = (string[])TargetFormula.Clone();
			copy.BassBoost = (int[])BassBoost.Clone();
			copy.GlobalDegreeOfCompression = (int[])GlobalDegreeOfCompression.Clone();
			copy.ExtraBlobs = new Dictionary<string, byte[]>(ExtraBlobs);
			copy.Cosi = Cosi.Clone();
			copy.HiSerialNumbers = (string[])HiSerialNumbers.Clone();
			copy.FittingHiid = (ComposedHiid[])FittingHiid.Clone();
			copy.FineTuning = (string[])FineTuning.Clone();
			copy.Programs = (string[])Programs.Clone();
			copy.Accessories = (IPatientAccessories)Accessories.Clone();
			copy.FittingSettings = (string[])FittingSettings.Clone();
			copy.Coupling = new[] { Coupling[0].Clone(), Coupling[1].Clone() };
			copy.Feedback = (string[])Feedback.Clone();
			copy.LearntValues = (string[])LearntValues.Clone();
			CloneParts(copy);
			return copy;
		}

		/// <summary>Lets other parts of the facade deep-copy what they add to a record.</summary>
		partial void CloneParts(PatientRecord copy);
	}
}
