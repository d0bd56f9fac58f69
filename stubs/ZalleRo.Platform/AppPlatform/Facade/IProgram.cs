// Stand-in for the platform's program of both ears (the program with the same id in each fitting).
using ZalleRo.AppFramework;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IProgram
	{
		IProgramNode this[Side side] { get; }
		IProgramItem ProgramItem { get; }
		void ApplyDeltaFineTuning(FrequencyResponse expansionShape, FrequencyResponse gainShape, FrequencyResponse mpo);
		void ApplyChanges();
	}
}
