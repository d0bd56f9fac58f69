// Stand-in for the platform's feedback canceller feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IFeedbackCancellerA : IHIFeature
	{
		IEnumParam Strength { get; }
		void SetStrength(string value);
	}
}
