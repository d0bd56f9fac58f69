// Stand-in for the platform's sound type with its spectrum.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface ISoundTypeInfo : ISituationInfo
	{
		SoundTypeData SoundTypeData { get; }
		bool IsAlias { get; }
	}
}
