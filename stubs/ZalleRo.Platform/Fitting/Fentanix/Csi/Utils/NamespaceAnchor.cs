// Stand-in for the namespace ZalleRo.Fitting.Fentanix.Csi.Utils, which src/ imports without using any of its types.
namespace ZalleRo.Fitting.Fentanix.Csi.Utils
{
	internal static class NamespaceAnchor
	{
	}
}
