// Stand-in for the platform's program manager that places several programs at once.
using System.Collections.Generic;
using ZalleRo.AppFramework.BusinessTypes;

namespace ZalleRo.AppPlatform.Facade
{
	public interface IProgramManagerNodeA : IProgramManagerNode
	{
		bool AreProgramItemsAllowed(Dictionary<ProgramSelectorID, IProgramItem> items);
		ProgramManagerErrorCodes SetProgramItems(Dictionary<ProgramSelectorID, IProgramItem> items);
		Dictionary<IProgramItem, ProgramManagerErrorCodes> CheckProgramItems();
		List<IProgramItem> GetPossibleProgramItems();
	}
}
