// Stand-in for the instrument side of the platform's current patient: fittings, programs, hearing instruments.
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.HIManager;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface ICurrentPatient
	{
		IProgramManagerNode ProgramManagerNode { get; }
		IFittingNode GetCurrentFitting(Side side);
		ICurrentHiNode GetCurrentHiNode();
		IRecalcNode GetRecalcNode();
		FittingStrategyType FittingStrategy { get; set; }
		IPatientAccessories GetAccessories();
		AcousticalCoupling GetAcousticalCoupling(Side side);
		AcousticalCoupling GetAcousticalCouplingOrigin(Side side);
		void UpdateAcousticalCoupling(Side side);
		Vent[] ProposedVent { get; }
		IMixedModeManager MixedModeManager { get; }
		ITransferFittingNode TransferFittingNode { get; }
		CompositeShapeDictionary[] CalculateTarget();
		void UpdateAccessories();
	}
}
