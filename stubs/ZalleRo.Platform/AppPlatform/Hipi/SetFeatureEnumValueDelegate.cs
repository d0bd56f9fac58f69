// Stand-in for the platform's setter of an enumeration value of a feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public delegate void SetFeatureEnumValueDelegate(string value);
}
