// Stand-in for the platform's input selector of a program on both sides: input source, beam former strength
// and direction.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface IInputSelectorWrap : IHIFeatureBinaural
	{
		bool IsBinaural { get; }
		IInputSelection GetInputSelection(Side side);
		string GetInputSource(Side side);
		InputSourceFlat? GetInputSourceAsEnum(Side side);
		string[] GetPossibleInputSources(Side side, bool superset);
		IBasicEnumValueRange GetPossibleInputSourcesAsEnumRange(Side side, bool superset);
		void SetInputSource(Side side, string inputSource);
		string GetBeamFormerStrength(Side side);
		BeamFormerStrength? GetBeamFormerStrengthAsEnum(Side side);
		string[] GetPossibleBeamFormerStrengths();
		string[] GetPossibleBeamFormerStrengths(Side side);
		string[] GetPossibleBeamFormerStrengths(Side side, ref string selected);
		void SetBeamFormerStrength(string strength);
		void SetBeamFormerStrength(Side side, string strength);
		string[] GetPossibleBeamFormerDirections();
		string[] GetPossibleBeamFormerDirections(ref string selected);
		string GetBeamFormerDirection(Side side);
		void SetBeamFormerDirection(Side side, string direction);
	}
}
