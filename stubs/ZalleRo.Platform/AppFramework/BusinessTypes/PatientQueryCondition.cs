// Stand-in for one condition of a client search.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public class PatientQueryCondition
	{
		public PatientQueryCondition(ComplexQueryLogicalOperators logical, PatientQueryFields field, PatientQueryOperators op, object value)
		{
			Logical = logical;
			Field = field;
			Operator = op;
			Value = value;
		}

		public ComplexQueryLogicalOperators Logical { get; private set; }
		public PatientQueryFields Field { get; private set; }
		public PatientQueryOperators Operator { get; private set; }
		public object Value { get; private set; }
	}
}
