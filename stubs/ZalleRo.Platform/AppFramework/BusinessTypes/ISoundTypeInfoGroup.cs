// Stand-in for the platform's group of sound types.
namespace ZalleRo.AppFramework.BusinessTypes
{
	public interface ISoundTypeInfoGroup : ISituationInfoGroup
	{
	}
}
