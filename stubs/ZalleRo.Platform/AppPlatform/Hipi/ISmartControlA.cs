// Stand-in for the platform's whistling management (smart control) feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface ISmartControlA : IHIFeature
	{
		IEnumParam Strength { get; }
		void SetStrength(string value);
	}
}
