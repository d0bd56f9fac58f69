// Stand-in for the platform's question whether the conflicts of converting a fitting to another model are accepted.
using ZalleRo.AppPlatform.Facade;

namespace ZalleRo.AppPlatform.Hipi
{
	public delegate bool AreModelConversionConflictsAcceptableDelegate(IConfigureFromConflicts conflicts);
}
