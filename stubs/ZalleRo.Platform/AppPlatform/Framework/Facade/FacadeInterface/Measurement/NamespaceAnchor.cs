// Stand-in for the namespace ZalleRo.AppPlatform.Framework.Facade.FacadeInterface.Measurement, which src/ imports without using any of its types.
namespace ZalleRo.AppPlatform.Framework.Facade.FacadeInterface.Measurement
{
	internal static class NamespaceAnchor
	{
	}
}
