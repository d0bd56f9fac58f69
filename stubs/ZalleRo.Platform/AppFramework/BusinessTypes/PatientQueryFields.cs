// Stand-in for the platform's client search fields. The search panel and the search code name each
// field differently: each pair is one value.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum PatientQueryFields
	{
		SearchAll,
		DisplayAllClients = SearchAll,
		PatientNumber,
		ClientNumber = PatientNumber,
		FamilyName,
		LastName = FamilyName,
		BirthDate,
		DateOfBirth = BirthDate,
		DateOfLastVisit,
		LastSessionDate = DateOfLastVisit,
		IdentificationNumber
	}
}
