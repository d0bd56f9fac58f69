// Stand-in for the namespace ZalleRo.Pfg.Drivers.Commands.Calculation, which src/ imports without using any of its types.
namespace ZalleRo.Pfg.Drivers.Commands.Calculation
{
	internal static class NamespaceAnchor
	{
	}
}
