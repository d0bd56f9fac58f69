// Stand-in for the platform's wind noise canceller feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IWindNoiseCancellerA : IHIFeature
	{
		IEnumParam Strength { get; }
		void SetStrength(string value);
	}
}
