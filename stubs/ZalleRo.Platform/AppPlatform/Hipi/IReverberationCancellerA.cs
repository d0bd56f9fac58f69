// Stand-in for the platform's reverberation canceller feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IReverberationCancellerA : IHIFeature
	{
		IEnumParam Strength { get; }
		void SetStrength(string value);
	}
}
