// Stand-in for the platform's setter of an integer value of a feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public delegate void SetFeatureIntValueDelegate(int value);
}
