// Stand-in for the platform's input selector feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IInputSelectorA : IHIFeature
	{
		IEnumParam SelectedInputSource { get; }
		void SetSelectedInputSource(string value);
	}
}
