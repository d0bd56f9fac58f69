// Stand-in for the namespace ZalleRo.Logging.Framework, which src/ imports without using any of its types.
namespace ZalleRo.Logging.Framework
{
	internal static class NamespaceAnchor
	{
	}
}
