// Stand-in for the platform's recalculation of the fittings from the client's audiogram.
namespace ZalleRo.AppPlatform.Facade
{
	public interface IRecalcNode
	{
		bool IsTransferFittingActive { get; set; }
		void Recalculate(Recalculation recalculation);
		RecalcResult[] QueryRecalculation();
		void RecalculateTarget();
	}
}
