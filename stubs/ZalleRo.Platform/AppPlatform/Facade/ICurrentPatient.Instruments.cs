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
		FittingStrategyType ProposedFittingStrategy { get; }
		bool HasFittingStrategy { get; }
		void UpdateFrC_ForBaseProgTemporary(Side side);
		IPatientAccessories GetAccessories();
		AcousticalCoupling GetAcousticalCoupling(Side side);
		AcousticalCoupling GetAcousticalCouplingOrigin(Side side);
		void UpdateAcousticalCoupling(Side side);
		Vent[] ProposedVent { get; }
		IMixedModeManager MixedModeManager { get; }
		ITransferFittingNode TransferFittingNode { get; }
		IExtModuleNode GetExtModuleNode();
		bool HasAnyFitting { get; }
		Measurement GetCompletedAcousticTransferFunction(Measurement measured, AcousticTransferFunctionType transferType, Side side);
		CompositeShapeDictionary[] CalculateTarget();
		void UpdateAccessories();
	}
}
