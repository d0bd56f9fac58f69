// Stand-in for the platform's hook selector feature.
namespace ZalleRo.AppPlatform.Hipi
{
	public interface IHookSelectorA : IHIFeature
	{
		IEnumParam Impedance { get; }
	}
}
