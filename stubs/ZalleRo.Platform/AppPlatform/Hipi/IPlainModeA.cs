// Stand-in for the platform's plain (test) mode feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IPlainModeA : IHIFeature
	{
		IEnumParam TestMode { get; }
		void SetTestMode(string value);
	}
}
