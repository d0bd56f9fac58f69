// Stand-in for the facade's fitting formula node: the formulas a model supports.
using ZalleRo.AppPlatform.Hipi;

namespace ZalleRo.AppPlatform.Facade
{
	public partial interface IFittingFormulaNode
	{
		IEnumValueRange GetTargetFormulas(string hiid);
	}
}
