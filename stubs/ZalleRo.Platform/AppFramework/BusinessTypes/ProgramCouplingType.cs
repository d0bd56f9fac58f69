// Stand-in for the platform's program coupling between the two sides.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public enum ProgramCouplingType
	{
		None,
		Independent,
		Both,
		Single,
		Normal,
		Contralateral,
		CoupledLeftAndRight,
		SameLeftAndRight,
		Adm,
		MicroMemo,
	}
}
