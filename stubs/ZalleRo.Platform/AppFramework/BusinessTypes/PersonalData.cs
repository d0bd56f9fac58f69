// Stand-in for the platform's client personal data record.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public class PersonalData : IPersonalData
	{
		/// <summary>Stand-alone client numbers are stored left-padded with zeros to this length.</summary>
		public const int PatientNumberLength = 10;

		public Guid PatientID { get; set; }
		public string PatientNumber { get; set; } = string.Empty;
		public string FirstName { get; set; } = string.Empty;
		public string LastName { get; set; } = string.Empty;
		public string MiddleName { get; set; } = string.Empty;
		public string City { get; set; } = string.Empty;
		public string Province { get; set; } = string.Empty;
		public string Country { get; set; } = string.Empty;
		public string PostalCode { get; set; } = string.Empty;
		public string Address1 { get; set; } = string.Empty;
		public string Address2 { get; set; } = string.Empty;
		public string Address3 { get; set; } = string.Empty;
		public string WorkPhone { get; set; } = string.Empty;
		public string Notes { get; set; } = string.Empty;
		public DateTime BirthDate { get; set; } = GetDefaultBirthDate();
		public Gender Gender { get; set; }
		public DateTime DateCreated { get; set; }
		public DateTime DateLastFitting { get; set; }
		public HiModel HiModelLeft { get; private set; } = new HiModel();
		public HiModel HiModelRight { get; private set; } = new HiModel();

		public static DateTime GetDefaultBirthDate()
		{
			return new DateTime(1900, 1, 1);
		}

		public static string TrimStandAlonePatientNumber(string patientNumber)
		{
			if (string.IsNullOrEmpty(patientNumber))
				return string.Empty;
			string trimmed = patientNumber.TrimStart('0');
			return trimmed.Length == 0 ? "0" : trimmed;
		}

		public static string UntrimStandAlonePatientNumber(string patientNumber)
		{
			if (string.IsNullOrEmpty(patientNumber))
				return string.Empty;
			return patientNumber.Trim().PadLeft(PatientNumberLength, '0');
		}

		/// <summary>Copies every field of the source into this record.</summary>
		public void CopyFrom(IPersonalData source)
		{
			PatientID = source.PatientID;
			PatientNumber = source.PatientNumber;
			FirstName = source.FirstName;
			LastName = source.LastName;
			MiddleName = source.MiddleName;
			City = source.City;
			Province = source.Province;
			Country = source.Country;
			PostalCode = source.PostalCode;
			Address1 = source.Address1;
			Address2 = source.Address2;
			Address3 = source.Address3;
			WorkPhone = source.WorkPhone;
			Notes = source.Notes;
			BirthDate = source.BirthDate;
			Gender = source.Gender;
			DateCreated = source.DateCreated;
			DateLastFitting = source.DateLastFitting;
			HiModelLeft = source.HiModelLeft != null ? source.HiModelLeft.Clone() : new HiModel();
			HiModelRight = source.HiModelRight != null ? source.HiModelRight.Clone() : new HiModel();
		}

		public PersonalData Clone()
		{
			PersonalData copy = new PersonalData();
			copy.CopyFrom(this);
			return copy;
		}
	}
}
