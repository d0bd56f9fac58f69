// Stand-in for the facade's currently loaded client: a working copy of the stored record,
// written back by SaveToDB.
using System;
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class CurrentPatient : ICurrentPatient
	{
		private readonly FacadeRoot _root;
		private PatientRecord _record;
		private bool _dirty;

		public CurrentPatient(FacadeRoot root, PatientRecord record, bool dirty)
		{
			_root = root;
			_record = record;
			_dirty = dirty;
			_keptDiagnostics = DiagnosticsText();
			_accessories.Assign(record.Accessories);
			UpdateAccessories();
		}

		public Guid PatientID
		{
			get { return _record.PersonalData.PatientID; }
		}

		/// <summary>The working copy of the client data; one set keeps the personal data object, with the new values, as the
		/// module keeps the object it got (FormClientData).</summary>
		public PatientRecord Record
		{
			get { return _record; }
			set { _record.PersonalData.CopyFrom(value.PersonalData); value.PersonalData = _record.PersonalData; _record = value; MarkDirty(); }
		}

		public bool IsDirty
		{
			get { return _dirty; }
		}

		/// <summary>Counts the changes of the client data.</summary>
		public int ChangeCount { get; private set; }

		private void MarkDirty()
		{
			ChangeCount++;
			_dirty = true;
			_record.LastModified = DateTime.Now;
		}

		private static int Index(Side side)
		{
			return side == Side.Right ? 1 : 0;
		}

		public IPersonalData GetPersonalData()
		{
			return _record.PersonalData;
		}

		public void UpdatePersonalData()
		{
			MarkDirty();
		}

		public Diagnostics GetDiagnostics(Side side)
		{
			return _record.Diagnostics[Index(side)];
		}

		/// <summary>A change of the audiograms counts as unsaved while they differ from the ones kept (DiagnosticsChanged).</summary>
		public void UpdateDiagnostics(Side side)
		{
			ChangeCount++;
			_record.LastModified = DateTime.Now;
		}

		public void UpdateFrC_AudiogramAdvanced(Side side)
		{
			MarkDirty();
		}

		public string FittingComment
		{
			get { return _record.FittingComment; }
			set { if (_record.FittingComment != value) { _record.FittingComment = value ?? string.Empty; MarkDirty(); } }
		}

		public ClientType ClientType
		{
			get { return _record.ClientType; }
			set { if (_record.ClientType != value) { _record.ClientType = value; MarkDirty(); } }
		}

		public int ExperienceLevel
		{
			get { return _record.ExperienceLevel; }
			set { if (_record.ExperienceLevel != value) { _record.ExperienceLevel = value; MarkDirty(); } }
		}

		public int Occlusion
		{
			get { return _record.Occlusion; }
			set { if (_record.Occlusion != value) { _record.Occlusion = value; MarkDirty(); } }
		}

		/// <summary>The module sets the flag on each program and client selection (looking, not changing): it leaves nothing
		/// to save and is written with the client's next save.</summary>
		public bool FineTuningProgramCouplingChecked
		{
			get { return _record.FineTuningProgramCouplingChecked; }
			set { _record.FineTuningProgramCouplingChecked = value; }
		}

		public string GetTargetFormula(Side side)
		{
			string formula = _record.TargetFormula[Index(side)];
			return string.IsNullOrEmpty(formula) ? FittingUtils.PreferredFittingFormula.ToString() : formula;
		}

		public void SetTargetFormula(Side side, string targetFormula)
		{
			foreach (Side s in side)
				_record.TargetFormula[s] = targetFormula;
			MarkDirty();
		}

		public int GetBassBoost(Side side)
		{
			return _record.BassBoost[Index(side)];
		}

		public void SetBassBoost(Side side, int bassBoost)
		{
			foreach (Side s in side)
				_record.BassBoost[s] = bassBoost;
			MarkDirty();
		}

		public int GetGlobalDegreeOfCompression(Side side)
		{
			return _record.GlobalDegreeOfCompression[Index(side)];
		}

		public void SetGlobalDegreeOfCompression(Side side, int value)
		{
			foreach (Side s in side)
				_record.GlobalDegreeOfCompression[s] = value;
			MarkDirty();
		}

		public void SetDegreeOfLossCompensationToDefault(int side)
		{
			SetGlobalDegreeOfCompression((Side)side, 100);
		}

		/// <summary>Real-ear data come from Noah only, and Noah holds none for this stand-in's clients.</summary>
		public bool IsImportRecdFromNoahAvailable()
		{
			return false;
		}

		public bool IsImportReurFromNoahAvailable()
		{
			return false;
		}

		public ZalleRo.AppPlatform.Assessment.IAssessment GetAssessment()
		{
			return new PatientAssessment(this);
		}

		public IExtraBlobAccess GetExtraBlobNode()
		{
			return new ExtraBlobNode(this);
		}

		/// <summary>Noah holds no real-ear measurements for this stand-in's clients, so there is nothing to import.</summary>
		public void ImportRecdFromNoah()
		{
			throw new ChinookBaseException("Msg.NoahImportNotAvailable");
		}

		public void ImportReurFromNoah()
		{
			throw new ChinookBaseException("Msg.NoahImportNotAvailable");
		}

		public Save QuerySave()
		{
			Save save = new Save();
			save.Db = _dirty || FittingsChanged || DiagnosticsChanged || ManagedAccessoriesChanged;
			save.Accessories = _root.GetAccessoryManagerNode().NeedsToBeSaved();
			QueryInstrumentSave(save);
			return save;
		}

		/// <summary>Lets the instrument side of the facade say what of the instruments needs saving.</summary>
		partial void QueryInstrumentSave(Save save);

		public void SaveToDB(bool newSession)
		{
			SaveToDB(newSession, true);
		}

		public void SaveToDB(bool newSession, bool completeStoring)
		{
			if (PatientID == Guid.Empty)
				return;
			_record.PersonalData.DateLastFitting = DateTime.Now;
			DetectionResult result = _root.GetHiNode().GetDetectionResult();
			string[] detected = result.SerialNumber;
			for (int i = 0; i < 2; i++)
				if (detected[i] != null)
				{
					_record.HiSerialNumbers[i] = detected[i];
					HiModel model = i == 0 ? _record.PersonalData.HiModelLeft : _record.PersonalData.HiModelRight;
					IHiSelectionInfo info = ProductCatalog.FindByHiid(result.HIID[i]);
					model.Name = info == null ? result.HiName[i] : info.ModelName;
					model.DisplayedSerialNumber = result.HILabel[i];
				}
			KeepFittings();
			KeepAccessories();
			_root.Store.Store(_record);
			_root.HistoryNodeImpl.CloseSession(this, newSession);
			_dirty = false;
			_keptDiagnostics = DiagnosticsText();
		}

		public void SaveToNoahDB(bool newNoahSessionEntry, bool completeStoring)
		{
			SaveToDB(newNoahSessionEntry, completeStoring);
		}
	}
}
