// Stand-in for the platform's in-situ signal generator of an instrument.
using ZalleRo.AppFramework.BusinessTypes;
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public interface ISignalGeneratorNode
	{
		SignalGeneratorProperties Properties { get; set; }
		bool IsEnabled { get; }
		Signal CurrentSignal { get; }
		void Enable(ref IWorkflowContext context);
		void Start(ref IWorkflowContext context, Signal signal);
		void Stop();
		void Disable();
		void Modify(double levelDbHl);
		ITwoAssociationArray GetUpperLimitSineMeasurement();
		ITwoAssociationArray GetLowerLimitSineMeasurement();
	}
}
