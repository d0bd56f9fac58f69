// Stand-in for the namespace ZalleRo.BusinessGui.InsituAudiometry, which src/ imports without using any of its types.
namespace ZalleRo.BusinessGui.InsituAudiometry
{
	internal static class NamespaceAnchor
	{
	}
}
