// Stand-in for the namespace FrameworkUtilities.Services, which src/ imports without using any of its types.
namespace FrameworkUtilities.Services
{
	internal static class NamespaceAnchor
	{
	}
}
