// Stand-in for the platform's client (patient) personal data.
using System;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IPersonalData
	{
		Guid PatientID { get; set; }
		string PatientNumber { get; set; }
		string FirstName { get; set; }
		string LastName { get; set; }
		string MiddleName { get; set; }
		string City { get; set; }
		string Province { get; set; }
		string Country { get; set; }
		string PostalCode { get; set; }
		string Address1 { get; set; }
		string Address2 { get; set; }
		string Address3 { get; set; }
		string WorkPhone { get; set; }
		string Notes { get; set; }
		DateTime BirthDate { get; set; }
		Gender Gender { get; set; }
		DateTime DateCreated { get; set; }
		DateTime DateLastFitting { get; set; }
		HiModel HiModelLeft { get; }
		HiModel HiModelRight { get; }
	}
}
