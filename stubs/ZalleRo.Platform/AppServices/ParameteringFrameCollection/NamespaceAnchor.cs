// Stand-in for the namespace ZalleRo.AppServices.ParameteringFrameCollection, which src/ imports without using any of its types.
namespace ZalleRo.AppServices.ParameteringFrameCollection
{
	internal static class NamespaceAnchor
	{
	}
}
