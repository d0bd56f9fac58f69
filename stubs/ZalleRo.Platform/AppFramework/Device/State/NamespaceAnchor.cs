// Stand-in for the namespace ZalleRo.AppFramework.Device.State, which src/ imports without using any of its types.
namespace ZalleRo.AppFramework.Device.State
{
	internal static class NamespaceAnchor
	{
	}
}
