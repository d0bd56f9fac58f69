// Stand-in for the event raised when an imported client is already stored.
using System;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Patients
{
	public class PatientRecordConflictEventArgs : EventArgs
	{
		public PatientRecordConflictEventArgs(IPersonalData personalData, PatientRecordConflictType conflictType)
		{
			PersonalData = personalData;
			ConflictType = conflictType;
		}

		public IPersonalData PersonalData { get; private set; }
		public PatientRecordConflictType ConflictType { get; private set; }
	}
}
