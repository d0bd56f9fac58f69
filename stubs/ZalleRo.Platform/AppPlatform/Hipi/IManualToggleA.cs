// Stand-in for the platform's manual program toggle feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IManualToggleA : IHIFeature
	{
	}
}
