// Stand-in for the platform's operators that join client search conditions.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum ComplexQueryLogicalOperators
	{
		And,
		Or
	}
}
