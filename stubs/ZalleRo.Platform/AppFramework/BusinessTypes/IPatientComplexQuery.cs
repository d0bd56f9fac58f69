// Stand-in for the platform's client search built from conditions.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IPatientComplexQuery
	{
		PatientQueryCondition[] Query { get; }
		void Add(PatientQueryFields field, PatientQueryOperators op, object value);
		void Add(ComplexQueryLogicalOperators logical, PatientQueryFields field, PatientQueryOperators op, object value);
	}
}
