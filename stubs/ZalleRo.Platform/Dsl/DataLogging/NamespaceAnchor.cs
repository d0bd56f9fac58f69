// Stand-in for the namespace Dsl.DataLogging, which src/ imports without using any of its types.
namespace Dsl.DataLogging
{
	internal static class NamespaceAnchor
	{
	}
}
