// Stand-in for the platform's client search fields.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum PatientQueryFields
	{
		SearchAll,
		DisplayAllClients,
		PatientNumber,
		ClientNumber,
		FamilyName,
		LastName,
		BirthDate,
		DateOfBirth,
		DateOfLastVisit,
		LastSessionDate,
		IdentificationNumber
	}
}
