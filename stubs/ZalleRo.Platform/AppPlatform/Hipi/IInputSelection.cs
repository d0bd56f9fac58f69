// Stand-in for the platform's current input selection of one side.
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Hipi
{
	public interface IInputSelection
	{
		bool HasBeamFormer { get; }
		BeamFormerStrength BeamFormerStrength { get; }
	}
}
