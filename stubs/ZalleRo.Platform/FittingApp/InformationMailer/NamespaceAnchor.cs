// Stand-in for the namespace ZalleRo.FittingApp.InformationMailer, which src/ imports without using any of its types.
namespace ZalleRo.FittingApp.InformationMailer
{
	internal static class NamespaceAnchor
	{
	}
}
