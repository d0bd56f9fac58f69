// Stand-in for the facade's client administration: load, create, search, delete, import and export.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils.CommonTools;
using ZalleRo.AppPlatform.Patients;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IPatientNode
	{
		ICurrentPatient GetCurrentPatient();
		ICurrentPatient GetCurrentPatient(Guid patientId);
		ICurrentPatient CreateNewPatient();
		void ReleaseCurrentPatient();
		void RemovePatient(Guid patientId);
		uint GetNumberOfPatients();
		IPersonalDataIterator GetPersonalDataIterator();
		IPatientComplexQuery CreateNewQuery();
		IPersonalData[] ExecuteQuery(IPatientComplexQuery query);
		void DumpPatientsToFile(IPersonalData[] patients, string fileName, bool anonymize);
		void DumpEx(DumpObjects what, string fileName);
		IPersonalData[] LoadPatientsFromFile(string fileName, IDictionary<Guid, VersionInt> patientVersions);
		bool OverwritePatientRecord { get; set; }
		string PrecalcExtraBlobName { get; }
		event PatientRecordConflictEventHandler OnPatientImportConflictEvent;
		event PatientImportEventHandler OnImportHISettingFailedEvent;
	}
}
