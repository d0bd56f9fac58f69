// Stand-in for the platform's noise canceller feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface INoiseCancellerA : IHIFeature
	{
		IEnumParam Strength { get; }
		void SetStrength(string value);
	}
}
