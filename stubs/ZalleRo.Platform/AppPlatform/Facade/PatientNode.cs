// Stand-in for the facade's client administration over the in-memory client store.
using System;
using System.Collections.Generic;
using System.Linq;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.GUIResource;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppPlatform.Patients;

namespace ZalleRo.AppPlatform.Facade
{
	public partial class PatientNode : IPatientNode
	{
		/// <summary>Version written into the import version list for every imported client.</summary>
		public static readonly VersionInt FileVersion = new VersionInt(1, 0, 0, 0);

		private readonly FacadeRoot _root;
		private CurrentPatient _current;

		public PatientNode(FacadeRoot root)
		{
			_root = root;
			_current = NewDefaultPatient();
		}

		public event PatientRecordConflictEventHandler OnPatientImportConflictEvent;
		public event PatientImportEventHandler OnImportHISettingFailedEvent;

		public bool OverwritePatientRecord { get; set; }

		/// <summary>Name of the extra data block that holds the precalculation input.</summary>
		public string PrecalcExtraBlobName
		{
			get { return "Precalculation"; }
		}

		/// <summary>Raised after the current client was replaced (loaded, created or released).</summary>
		public event EventHandler CurrentPatientChanged;

		private CurrentPatient NewDefaultPatient()
		{
			return new CurrentPatient(_root, new PatientRecord(), false);
		}

		private void SetCurrent(CurrentPatient patient)
		{
			_current = patient;
			_root.HistoryNodeImpl.OpenSession(patient);
			if (CurrentPatientChanged != null)
				CurrentPatientChanged(this, EventArgs.Empty);
		}

		/// <summary>The client loaded, null while none is selected.</summary>
		public ICurrentPatient GetCurrentPatient()
		{
			return _current.PatientID == Guid.Empty ? null : _current;
		}

		/// <summary>The loaded client, or the client without a record while none is selected.</summary>
		public CurrentPatient Current
		{
			get { return _current; }
		}

		/// <summary>Loads the client; Guid.Empty gives the client without a record (none selected). A stored client
		/// becomes the current one only inside Command.SelectPatient; asked for outside it, it is read apart.</summary>
		public ICurrentPatient GetCurrentPatient(Guid patientId)
		{
			if (_current.PatientID == patientId)
				return _current;
			if (patientId == Guid.Empty)
			{
				SetCurrent(NewDefaultPatient());
				return _current;
			}
			PatientRecord record = _root.Store.Load(patientId);
			if (record == null)
				throw new ArgumentException("No client with id " + patientId, "patientId");
			if (_root.ActiveCommand != Command.SelectPatient)
				return new CurrentPatient(_root, record, false);
			SetCurrent(new CurrentPatient(_root, record, false));
			return _current;
		}

		public ICurrentPatient CreateNewPatient()
		{
			PatientRecord record = new PatientRecord();
			record.PersonalData.PatientID = Guid.NewGuid();
			record.PersonalData.PatientNumber = _root.Store.NextPatientNumber();
			record.PersonalData.DateCreated = DateTime.Now;
			record.LastModified = DateTime.Now;
			SetCurrent(new CurrentPatient(_root, record, true));
			return _current;
		}

		public void ReleaseCurrentPatient()
		{
			if (_current.PatientID != Guid.Empty)
				SetCurrent(NewDefaultPatient());
		}

		public void RemovePatient(Guid patientId)
		{
			_root.Store.Remove(patientId);
			if (_current.PatientID == patientId)
				SetCurrent(NewDefaultPatient());
		}

		public uint GetNumberOfPatients()
		{
			return (uint)_root.Store.Count;
		}

		public IPersonalDataIterator GetPersonalDataIterator()
		{
			return new PersonalDataIterator(_root.Store.All());
		}

		public IPatientComplexQuery CreateNewQuery()
		{
			return new PatientComplexQuery();
		}

		public IPersonalData[] ExecuteQuery(IPatientComplexQuery query)
		{
			PatientComplexQuery q = query as PatientComplexQuery;
			return _root.Store.All().Where(pd => q == null || q.Matches(pd)).ToArray();
		}

		public void DumpPatientsToFile(IPersonalData[] patients, string fileName, bool anonymize)
		{
			List<PatientRecord> records = new List<PatientRecord>();
			foreach (IPersonalData pd in patients)
			{
				PatientRecord record = pd.PatientID == _current.PatientID ? _current.Record.Clone() : _root.Store.Load(pd.PatientID);
				if (record != null)
					records.Add(record);
			}
			PatientStore.WriteFile(fileName, records, anonymize);
		}

		public void DumpEx(DumpObjects what, string fileName)
		{
			List<PatientRecord> records = new List<PatientRecord>();
			if ((what & DumpObjects.DumpPatientInfo) != 0)
				records.Add(_current.Record.Clone());
			PatientStore.WriteFile(fileName, records, (what & DumpObjects.Anonymize) != 0);
		}

		/// <summary>Adds the clients of the file to the store. A client already stored is kept unless
		/// the conflict handler sets OverwritePatientRecord; where its audiogram differs from the file's,
		/// the GUI chooses the one that the client keeps (ClientAudiogramRelationWindow: No takes the file's).
		/// The open client stays as it is, with its unsaved changes, and so does her stored block, but for the file's audiogram so chosen.</summary>
		public IPersonalData[] LoadPatientsFromFile(string fileName, IDictionary<Guid, VersionInt> patientVersions)
		{
			List<IPersonalData> imported = new List<IPersonalData>();
			foreach (PatientRecord record in PatientStore.ReadFile(fileName))
			{
				Guid id = record.PersonalData.PatientID;
				PatientRecord existing = _root.Store.Load(id);
				OverwritePatientRecord = true;
				if (existing != null)
				{
					PatientRecordConflictType conflict = record.LastModified > existing.LastModified ? PatientRecordConflictType.ClientDataNewer
						: record.LastModified < existing.LastModified ? PatientRecordConflictType.ClientDataOlder
						: PatientRecordConflictType.ClientDataSame;
					if (OnPatientImportConflictEvent != null)
						OnPatientImportConflictEvent(this, new PatientRecordConflictEventArgs(record.PersonalData, conflict));
				}
				// the open client's block stays as the screens show her; her next save writes it
				bool open = _current.PatientID == id;
				bool store = existing == null || OverwritePatientRecord && !open;
				PatientRecord stored = store ? record : existing;
				if (existing != null && !PatientStore.SameAudiograms(existing, record))
				{
					// The file's audiogram is linked to its fitting; the stored one is the client's global audiogram.
					WorkflowEventArgs e = new WorkflowEventArgs(WorkflowEventArgs.EAction.ClientAudiogramRelationWindow, ZalleRo.AppFramework.Side.Both);
					_root.FireEvent(_root, e);
					PatientRecord chosen = e.Answer == System.Windows.Forms.DialogResult.No ? record : existing;
					if (chosen != stored)
					{
						for (int s = 0; s < 2; s++)
							stored.Diagnostics[s].Audiogram = chosen.Diagnostics[s].Audiogram;
						store = true;
					}
					// the open client takes the file's audiogram too, a change to save, and the screens show it
					if (chosen == record && open)
					{
						for (int s = 0; s < 2; s++)
							_current.Record.Diagnostics[s].Audiogram = record.Diagnostics[s].Audiogram;
						_current.UpdateDiagnostics(ZalleRo.AppFramework.Side.Both);
						_root.FireEvent(_root, new WorkflowEventArgs(WorkflowEventArgs.EAction.ClientReload));
					}
				}
				if (store)
					_root.Store.Store(stored);
				imported.Add(record.PersonalData.Clone());
				if (patientVersions != null)
					patientVersions[id] = FileVersion;
			}
			return imported.ToArray();
		}
	}
}
