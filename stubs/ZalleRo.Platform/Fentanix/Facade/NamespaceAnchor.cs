// Stand-in for the namespace ZalleRo.Fentanix.Facade, which src/ imports without using any of its types.
namespace ZalleRo.Fentanix.Facade
{
	internal static class NamespaceAnchor
	{
	}
}
