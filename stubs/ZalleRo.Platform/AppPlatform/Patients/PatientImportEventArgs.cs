// Stand-in for the event arguments of imported clients.
using System;
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppFramework.Utils.CommonTools;

namespace ZalleRo.AppPlatform.Patients
{
	public class PatientImportEventArgs : EventArgs
	{
		public PatientImportEventArgs(IPersonalData[] personalData)
			: this(personalData, new Dictionary<Guid, VersionInt>())
		{
		}

		public PatientImportEventArgs(IPersonalData[] personalData, IDictionary<Guid, VersionInt> patientVersions)
		{
			PersonalData = personalData;
			PatientVersions = patientVersions;
		}

		public IPersonalData[] PersonalData { get; private set; }
		public IDictionary<Guid, VersionInt> PatientVersions { get; private set; }
	}
}
