// Stand-in for the namespace FrameworkUtilities.Debugging, which src/ imports without using any of its types.
namespace FrameworkUtilities.Debugging
{
	internal static class NamespaceAnchor
	{
	}
}
