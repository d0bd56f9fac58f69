// Stand-in for the platform's automatic program switching feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IParameterSwitchingA : IHIFeature
	{
		IEnumParam Speed { get; }
		void SetSpeed(string value);
	}
}
